namespace Client
{
	/// <summary>
	/// One world boss kill: who and when; name defaults to empty.
	/// </summary>
	public class p_boss_killer
	{
		// 玩家ID
		public long role_id;
		// 操作时间
		public int action_time;
		// 玩家姓名	string
		public string role_name = string.Empty;
	}
}
