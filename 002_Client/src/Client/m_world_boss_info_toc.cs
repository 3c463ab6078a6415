/*
 * World boss state under ID 2204, matching m_world_boss_info_tos, with activity state, boss and
 * participant count; killer_name starts empty, not null.
 */
namespace Client
{
	// 服务器返回世界boss当前信息
	public class m_world_boss_info_toc : BaseToSC
	{
		// 世界boss活动状态
		public int activity_state;
		// boss信息
		public p_stage_boss boss;
		// 该boss的参与人数
		public int join_num;
		// 击杀boss的人
		public string killer_name = string.Empty;
		public override int __ID(){return 2204;}
	}
}
