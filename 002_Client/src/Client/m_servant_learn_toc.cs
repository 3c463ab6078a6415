namespace Client
{
	// 服务器返回学习
	//   学习成功
	//   生灵不存在
	//   生灵正在学习
	//   座位被占用
	//   座位不存在
	//   座位名额满
	//   开始学习失败
	public class m_servant_learn_toc : BaseToSC
	{
		// 错误或提示信息
		public p_msg reason;
		// 当前开始学习生灵
		public p_learning_servant servant;
		// 处理结果
		public bool succ = true;
		/// <summary>
		/// Shares ID 610 with the request; servant holds the started learning slot.
		/// </summary>
		public override int __ID(){return 610;}
	}
}
