namespace Client
{
	// 服务器返回创建新建队伍
	// 错误码:
	//   队伍创建成功
	//   队伍名字已被使用
	//   队伍创建失败
	public class m_school_create_team_toc : BaseToSC
	{
		// 错误或提示信息
		public p_msg reason;
		// 队伍信息
		public p_school_team team;
		// 处理结果
		public bool succ = true;
		/// <summary>
		/// Shares ID 2503 with the request; team is meaningful only when succ holds.
		/// </summary>
		public override int __ID(){return 2503;}
	}
}
