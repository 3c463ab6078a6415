/*
 * Reply under ID 1102, which m_task_info_tos also uses, holding one task record.
 */
namespace Client
{
	// 服务器返回任务详情
	public class m_task_info_toc : BaseToSC
	{
		// 当前任务
		public p_task task;
		public override int __ID(){return 1102;}
	}
}
