namespace Client
{
	/// <summary>
	/// One join request from the player role_id.
	/// </summary>
	public class p_guild_request
	{
		// 记录ID
		public int id;
		// 角色ID
		public long role_id;
		// 角色头像
		public int head_icon;
		// 个人财富
		public int fp;
		// 个人等级
		public int level;
		// 角色名字
		public string name = string.Empty;
	}
}
