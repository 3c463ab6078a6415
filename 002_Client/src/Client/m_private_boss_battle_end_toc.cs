namespace Client
{
	// 服务器返回战斗结束
	public class m_private_boss_battle_end_toc : BaseToSC
	{
		// 协议ID
		public override int __ID(){return 2303;}
	}
}
