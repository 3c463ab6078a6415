namespace Client
{
	// 服务器返回更新任务
	// 错误码:
	//   任务完成成功
	public class m_task_update_toc : BaseToSC
	{
		// 任务ID
		public int id;
		// 任务进度
		public int progress;
		/// <summary>
		/// ID 1103 has no request; the server pushes progress for task id.
		/// </summary>
		public override int __ID(){return 1103;}
	}
}
