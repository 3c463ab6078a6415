namespace Client
{
	// 客户端请求任务完成
	// 错误码:
	//   任务完成成功
	//   任务未完成不能领取
	//   任务不存在
	//   完成任务内存不足
	public class m_task_finish_tos : BaseToSC
	{
		/// <summary>
		/// Same ID 1104 as the reply; no task id is sent.
		/// </summary>
		public override int __ID(){return 1104;}
	}
}
