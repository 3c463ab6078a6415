/*
 * Empty message that only returns ID 1402, shared with m_stage_info_toc.
 */
namespace Client
{
	// 请求当前挑战的关卡信息
	public class m_stage_info_tos : BaseToSC
	{
		public override int __ID(){return 1402;}
	}
}
