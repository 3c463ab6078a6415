namespace Client
{
	// 客户端请求领取元宝奖励
	// 错误码:
	//   领取奖励成功
	public class m_vip_take_rewards_tos : BaseToSC
	{
		// 领取哪个等级的奖励
		public int vip_grade;
		/// <summary>
		/// Shares ID 2603 with the reward reply.
		/// </summary>
		public override int __ID(){return 2603;}
	}
}
