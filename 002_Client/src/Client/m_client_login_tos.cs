namespace Client
{
	// 登录请求
	public class m_client_login_tos : BaseToSC
	{
		// 账号; with the platform sign-in, the platform uid
		public string account = string.Empty;
		public int server_id;
		public int agent_id;
		// true when the account comes from the platform sign-in
		public bool is_release;
		// the device key, or the platform access token
		public string token = string.Empty;
		public string channel = string.Empty;
		public string channel_uid = string.Empty;
		public string product_id = string.Empty;
		public p_machine_info machine_info;
		// checksum of the protocol the client was built with
		public string proto_md5 = string.Empty;
		public override int __ID(){return 102;}
	}
}
