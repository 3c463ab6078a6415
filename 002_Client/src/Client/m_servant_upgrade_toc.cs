namespace Client
{
	// 服务器返回服务器通知客户端生灵升级成功
	//   升级成功
	//   生灵不存在
	//   生灵等级超过等级上限
	//   银币不足
	//   升级次数过高
	//   升级过高
	public class m_servant_upgrade_toc : BaseToSC
	{
		// 错误或提示信息
		public p_msg reason;
		// 是否暴击
		public bool god_lucky;
		// 处理结果
		public bool succ = true;
		/// <summary>
		/// Shares ID 604 with the request; god_lucky flags a critical upgrade.
		/// </summary>
		public override int __ID(){return 604;}
	}
}
