namespace Client
{
	// 服务器返回任务完成成功
	// 错误码:
	//   任务完成成功
	//   任务未完成不能领取
	//   任务不存在
	//   完成任务内存不足
	public class m_task_finish_toc : BaseToSC
	{
		// 错误或提示信息
		public p_msg reason;
		// 下一个新任务
		public p_task next_task;
		// 处理结果
		public bool succ = true;
		/// <summary>
		/// Shares ID 1104 with the request; next_task is the task that follows.
		/// </summary>
		public override int __ID(){return 1104;}
	}
}
