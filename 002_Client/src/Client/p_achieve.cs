namespace Client
{
	/// <summary>
	/// Progress runs toward max_progress; the reward flag is separate from completion.
	/// </summary>
	public class p_achieve
	{
		// 成就ID
		public int id;
		// 等级
		public int level;
		// 进度
		public int progress;
		// 最大进度
		public int max_progress;
		// 是否已领取奖励
		public bool is_award_taken;
	}
}
