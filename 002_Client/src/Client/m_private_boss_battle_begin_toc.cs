namespace Client
{
	// 服务器返回战斗开始提示
	public class m_private_boss_battle_begin_toc : BaseToSC
	{
		// 协议ID
		public override int __ID(){return 2302;}
	}
}
