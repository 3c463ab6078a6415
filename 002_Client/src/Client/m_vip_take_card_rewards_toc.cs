namespace Client
{
	// 服务器返回领取激活月卡年卡奖励
	// 错误码:
	//   领取周卡奖励成功
	//   领取月卡奖励成功
	//   领取年卡奖励成功
	//   领取周卡奖励失败
	//   领取月卡奖励失败
	//   领取年卡奖励失败
	public class m_vip_take_card_rewards_toc : BaseToSC
	{
		// 错误或提示信息
		public p_msg reason;
		// 卡类型
		public int card_type;
		// 处理结果
		public bool succ = true;
		/// <summary>
		/// Shares ID 2604 with the request and echoes card_type.
		/// </summary>
		public override int __ID(){return 2604;}
	}
}
