namespace Client
{
	// 客户端请求打造精魄
	//   熔生灵成功
	//   解雇生灵成功
	//   生灵不存在
	//   包含城主生灵
	//   生灵正在学习
	//   生灵正在设桌
	//   生灵正在游历
	//   没有应有的权限
	//   该操作不允许
	public class m_servant_deal_with_tos : BaseToSC
	{
		// 生灵id，根据action填写对应的值
		public int id;
		// 1解雇，2请教技能，3传授心法
		public int action;
		/// <summary>
		/// What id means depends on action: 1, 2 or 3; shares ID 607.
		/// </summary>
		public override int __ID(){return 607;}
	}
}
