/*
 * Reply under ID 2304, which m_private_boss_info_tos also uses, holding one boss record.
 */
namespace Client
{
	// 服务器返回当前挑战的边关信息
	public class m_private_boss_info_toc : BaseToSC
	{
		// 头目信息
		public p_stage_boss boss;
		public override int __ID(){return 2304;}
	}
}
