namespace Client
{
	/// <summary>
	/// param holds event arguments; award_num is the count of award_id.
	/// </summary>
	public class p_find_travel_result
	{
		// 事件ID
		public int event_id;
		// 事件参数
		public int[] param;
		// 奖励ID
		public int award_id;
		// 个数
		public int award_num;
	}
}
