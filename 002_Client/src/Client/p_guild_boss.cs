namespace Client
{
	/// <summary>
	/// remain_hp_percent is per mille alongside the raw long remain_hp.
	/// </summary>
	public class p_guild_boss
	{
		// BossID
		public int boss_id;
		// 血量最大
		public long max_hp;
		// 剩余血量
		public long remain_hp;
		// 剩余血量(千分比)
		public int remain_hp_percent;
		// 登场生灵信息
		public p_servant_used_info[] used_servants;
	}
}
