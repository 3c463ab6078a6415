namespace Client
{
	// 服务器返回生灵技能升级
	//   洞房成功
	//   操作成功
	//   生灵不存在
	//   技能不存在
	//   技能等级已经达到上限
	public class m_servant_upgrade_skill_toc : BaseToSC
	{
		// 错误或提示信息
		public p_msg reason;
		// 处理结果
		public bool succ = true;
		/// <summary>
		/// Shares ID 605 with the request; only reason and succ come back.
		/// </summary>
		public override int __ID(){return 605;}
	}
}
