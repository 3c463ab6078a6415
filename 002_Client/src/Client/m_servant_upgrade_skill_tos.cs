namespace Client
{
	// 客户端发送生灵技能升级
	//   洞房成功
	//   操作成功
	//   生灵不存在
	//   技能不存在
	//   技能等级已经达到上限
	public class m_servant_upgrade_skill_tos : BaseToSC
	{
		// 服务器生灵武将id
		public int id;
		// 技能ID
		public int skill_id;
		/// <summary>
		/// Shares ID 605 with the skill reply.
		/// </summary>
		public override int __ID(){return 605;}
	}
}
