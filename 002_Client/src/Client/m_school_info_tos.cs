namespace Client
{
	// 客户端请求学堂队伍信息
	// 错误码:
	//   操作成功
	public class m_school_info_tos : BaseToSC
	{
		/// <summary>
		/// Same ID 2502 as the reply; no fields are sent.
		/// </summary>
		public override int __ID(){return 2502;}
	}
}
