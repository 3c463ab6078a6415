namespace Client
{
	/// <summary>
	/// key selects the reward type from the list below; value is its amount.
	/// </summary>
	public class p_kvi
	{
		// 键
		// 奖励类型1.物品ID
		// 2.银币
		// 3.贡品
		// 4.正印
		// 5.投壶/演武能力
		// 6.甲胄
		// 7.方便面
		// 8.观赏值
		// 9.亲密度
		// 10.英杰
		// 11.钱币
		// 12.宴会度
		// 13.为官经验
		// 14.tag
		// 15豆
		// 16演武经验
		// 17风调雨顺积分
		// 18风调雨顺生产力
		public int key;
		// 值
		public int value;
		/// <summary>
		/// Empty constructor leaves key and value at zero.
		/// </summary>
	}
}
