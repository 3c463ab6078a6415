namespace Client
{
	// 客户端发送客户端请求返回天赋升级信息
	//   请教成功
	//   天赋不存在
	//   天赋已经达到上限
	//   道具有误
	//   道具过期
	//   元宝不足
	//   客户端发送天赋id不对
	//   客户端方法与生灵列表不对
	public class m_servant_upgrade_aptitude_tos : BaseToSC
	{
		// 生灵id
		public int id;
		// 天赋Id
		public int aptitude_id;
		// 方法 1.银币 2.请教
		public int method;
		/// <summary>
		/// method is 1 or 2 as listed; shares ID 608 with the reply.
		/// </summary>
		public override int __ID(){return 608;}
	}
}
