namespace Client
{
	// 服务器返回关卡排行榜和我的排名
	// 错误码:
	//   关卡排行榜
	public class m_rank_stage_toc : BaseToSC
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
		public p_rank_stage[] rank_list;
		/// <summary>
		/// Reply to a 1702 query; my_value is int, entries are p_rank_stage.
		/// </summary>
		public override int __ID(){return 1704;}
	}
}
