namespace Client
{
	// 服务器返回世界boss战斗开始提示
	public class m_world_boss_battle_begin_toc : BaseToSC
	{
		// 协议ID
		public override int __ID(){return 2202;}
	}
}
