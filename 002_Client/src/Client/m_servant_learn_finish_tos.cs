namespace Client
{
	// 客户端请求服务器通知客户端学习完毕
	//   学习成功
	//   生灵不存在
	//   领取学习成果
	public class m_servant_learn_finish_tos : BaseToSC
	{
		// 生灵ID列表
		public int[] id_list;
		/// <summary>
		/// Shares ID 611 with the reply; id_list may name several servants at once.
		/// </summary>
		public override int __ID(){return 611;}
	}
}
