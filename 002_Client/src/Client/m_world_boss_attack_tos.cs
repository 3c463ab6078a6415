namespace Client
{
	// 客户端请求攻击世界boss
	// 错误码:
	//   攻击世界boss成功
	public class m_world_boss_attack_tos : BaseToSC
	{
		// 登场服务器生灵武将id
		public int servant_id;
		/// <summary>
		/// Shares ID 2205 with the attack reply, which echoes servant_id.
		/// </summary>
		public override int __ID(){return 2205;}
	}
}
