namespace Client
{
	// GM指令: a debug command line for the server, e.g. "item,100001,100000"
	public class m_client_exe_cmd_tos : BaseToSC
	{
		public string cmd = string.Empty;
		public override int __ID(){return 103;}
	}
}
