namespace Client
{
	// 客户端请求锁定座位
	// 错误码:
	//   锁定座位成功
	//   队伍信息已过期
	//   锁定座位失败
	public class m_school_lock_seat_tos : BaseToSC
	{
		// 座位序号
		public int seat_id;
		/// <summary>
		/// Shares ID 2507 with the lock reply.
		/// </summary>
		public override int __ID(){return 2507;}
	}
}
