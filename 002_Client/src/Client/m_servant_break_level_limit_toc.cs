namespace Client
{
	// 服务器返回突破生灵等级
	//   操作成功
	//   科技不足
	//   资源不足
	//   生灵不存在
	//   生灵等级未到上限
	//   已达突破等级上限
	//   突破失败
	public class m_servant_break_level_limit_toc : BaseToSC
	{
		// 错误或提示信息
		public p_msg reason;
		// 处理结果
		public bool succ = true;
		/// <summary>
		/// Shares ID 609 with the request; only reason and succ come back.
		/// </summary>
		public override int __ID(){return 609;}
	}
}
