namespace Client
{
	// 服务器返回赠与礼物
	// 错误码:
	//   赠与成功
	//   生灵当前状态不允许赠与
	//   道具不存在
	//   生灵不存在
	//   赠与失败
	public class m_servant_give_offer_toc : BaseToSC
	{
		// 错误或提示信息
		public p_msg reason;
		// 生灵id
		public int id;
		// 赠与id
		public int offer_id;
		// 处理结果
		public bool succ = true;
		/// <summary>
		/// Shares ID 616 with the request and echoes id and offer_id.
		/// </summary>
		public override int __ID(){return 616;}
	}
}
