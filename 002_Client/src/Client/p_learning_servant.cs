namespace Client
{
	/// <summary>
	/// finish_time marks when the servant in seat_id finishes.
	/// </summary>
	public class p_learning_servant
	{
		// 座位ID
		public int seat_id;
		// 生灵ID
		public int servant_id;
		// 结束时间
		public int finish_time;
	}
}
