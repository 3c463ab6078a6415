namespace Client
{
	/// <summary>
	/// type is 1, 2 or 3; guest_num counts good cards and enemy_num bad ones.
	/// </summary>
	public class p_dinner_summary
	{
		// 1备宴
		// 2宴询
		// 3宴回
		public int type;
		// 开始时间
		public int begin_time;
		// 好牌数
		public int guest_num;
		// 坏牌数
		public int enemy_num;
		// 增加的宴会度
		public int add_score;
	}
}
