namespace Client
{
	// 客户端请求战斗
	// 错误码:
	//   战斗成功
	public class m_stage_fight_tos : BaseToSC
	{
		/// <summary>
		/// Same ID 1403 as the fight reply; no fields are sent.
		/// </summary>
		public override int __ID(){return 1403;}
	}
}
