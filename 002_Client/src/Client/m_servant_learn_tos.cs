namespace Client
{
	// 客户端请求学习
	//   学习成功
	//   生灵不存在
	//   生灵正在学习
	//   座位被占用
	//   座位不存在
	//   座位名额满
	//   开始学习失败
	public class m_servant_learn_tos : BaseToSC
	{
		// 生灵id
		public int servant_id;
		// 座位序号
		public int seat_id;
		/// <summary>
		/// Shares ID 610 with the learn reply; seat_id chooses the learning seat.
		/// </summary>
		public override int __ID(){return 610;}
	}
}
