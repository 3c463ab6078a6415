namespace Client
{
	// 服务器返回活动排行榜和我的排名
	// 错误码:
	//   活动排行榜
	public class m_rank_activity_toc : BaseToSC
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
		public p_rank_activity[] rank_list;
		/// <summary>
		/// my_value is long here, unlike the int rank replies; all replies answer m_rank_query_tos.
		/// </summary>
		public override int __ID(){return 1716;}
	}
}
