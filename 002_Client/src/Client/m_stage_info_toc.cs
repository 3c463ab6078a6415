/*
 * Current stage state under ID 1402, matching m_stage_info_tos, giving chapter, stage, progress
 * and stage data, with the boss record kept beside the attacking_boss flag.
 */
namespace Client
{
	// 服务器返回当前挑战的关卡信息
	public class m_stage_info_toc : BaseToSC
	{
		// 章节名
		public int chapter_id;
		// 关卡名
		public int stage_id;
		// 关卡进度
		public int stage_progress;
		// 关卡信息
		public p_stage stage;
		// 是否正在挑战头目
		public bool attacking_boss;
		public p_stage_boss boss;
		public override int __ID(){return 1402;}
	}
}
