namespace Client
{
	// 客户端请求元宝信息
	// 错误码:
	//   Vip信息
	public class m_vip_info_tos : BaseToSC
	{
		/// <summary>
		/// Same ID 2602 as the reply; no fields are sent.
		/// </summary>
		public override int __ID(){return 2602;}
	}
}
