namespace Client
{
	// 服务器返回服务器返回设置自动学习
	//   设置成功
	//   生灵不存在
	//   座位编号错误
	public class m_servant_set_auto_learn_toc : BaseToSC
	{
		// 错误或提示信息
		public p_msg reason;
		// 自动学习队列
		public int[] auto_list;
		// 处理结果
		public bool succ = true;
		/// <summary>
		/// Shares ID 614 with the request; auto_list returns the queue as stored.
		/// </summary>
		public override int __ID(){return 614;}
	}
}
