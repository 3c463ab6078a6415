namespace Client
{
	// 请求复活世界boss生灵
	// 错误码:
	//   复活世界boss生灵成功
	public class m_world_boss_servant_revive_tos : BaseToSC
	{
		// 服务器生灵武将id
		public int servant_id;
		/// <summary>
		/// Shares ID 2206 with the revive reply.
		/// </summary>
		public override int __ID(){return 2206;}
	}
}
