/*
 * Battle-end notice under ID 2203 giving kill flag and participant count; killer_name starts empty
 * rather than null.
 */
namespace Client
{
	// 服务器返回世界boss战斗结束
	public class m_world_boss_battle_end_toc : BaseToSC
	{
		// 是否击杀boss
		public bool boss_killed;
		// 该boss的总参与人数
		public int join_num;
		// 击杀boss的人
		public string killer_name = string.Empty;
		public override int __ID(){return 2203;}
	}
}
