namespace Client
{
	// 服务器返回膜拜排行榜第一名
	// 错误码:
	//   膜拜排行榜第一名成功
	public class m_rank_worship_toc : BaseToSC
	{
		// 错误或提示信息
		public p_msg reason;
		// 排行榜类型
		public int rank_id;
		// 第一名的玩家
		public p_role_simple target_role;
		// 增加的铜钱
		public int gold_num;
		// 是否获得幸运奖
		public bool god_lucky;
		// 处理结果
		public bool succ = true;
		/// <summary>
		/// Shares ID 1706 with the request; succ starts true, so failure must clear it.
		/// </summary>
		public override int __ID(){return 1706;}
	}
}
