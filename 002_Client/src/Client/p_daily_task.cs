namespace Client
{
	/// <summary>
	/// Progress runs toward max_progress; reward taking is tracked separately.
	/// </summary>
	public class p_daily_task
	{
		// 任务ID
		public int id;
		// 进度
		public int progress;
		// 最大进度
		public int max_progress;
		// 是否已领取奖励
		public bool is_award_taken;
	}
}
