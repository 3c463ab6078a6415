namespace Client
{
	// 服务器返回返回世界boss当前的名次和奖励
	//   成功
	public class m_world_boss_rank_reward_toc : BaseToSC
	{
		// 名次
		public int rank_index;
		// 演武
		public int battle_score;
		// 获得奖励
		public p_kvi[] rewards;
		/// <summary>
		/// Shares ID 2208 with the empty request.
		/// </summary>
		public override int __ID(){return 2208;}
	}
}
