/*
 * Empty message whose only content is ID 1502, the ID m_prison_info_toc also returns.
 */
namespace Client
{
	// 客户端请求监牢信息
	public class m_prison_info_tos : BaseToSC
	{
		public override int __ID(){return 1502;}
	}
}
