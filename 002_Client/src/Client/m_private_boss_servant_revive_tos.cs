namespace Client
{
	// 请求复活边关生灵
	// 错误码:
	//   复活边关生灵成功
	public class m_private_boss_servant_revive_tos : BaseToSC
	{
		// 服务器生灵武将id
		public int servant_id;
		/// <summary>
		/// Shares ID 2306 with the revive reply, which echoes servant_id.
		/// </summary>
		public override int __ID(){return 2306;}
	}
}
