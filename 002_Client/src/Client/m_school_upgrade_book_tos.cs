namespace Client
{
	// 客户端请求升级演兵策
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
	public class m_school_upgrade_book_tos : BaseToSC
	{
		/// <summary>
		/// Same ID 2508 as the reply; this request carries no fields despite its many error codes.
		/// </summary>
		public override int __ID(){return 2508;}
	}
}
