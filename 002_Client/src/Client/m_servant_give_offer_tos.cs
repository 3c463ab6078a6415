namespace Client
{
	// 客户端请求赠与礼物
	// 错误码:
	//   赠与成功
	//   生灵当前状态不允许赠与
	//   道具不存在
	//   生灵不存在
	//   赠与失败
	public class m_servant_give_offer_tos : BaseToSC
	{
		// 生灵id
		public int id;
		// 赠与id
		public int offer_id;
		/// <summary>
		/// Shares ID 616 with the gift reply.
		/// </summary>
		public override int __ID(){return 616;}
	}
}
