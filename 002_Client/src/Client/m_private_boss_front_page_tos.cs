namespace Client
{
	// 请求边关前线日志列表
	// 错误码:
	//   操作成功
	public class m_private_boss_front_page_tos : BaseToSC
	{
		// 页码
		public int page_id;
		/// <summary>
		/// Shares ID 2307 with the reply carrying log_list for this page.
		/// </summary>
		public override int __ID(){return 2307;}
	}
}
