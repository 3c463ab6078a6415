namespace Client
{
	/// <summary>
	/// fp is a long wealth figure while wealth is an int; strings default empty.
	/// </summary>
	public class p_guild
	{
		// 家族ID
		public long id;
		// 家族等级
		public int level;
		// 绝学值
		public int exp;
		// 国库财富
		public int wealth;
		// 家族财富
		public long fp;
		// 成员个数
		public int member_num;
		// 允许申请加入
		public bool allow_join;
		// 族长ID
		public long leader_id;
		// 家族名字
		public string name = string.Empty;
		// 官内容
		public string announce_outer = string.Empty;
		// 官内容
		public string announce_inner = string.Empty;
		// 微信
		public string wx = string.Empty;
		// QQ群
		public string qq = string.Empty;
		// 族长姓名
		public string leader_name = string.Empty;
		/// <summary>
		/// Empty constructor keeps all numbers zero and all strings empty.
		/// </summary>
	}
}
