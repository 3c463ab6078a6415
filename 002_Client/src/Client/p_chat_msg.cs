namespace Client
{
	/// <summary>
	/// id is separate from role_id and used for private chat.
	/// </summary>
	public class p_chat_msg
	{
		// 编号 PlatformRoleId，用于私聊
		public int id;
		// 发言者ID
		public long role_id;
		// VIP等级
		public int vip;
		// 官品
		public int title;
		// 区服ID
		public int server_id;
		// 家族职位
		public int guild_job;
		// 发言时间
		public int action_time;
		// 消息ID
		public int msg_id;
		// 发言者姓名
		public string role_name = string.Empty;
		// 消息内容
		public string msg = string.Empty;
	}
}
