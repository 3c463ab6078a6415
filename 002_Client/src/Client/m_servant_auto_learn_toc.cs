namespace Client
{
	// 服务器返回自动学习
	//   学习成功
	//   生灵不存在
	//   没有设置座位
	//   生灵正在学习
	//   座位被占用
	//   座位不存在
	//   座位名额满
	//   开始学习失败
	public class m_servant_auto_learn_toc : BaseToSC
	{
		// 错误或提示信息
		public p_msg reason;
		// 开始学习生灵列表
		public p_learning_servant[] servant_list;
		// 处理结果
		public bool succ = true;
		/// <summary>
		/// Shares ID 615 with the empty request; servant_list lists servants that started learning.
		/// </summary>
		public override int __ID(){return 615;}
	}
}
