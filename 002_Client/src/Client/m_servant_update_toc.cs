namespace Client
{
	// 服务器返回生灵信息
	//   生灵不存在 
	//   生灵列表为空
	public class m_servant_update_toc : BaseToSC
	{
		// 个人武将列表
		public p_servant[] servant_list;
		/// <summary>
		/// ID 603 has no request; the server pushes changed servants with it.
		/// </summary>
		public override int __ID(){return 603;}
	}
}
