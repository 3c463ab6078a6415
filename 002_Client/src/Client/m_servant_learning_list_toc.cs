namespace Client
{
	// 服务器返回服务器自动学习数据
	//   学习成功
	//   生灵状态错误
	public class m_servant_learning_list_toc : BaseToSC
	{
		// 自动学习列表
		public int[] auto_list;
		// 开始学习生灵列表
		public p_learning_servant[] learning_list;
		/// <summary>
		/// Shares ID 613 with the empty request; both lists arrive together.
		/// </summary>
		public override int __ID(){return 613;}
	}
}
