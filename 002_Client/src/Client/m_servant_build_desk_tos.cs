namespace Client
{
	// 客户端请求打造乾坤鼎
	//   操作成功
	//   乾坤鼎番数已达上限
	//   资源不足
	//   背包空间已满
	//   已达乾坤鼎开始重算次数上限
	//   不允许在活动时间段打造
	//   开始打造资源指数
	//   打造失败
	public class m_servant_build_desk_tos : BaseToSC
	{
		/// <summary>
		/// Same ID 612 as the reply; no fields are sent.
		/// </summary>
		public override int __ID(){return 612;}
	}
}
