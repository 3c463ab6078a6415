namespace Client
{
	/// <summary>
	/// reduce_hp is long to hold large damage; name defaults to empty.
	/// </summary>
	public class p_guild_boss_fight_log
	{
		// 操作者ID
		public long role_id;
		// 登场生灵
		public int servant_id;
		// 削减血量
		public long reduce_hp;
		// 贡献度
		public int contribute;
		// 操作时间
		public int action_time;
		// 操作者名字 
		public string role_name = string.Empty;
		/// <summary>
		/// Empty constructor leaves every count at zero.
		/// </summary>
	}
}
