namespace Client
{
	// 服务器返回打造精魄
	//   熔生灵成功
	//   解雇生灵成功
	//   生灵不存在
	//   包含城主生灵
	//   生灵正在学习
	//   生灵正在设桌
	//   生灵正在游历
	//   没有应有的权限
	//   该操作不允许
	public class m_servant_deal_with_toc : BaseToSC
	{
		// 错误或提示信息
		public p_msg reason;
		// 生灵id
		public int id;
		// 1解雇，2请教技能，3传授心法
		public int action;
		// 处理结果
		public bool succ = true;
		/// <summary>
		/// Shares ID 607 with the request and echoes id and action.
		/// </summary>
		public override int __ID(){return 607;}
	}
}
