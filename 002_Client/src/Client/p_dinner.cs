namespace Client
{
	/// <summary>
	/// type 0 is servant-organised, 1 player-created; guests are in guest_list.
	/// </summary>
	public class p_dinner
	{
		// 宴会编码
		public int id;
		//  0，生灵组织
		//  1，玩家创建
		public int type;
		// 角色ID
		public long role_id;
		// 结束时间
		public int end_time;
		// 宾客列表
		public p_dinner_guest[] guest_list;
		// 角色名字
		public string role_name = string.Empty;
	}
}
