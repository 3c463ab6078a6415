namespace Client
{
	/// <summary>
	/// get_odd is scaled by 1000, so 250 means a 25% chance.
	/// </summary>
	public class p_crusade_reward
	{
		// 奖励类型
		// 1.	物资
		// 2.	生灵
		// 3.	技能
		// 4.	贡品
		// 5.	银币
		// 6.	淘金币10%
		// 7.	骰子返还35%
		// 8.	演武骑骆驼250%
		// 9.	骰子返还65%（国家回利）
		// 10.	邮票
		public int type;
		// 奖励参数
		public int param;
		// 奖励数量
		public int num;
		// 抽中概率(*1000)
		public int get_odd;
	}
}
