namespace Client
{
	// 服务器返回跨服外庄园排行榜和我的排名
	// 错误码:
	//   跨服外庄园排行榜
	public class m_rank_guild_cross_toc : BaseToSC
	{
		// 排行榜类型
		public int rank_id;
		// 我的排名
		public int my_rank;
		// 我的数值
		public long my_value;
		// 是否已膜拜
		public bool worshiped;
		// 排行榜列表
		public p_rank_guild[] rank_list;
		/// <summary>
		/// Uses p_rank_guild like 1707, with a long my_value.
		/// </summary>
		public override int __ID(){return 1715;}
	}
}
