namespace Client
{
	// 服务器返回打造乾坤鼎
	//   操作成功
	//   乾坤鼎番数已达上限
	//   资源不足
	//   背包空间已满
	//   已达乾坤鼎开始重算次数上限
	//   不允许在活动时间段打造
	//   开始打造资源指数
	//   打造失败
	public class m_servant_build_desk_toc : BaseToSC
	{
		// 错误或提示信息
		public p_msg reason;
		// 处理结果
		public bool succ = true;
		/// <summary>
		/// Shares ID 612 with the request; only reason and succ come back.
		/// </summary>
		public override int __ID(){return 612;}
	}
}
