namespace Client
{
	// 客户端请求服务器自动学习数据
	//   学习成功
	//   生灵状态错误
	public class m_servant_learning_list_tos : BaseToSC
	{
		/// <summary>
		/// Same ID 613 as the reply; no fields are sent.
		/// </summary>
		public override int __ID(){return 613;}
	}
}
