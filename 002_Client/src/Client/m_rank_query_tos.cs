namespace Client
{
	// 客户端请求排行榜和我的排名
	// 错误码:
	//   战力排行榜
	public class m_rank_query_tos : BaseToSC
	{
		// 排行榜类型
		public int rank_id;
		/// <summary>
		/// One request ID for every board; the reply type depends on rank_id.
		/// </summary>
		public override int __ID(){return 1702;}
	}
}
