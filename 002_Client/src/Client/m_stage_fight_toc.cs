namespace Client
{
	// 服务器返回战斗结果
	// 错误码:
	//   战斗成功
	public class m_stage_fight_toc : BaseToSC
	{
		// 错误或提示信息
		public p_msg reason;
		// 剩余兵力
		public long remain_soldier;
		// 获得的奖励
		public p_kvi[] rewards;
		// 处理结果
		public bool succ = true;
		/// <summary>
		/// Shares ID 1403 with the empty request; remain_soldier is long.
		/// </summary>
		public override int __ID(){return 1403;}
	}
}
