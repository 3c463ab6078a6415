namespace Client
{
	// 服务器返回领取元宝奖励
	// 错误码:
	//   领取奖励成功
	public class m_vip_take_rewards_toc : BaseToSC
	{
		// 错误或提示信息
		public p_msg reason;
		// 用于显示领取了哪一个等级的奖励
		public int vip_grade;
		// 处理结果
		public bool succ = true;
		/// <summary>
		/// Shares ID 2603 with the request and echoes vip_grade.
		/// </summary>
		public override int __ID(){return 2603;}
	}
}
