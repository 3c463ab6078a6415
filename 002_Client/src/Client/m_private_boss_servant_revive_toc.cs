namespace Client
{
	// 服务器返回复活边关生灵
	// 错误码:
	//   复活边关生灵成功
	public class m_private_boss_servant_revive_toc : BaseToSC
	{
		// 错误或提示信息
		public p_msg reason;
		// 服务器生灵武将id
		public int servant_id;
		// 处理结果
		public bool succ = true;
		/// <summary>
		/// Shares ID 2306 with the request; succ defaults to true until set.
		/// </summary>
		public override int __ID(){return 2306;}
	}
}
