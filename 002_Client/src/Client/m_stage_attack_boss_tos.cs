namespace Client
{
	// 客户端请求攻击头目
	// 错误码:
	//   攻击头目成功
	public class m_stage_attack_boss_tos : BaseToSC
	{
		// 服务器生灵武将id
		public int servant_id;
		/// <summary>
		/// Shares ID 1404 with the attack reply, which echoes servant_id.
		/// </summary>
		public override int __ID(){return 1404;}
	}
}
