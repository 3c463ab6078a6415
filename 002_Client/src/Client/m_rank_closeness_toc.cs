namespace Client
{
	// 服务器返回亲爱度排行榜和我的排名
	// 错误码:
	//   亲密度排行榜
	public class m_rank_closeness_toc : BaseToSC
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
		public p_rank_closeness[] rank_list;
		/// <summary>
		/// Reply to a 1702 query; my_value is int, entries are p_rank_closeness.
		/// </summary>
		public override int __ID(){return 1705;}
	}
}
