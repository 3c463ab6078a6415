namespace Client
{
	/// <summary>
	/// num defaults to 1, so an unset count means a single item.
	/// </summary>
	public class p_goods
	{
		// 物资ID
		public int type_id;
		// 物资类型
		// 1背包物资
		// 2礼包物资
		// 3过时物资
		public int type;
		// 过期时间
		public int end_time;
		// 物资个数
		public int num = 1;
	}
}
