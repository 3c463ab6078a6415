namespace Client
{
	/// <summary>
	/// One hit's damage and whether it was critical.
	/// </summary>
	public class p_harm
	{
		// 伤害值
		public int harm;
		// 是否暴击
		public bool is_crit;
	}
}
