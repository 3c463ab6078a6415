namespace Client
{
	// 客户端请求返回生灵信息
	//   生灵不存在 
	//   生灵列表为空
	public class m_servant_query_info_tos : BaseToSC
	{
		/// <summary>
		/// Same ID 602 as the reply; no fields are sent.
		/// </summary>
		public override int __ID(){return 602;}
	}
}
