namespace Client
{
	// 客户端请求服务器通知客户端生灵升级成功
	//   升级成功
	//   生灵不存在
	//   生灵等级超过等级上限
	//   银币不足
	//   升级次数过高
	//   升级过高
	public class m_servant_upgrade_tos : BaseToSC
	{
		// 生灵id
		public int id;
		// 升级次数
		public int times = 1;
		/// <summary>
		/// times defaults to 1, so an unset request upgrades once; shares ID 604.
		/// </summary>
		public override int __ID(){return 604;}
	}
}
