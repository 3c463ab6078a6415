namespace Client
{
	// 服务器返回战力排行榜和我的排名
	// 错误码:
	//   战力排行榜
	public class m_rank_fighting_toc : BaseToSC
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
		public p_rank_fighting[] rank_list;
		/// <summary>
		/// my_value is long; the cross-server variant uses ID 1714 with the same entry type.
		/// </summary>
		public override int __ID(){return 1703;}
	}
}
