namespace Client
{
	// 服务器返回服务器返回天赋升级信息
	//   请教成功
	//   天赋不存在
	//   天赋已经达到上限
	//   道具有误
	//   道具过期
	//   元宝不足
	//   客户端发送天赋id不对
	//   客户端方法与生灵列表不对
	public class m_servant_upgrade_aptitude_toc : BaseToSC
	{
		// 错误或提示信息
		public p_msg reason;
		// 处理方式
		public int method;
		// 处理结果
		public bool result;
		// 处理结果
		public bool succ = true;
		/// <summary>
		/// Shares ID 608; result and succ are separate flags, both returned.
		/// </summary>
		public override int __ID(){return 608;}
	}
}
