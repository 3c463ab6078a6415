namespace Client
{
	// 请求复活关卡生灵
	// 错误码:
	//   复活关卡生灵成功
	public class m_stage_servant_revive_tos : BaseToSC
	{
		// 服务器生灵武将id
		public int servant_id;
		/// <summary>
		/// Shares ID 1405 with the revive reply.
		/// </summary>
		public override int __ID(){return 1405;}
	}
}
