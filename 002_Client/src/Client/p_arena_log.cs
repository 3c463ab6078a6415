namespace Client
{
	/// <summary>
	/// Names default to empty strings; revenged is an int, not a bool.
	/// </summary>
	public class p_arena_log
	{
		// 挑战者ID
		public long attacker_id;
		// 挑战者战力
		public int attacker_fighting;
		// 挑战者等级
		public int attacker_level;
		// 挑战者封爵
		public int attacker_title;
		// 服务器生灵武将id
		public int servant_id;
		// 被挑战者ID
		public long defender_id;
		// 歼敌数
		public int kill_num;
		// 总人数
		public int total_num;
		// 操作时间
		public int action_time;
		// 被挑战者的积分
		public int defender_score;
		// 是否复仇
		public int revenged;
		// 是否已读
		public bool is_read;
		// 挑战者名字		string
		public string attacker_name = string.Empty;
		// 被挑战者名字	string
		public string defender_name = string.Empty;
	}
}
