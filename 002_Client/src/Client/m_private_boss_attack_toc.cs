namespace Client
{
	// 服务器返回攻击边关boss结果
	// 错误码:
	//   攻击边关boss成功
	public class m_private_boss_attack_toc : BaseToSC
	{
		// 错误或提示信息
		public p_msg reason;
		// 削减血量
		public long reduce_hp;
		// 头目剩余血量(千分比)
		public int remain_hp_percent;
		// 服务器生灵武将id
		public int servant_id;
		// 服务器生灵武将状态
		public int servant_state;
		// 获得的奖励
		public p_kvi[] rewards;
		// 处理结果
		public bool succ = true;
		/// <summary>
		/// remain_hp_percent is per mille, so 1000 means full health; succ starts true.
		/// </summary>
		public override int __ID(){return 2305;}
	}
}
