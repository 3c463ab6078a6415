namespace Client
{
	/// <summary>
	/// Holds an activity id with its begin and end times as ints.
	/// </summary>
	public class p_activity
	{
		// 活动ID
		public int id;
		// 开始时间
		public int begin_time;
		// 结束时间
		public int end_time;
	}
}
