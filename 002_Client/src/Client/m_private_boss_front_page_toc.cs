namespace Client
{
	// 服务器返回边关前线日志列表
	// 错误码:
	//   操作成功
	public class m_private_boss_front_page_toc : BaseToSC
	{
		// 页码
		public int page_id;
		// 边关列表
		public p_private_boss_log[] log_list;
		/// <summary>
		/// Shares ID 2307 with the request; page_id echoes the requested page.
		/// </summary>
		public override int __ID(){return 2307;}
	}
}
