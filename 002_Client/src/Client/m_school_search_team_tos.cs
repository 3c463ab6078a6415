namespace Client
{
	// 客户端请求搜索队伍
	// 错误码:
	//   搜索队伍成功
	//   队伍已被锁
	//   队伍信息已过期
	//   未找到队伍
	//   搜索队伍失败
	public class m_school_search_team_tos : BaseToSC
	{
		// 角色id
		public long role_id;
		/// <summary>
		/// Shares ID 2504 with the search reply; the team is looked up by role_id.
		/// </summary>
		public override int __ID(){return 2504;}
	}
}
