/*
 * Killer list reply under ID 2207, the same ID as m_world_boss_killer_list_tos.
 */
namespace Client
{
	// 服务器返回是击杀世界boss的人信息
	//   成功
	public class m_world_boss_killer_list_toc : BaseToSC
	{
		// 击杀世界boss列表
		public p_boss_killer[] killer_list;
		public override int __ID(){return 2207;}
	}
}
