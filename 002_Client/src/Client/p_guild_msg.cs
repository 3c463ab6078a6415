namespace Client
{
	/// <summary>
	/// args holds the log parameters for this action.
	/// </summary>
	public class p_guild_msg
	{
		// 操作ID
		public int action;
		// 操作时间
		public int action_time;
		// 记录参数
		public string[] args;
		// 成员名字
		public string member_name = string.Empty;
	}
}
