namespace Client
{
	/// <summary>
	/// If fahter_in_law is nonzero and its name is empty, the in-law is the city lord.
	/// </summary>
	public class p_child
	{
		// 王梓ID
		public int id;
		// 姓别
		public int sex;
		// 母ID
		public int mother;
		// 天赋
		public int aptitude;
		// 等级
		public int level;
		// 最大等级
		public int max_level;
		// 领悟，经验
		public int exp;
		// 突破经验
		public int break_exp;
		// 职业
		public int exam_score;
		// 武艺
		public int prop;
		// 战力
		public int power;
		// 智力
		public int intellect;
		// 政治
		public int polity;
		// 魅力
		public int charm;
		// 配偶ID
		public int couple_id;
		// 配偶武艺
		public int couple_prop;
		// 配偶职业
		public int couple_exam_score;
		// 结婚日期
		public int marry_date;
		// 岳父生灵ID，结婚的时候配置，若岳父ID不为0，岳父名字为空，则为城主
		public int fahter_in_law;
		// 姓名
		public string name = string.Empty;
		// 配偶名字
		public string couple_name = string.Empty;
		// 岳父名字
		public string fahter_in_law_name = string.Empty;
		/// <summary>
		/// All string fields start empty so the reader never meets null names.
		/// </summary>
	}
}
