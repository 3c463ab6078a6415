/*
 * Empty message that only returns ID 2304, shared with m_private_boss_info_toc.
 */
namespace Client
{
	// 请求当前挑战的边关信息
	public class m_private_boss_info_tos : BaseToSC
	{
		public override int __ID(){return 2304;}
	}
}
