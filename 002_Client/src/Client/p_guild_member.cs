namespace Client
{
	/// <summary>
	/// job runs 1 to 4; contribute_method is 0, 1 or 2 as listed.
	/// </summary>
	public class p_guild_member
	{
		// 成员ID
		public long id;
		// 成员头像
		public int head_icon;
		// 族内职位：1族长,2香主,3商队统领,4玩家
		public int job;
		// 财富
		public int fp;
		// 角色等级
		public int level;
		// 贡献
		public int contribute;
		// 历史贡献
		public int history_contribute;
		// 贡献获得方式：0离线1在线2初始化
		public int contribute_method;
		// 最后登录时间
		public int last_login_time;
		// 成员名字
		public string name = string.Empty;
		/// <summary>
		/// Empty constructor leaves name empty and counts at zero.
		/// </summary>
	}
}
