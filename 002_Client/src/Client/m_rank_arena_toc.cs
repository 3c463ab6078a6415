namespace Client
{
	// 服务器返回擂台赛能力排行榜和我的排名
	// 错误码:
	//   擂台赛能力排行榜
	public class m_rank_arena_toc : BaseToSC
	{
		// 排行榜类型
		public int rank_id;
		// 我的排名
		public int my_rank;
		// 我的数值
		public int my_value;
		// 是否已膜拜
		public bool worshiped;
		// 排行榜列表
		public p_rank_arena[] rank_list;
		/// <summary>
		/// my_value is int here; the list answers a 1702 query for this rank_id.
		/// </summary>
		public override int __ID(){return 1709;}
	}
}
