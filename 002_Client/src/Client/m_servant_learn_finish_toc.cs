namespace Client
{
	// 服务器返回服务器通知客户端学习完毕
	//   学习成功
	//   生灵不存在
	//   领取学习成果
	public class m_servant_learn_finish_toc : BaseToSC
	{
		// 错误或提示信息
		public p_msg reason;
		// 生灵领取学习结果
		public p_servant_learn_result[] result;
		// 处理结果
		public bool succ = true;
		/// <summary>
		/// Shares ID 611 with the request; result holds one entry per collected servant.
		/// </summary>
		public override int __ID(){return 611;}
	}
}
