namespace Client
{
	// 服务器返回监牢信息
	// 错误码:
	//   成功
	public class m_prison_info_toc : BaseToSC
	{
		// 关押的犯人列表
		public p_prisoner[] prisoner_list;
		/// <summary>
		/// Shares ID 1502 with m_prison_info_tos; the pair is matched by this number.
		/// </summary>
		public override int __ID(){return 1502;}
	}
}
