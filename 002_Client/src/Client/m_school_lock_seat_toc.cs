namespace Client
{
	// 服务器返回锁定座位
	// 错误码:
	//   锁定座位成功
	//   队伍信息已过期
	//   锁定座位失败
	public class m_school_lock_seat_toc : BaseToSC
	{
		// 错误或提示信息
		public p_msg reason;
		// 座位序号
		public int seat_id;
		// 处理结果
		public bool succ = true;
		/// <summary>
		/// Shares ID 2507 with the request and echoes seat_id.
		/// </summary>
		public override int __ID(){return 2507;}
	}
}
