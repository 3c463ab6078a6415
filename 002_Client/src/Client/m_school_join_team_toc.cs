namespace Client
{
	// 服务器返回加入队伍
	// 错误码:
	//   加入队伍成功
	//   队伍已被锁
	//   队伍信息已过期
	//   加入队伍失败
	public class m_school_join_team_toc : BaseToSC
	{
		// 错误或提示信息
		public p_msg reason;
		// 队长id
		public long leader_id;
		// 队伍座位
		public p_school_team_seat seat;
		// 处理结果
		public bool succ = true;
		/// <summary>
		/// Shares ID 2505 with the request and echoes leader_id.
		/// </summary>
		public override int __ID(){return 2505;}
	}
}
