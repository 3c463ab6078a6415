namespace Client
{
	// 服务器返回元宝信息
	// 错误码:
	//   Vip信息
	public class m_vip_info_toc : BaseToSC
	{
		// 周卡剩余天数
		public int week_card_remain_day;
		// 今天已领取周卡奖励
		public bool toady_taken_week_card_reward;
		// 月卡剩余天数
		public int month_card_remain_day;
		// 今天已领取月卡奖励
		public bool toady_taken_month_card_reward;
		// 年卡剩余天数
		public int year_card_remain_day;
		// 今天已领取年卡奖励
		public bool toady_taken_year_card_reward;
		// 已充值的元宝物品
		public int[] recharge_items;
		// 已领取的内政奖励
		public int[] taken_rewards;
		/// <summary>
		/// Each card has a remaining-day count and a today-taken flag; shares ID 2602.
		/// </summary>
		public override int __ID(){return 2602;}
	}
}
