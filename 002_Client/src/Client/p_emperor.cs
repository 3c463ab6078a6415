namespace Client
{
	/// <summary>
	/// speak is the emperor's message; both strings default to empty.
	/// </summary>
	public class p_emperor
	{
		// 皇帝ID
		public long role_id;
		// 角色头像
		public int head_icon;
		// 个人等级
		public int level;
		// 御赐官衔
		public int title_id;
		// 获得时间
		public int get_time;
		// 角色名字
		public string role_name = string.Empty;
		// 皇帝留言
		public string speak = string.Empty;
	}
}
