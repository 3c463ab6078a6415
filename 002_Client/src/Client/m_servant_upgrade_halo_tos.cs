namespace Client
{
	// 客户端请求光环升级
	//   洞房成功
	//   操作成功
	//   生灵不存在
	//   光环ID不存在
	//   光环等级到达上限
	public class m_servant_upgrade_halo_tos : BaseToSC
	{
		// 服务器生灵武将id
		public int id;
		// 光环ID
		public int halo_id;
		/// <summary>
		/// Shares ID 606 with the halo reply.
		/// </summary>
		public override int __ID(){return 606;}
	}
}
