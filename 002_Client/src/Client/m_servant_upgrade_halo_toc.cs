namespace Client
{
	// 服务器返回光环升级
	//   洞房成功
	//   操作成功
	//   生灵不存在
	//   光环ID不存在
	//   光环等级到达上限
	public class m_servant_upgrade_halo_toc : BaseToSC
	{
		// 错误或提示信息
		public p_msg reason;
		// 处理结果
		public bool succ = true;
		/// <summary>
		/// Shares ID 606 with the request; only reason and succ come back.
		/// </summary>
		public override int __ID(){return 606;}
	}
}
