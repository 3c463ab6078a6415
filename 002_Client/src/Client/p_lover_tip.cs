namespace Client
{
	/// <summary>
	/// Short form of p_lover with only id, closeness and charm.
	/// </summary>
	public class p_lover_tip
	{
		// 红颜ID	
		public int id;
		// 亲密   初始亲密为10 亲密-curMax
		public int closeness;
		// 魅力
		public int charm;
	}
}
