namespace Client
{
	// 客户端请求突破生灵等级
	//   操作成功
	//   科技不足
	//   资源不足
	//   生灵不存在
	//   生灵等级未到上限
	//   已达突破等级上限
	//   突破失败
	public class m_servant_break_level_limit_tos : BaseToSC
	{
		// 服务器生灵武将id
		public int id;
		/// <summary>
		/// Shares ID 609 with the break reply; id is the server servant id.
		/// </summary>
		public override int __ID(){return 609;}
	}
}
