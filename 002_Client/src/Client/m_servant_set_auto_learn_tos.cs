namespace Client
{
	// 客户端请求客户端请求返回设置自动学习
	//   设置成功
	//   生灵不存在
	//   座位编号错误
	public class m_servant_set_auto_learn_tos : BaseToSC
	{
		// 自动学习队列
		public int[] auto_list;
		/// <summary>
		/// Shares ID 614 with the reply; sends the whole auto-learn queue.
		/// </summary>
		public override int __ID(){return 614;}
	}
}
