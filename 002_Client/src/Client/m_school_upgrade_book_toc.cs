namespace Client
{
	// 服务器返回升级演兵策
	// 错误码:
	//   学习成功
	//   丹青未解锁
	//   学习中的丹青
	//   只有猎头才能请教
	//   推荐生灵不符合条件
	//   超过技能上限
	//   未学习的技能
	//   已达生灵技能的等级上限
	//   已达丹青技能的等级上限
	//   生灵不存在
	//   道具已过期或已被使用
	//   暂无请教次数
	//   资源不足
	//   请教失败
	public class m_school_upgrade_book_toc : BaseToSC
	{
		// 错误或提示信息
		public p_msg reason;
		// 加成英杰
		public p_kvi[] effect_servants;
		// 处理结果
		public bool succ = true;
		/// <summary>
		/// Shares ID 2508 with the request; effect_servants uses key/value pairs.
		/// </summary>
		public override int __ID(){return 2508;}
	}
}
