namespace Client
{
	// 服务器返回解救信息
	// 错误码:
	//   成功
	public class m_prison_unlock_toc : BaseToSC
	{
		// 解救的人
		public p_prisoner prisoner;
		/// <summary>
		/// ID 1503 belongs to this reply only; no request uses it.
		/// </summary>
		public override int __ID(){return 1503;}
	}
}
