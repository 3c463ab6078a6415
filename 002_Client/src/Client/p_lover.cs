namespace Client
{
	/// <summary>
	/// closeness starts at 10; skill_exp is fixed at zero and unused.
	/// </summary>
	public class p_lover
	{
		// 红颜ID
		public int id;
		// 亲密   初始亲密为10 亲密-curMax
		public int closeness;
		// 魅力
		public int charm;
		// 技能经验		固定为0弃用不用
		public int skill_exp;
		// 后代个数  = 生灵信息中radoptM字段
		public int child_num;
		// 赠与ID
		public int offer_id;
		// 衣服ID
		public int cloth_id;
		// 衣服列表
		public p_cloth[] cloth_list;
		// 技能
		public p_skill[] skill;
		// 加成属性
		public int[] add_props;
	}
}
