/*
 * Empty message that only returns ID 2204, shared with m_world_boss_info_toc.
 */
namespace Client
{
	// 客户端请求世界boss当前信息
	public class m_world_boss_info_tos : BaseToSC
	{
		public override int __ID(){return 2204;}
	}
}
