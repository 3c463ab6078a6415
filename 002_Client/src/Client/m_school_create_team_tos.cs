namespace Client
{
	// 客户端请求新建队伍
	// 错误码:
	//   队伍创建成功
	//   队伍名字已被使用
	//   队伍创建失败
	public class m_school_create_team_tos : BaseToSC
	{
		/// <summary>
		/// Same ID 2503 as the reply; the request carries no fields, not even a name.
		/// </summary>
		public override int __ID(){return 2503;}
	}
}
