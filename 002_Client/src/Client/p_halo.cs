namespace Client
{
	/// <summary>
	/// Halo id with its level.
	/// </summary>
	public class p_halo
	{
		// 光赞ID
		public int id;
		// 等级
		public int level;
	}
}
