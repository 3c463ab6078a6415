namespace Client
{
	/// <summary>
	/// Like p_achieve but with long progress and max_progress for large counts.
	/// </summary>
	public class p_activity_limit
	{
		// 成就ID
		public int id;
		// 等级
		public int level;
		// 进度
		public long progress;
		// 最大进度
		public long max_progress;
		// 是否已领取奖励
		public bool is_award_taken;
	}
}
