/*
 * Outcome message under ID 2506, shared with m_school_over_tos, holding experience, outcome type,
 * minutes taken and enemy name, which starts empty rather than null.
 */
namespace Client
{
	// 服务器返回操作结果
	public class m_school_over_toc : BaseToSC
	{
		// 经验
		public int exp;
		// 0赢，1赢，2超时
		public int over_type;
		// 耗时(分钟)
		public int minute;
		// 敌方名字
		public string enemy_name = string.Empty;
		public override int __ID(){return 2506;}
	}
}
