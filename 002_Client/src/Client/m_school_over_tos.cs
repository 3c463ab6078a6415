/*
 * Empty message that only returns ID 2506, shared with m_school_over_toc.
 */
namespace Client
{
	// 客户端请求操作结果
	public class m_school_over_tos : BaseToSC
	{
		public override int __ID(){return 2506;}
	}
}
