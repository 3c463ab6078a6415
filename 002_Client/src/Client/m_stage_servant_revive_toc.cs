namespace Client
{
	// 服务器返回复活关卡生灵
	// 错误码:
	//   复活关卡生灵成功
	public class m_stage_servant_revive_toc : BaseToSC
	{
		// 错误或提示信息
		public p_msg reason;
		// 服务器生灵武将id
		public int servant_id;
		// 处理结果
		public bool succ = true;
		/// <summary>
		/// Shares ID 1405 with the request; succ defaults to true.
		/// </summary>
		public override int __ID(){return 1405;}
	}
}
