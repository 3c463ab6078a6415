namespace Client
{
	// 服务器返回搜索队伍
	// 错误码:
	//   搜索队伍成功
	//   队伍已被锁
	//   队伍信息已过期
	//   未找到队伍
	//   搜索队伍失败
	public class m_school_search_team_toc : BaseToSC
	{
		// 错误或提示信息
		public p_msg reason;
		// 队伍信息
		public p_school_team team;
		// 处理结果
		public bool succ = true;
		/// <summary>
		/// Shares ID 2504 with the request; team applies only when succ holds.
		/// </summary>
		public override int __ID(){return 2504;}
	}
}
