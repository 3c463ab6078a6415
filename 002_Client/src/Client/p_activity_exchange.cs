namespace Client
{
	/// <summary>
	/// Lists the known system_id values and marks begin_time with -1.
	/// </summary>
	public class p_activity_exchange
	{
		// 开始时间
		// -1
		public int begin_time;
		// 结束时间
		public int end_time;
		// 集市id
		// 338、弘光新元宝
		// 139、弘光新铜钱
		// 137、弘光集市铜钱 
		// 138、弘光集市元宝 
		public int system_id;
	}
}
