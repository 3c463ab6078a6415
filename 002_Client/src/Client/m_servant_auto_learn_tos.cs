namespace Client
{
	// 客户端请求自动学习
	//   学习成功
	//   生灵不存在
	//   没有设置座位
	//   生灵正在学习
	//   座位被占用
	//   座位不存在
	//   座位名额满
	//   开始学习失败
	public class m_servant_auto_learn_tos : BaseToSC
	{
		/// <summary>
		/// Same ID 615 as the reply; no fields are sent.
		/// </summary>
		public override int __ID(){return 615;}
	}
}
