namespace Client
{
	// 服务器返回学堂队伍信息
	// 错误码:
	//   操作成功
	public class m_school_info_toc : BaseToSC
	{
		// 队伍信息
		public p_school_team my_team;
		// 队伍列表
		public p_school_team[] team_list;
		/// <summary>
		/// Shares ID 2502 with the empty request; my_team and team_list arrive together.
		/// </summary>
		public override int __ID(){return 2502;}
	}
}
