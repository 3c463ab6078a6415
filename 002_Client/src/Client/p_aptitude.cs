namespace Client
{
	/// <summary>
	/// Each talent maps to one property id with its value and level.
	/// </summary>
	public class p_aptitude
	{
		// 天赋ID
		public int id;
		// 属性ID
		public int prop_id;
		// 属性值
		public int value;
		// 等级
		public int level;
	}
}
