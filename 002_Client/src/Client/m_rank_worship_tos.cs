namespace Client
{
	// 客户端请求膜拜排行榜第一名
	// 错误码:
	//   膜拜排行榜第一名成功
	public class m_rank_worship_tos : BaseToSC
	{
		// 排行榜类型
		public int rank_id;
		/// <summary>
		/// Shares ID 1706 with the worship reply, which echoes rank_id.
		/// </summary>
		public override int __ID(){return 1706;}
	}
}
