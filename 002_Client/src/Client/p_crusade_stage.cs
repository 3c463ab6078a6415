namespace Client
{
	/// <summary>
	/// preview_reward lists what this stage may award.
	/// </summary>
	public class p_crusade_stage
	{
		// BossId
		public int boss_id;
		// 兵力
		public int soldier;
		// 战力
		public int power;
		// 预览奖励
		public p_crusade_reward[] preview_reward;
	}
}
