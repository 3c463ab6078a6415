namespace Client
{
	// 客户端请求加入队伍
	// 错误码:
	//   加入队伍成功
	//   队伍已被锁
	//   队伍信息已过期
	//   加入队伍失败
	public class m_school_join_team_tos : BaseToSC
	{
		// 队长id
		public long leader_id;
		// 座位序号
		public int seat_id;
		/// <summary>
		/// Shares ID 2505 with the join reply; seat_id selects a seat in that leader's team.
		/// </summary>
		public override int __ID(){return 2505;}
	}
}
