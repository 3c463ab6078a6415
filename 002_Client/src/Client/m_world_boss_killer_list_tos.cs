/*
 * Empty message that only returns ID 2207, shared with m_world_boss_killer_list_toc.
 */
namespace Client
{
	// 客户端请求是击杀世界boss的人信息
	//   成功
	public class m_world_boss_killer_list_tos : BaseToSC
	{
		public override int __ID(){return 2207;}
	}
}
