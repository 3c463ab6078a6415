namespace Client
{
	// 客户端请求领取激活月卡年卡奖励
	// 错误码:
	//   领取周卡奖励成功
	//   领取月卡奖励成功
	//   领取年卡奖励成功
	//   领取周卡奖励失败
	//   领取月卡奖励失败
	//   领取年卡奖励失败
	public class m_vip_take_card_rewards_tos : BaseToSC
	{
		// 类型如下：
		// 1 周卡
		// 2 月卡
		// 3 年卡
		public int card_type;
		/// <summary>
		/// Values outside 1 to 3 are not among the listed card types; shares ID 2604.
		/// </summary>
		public override int __ID(){return 2604;}
	}
}
