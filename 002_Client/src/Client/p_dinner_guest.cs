namespace Client
{
	/// <summary>
	/// method takes 0 to 3 as listed for how the guest's visit ended.
	/// </summary>
	public class p_dinner_guest
	{
		// 座位编号
		public int seat_id;
		// 角色ID
		public long role_id;
		// 角色头像
		public int head_icon;
		// 结束方式
		//  0，掷骰子翻牌进入
		//  1，掷骰子打坏牌结束
		//  2，掷骰子打好牌结束
		//  3，翻牌子直接结束
		public int method;
		// 结束时间
		public int action_time;
		// 是否已见面
		public bool is_meeted;
		// 角色名字
		public string role_name = string.Empty;
	}
}
