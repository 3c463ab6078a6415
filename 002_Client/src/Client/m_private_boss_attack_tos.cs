namespace Client
{
	// 客户端请求攻击边关boss
	// 错误码:
	//   攻击边关boss成功
	public class m_private_boss_attack_tos : BaseToSC
	{
		// 登场服务器生灵武将id
		public int servant_id;
		/// <summary>
		/// Shares ID 2305 with the attack reply, which echoes servant_id.
		/// </summary>
		public override int __ID(){return 2305;}
	}
}
