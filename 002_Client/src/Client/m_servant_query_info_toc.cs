namespace Client
{
	// 服务器返回返回生灵信息
	//   生灵不存在 
	//   生灵列表为空
	public class m_servant_query_info_toc : BaseToSC
	{
		// 个人武将
		public p_servant[] servant_list;
		/// <summary>
		/// Shares ID 602 with the empty request; the full servant list comes back.
		/// </summary>
		public override int __ID(){return 602;}
	}
}
