namespace Client
{
	// 登录返回
	public class m_client_login_toc : BaseToSC
	{
		public bool succ = true;
		// why the login was refused, when succ is false
		public p_msg reason;
		// the role of the account on this server
		public long role_id;
		public override int __ID(){return 102;}
	}
}
