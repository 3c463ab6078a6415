/*
 * Empty message that only returns ID 1102, shared with m_task_info_toc.
 */
namespace Client
{
	// 客户端请求任务详情
	public class m_task_info_tos : BaseToSC
	{
		public override int __ID(){return 1102;}
	}
}
