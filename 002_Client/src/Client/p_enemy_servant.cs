namespace Client
{
	/// <summary>
	/// hp runs up to max_hp; level up to max_level.
	/// </summary>
	public class p_enemy_servant
	{
		// 生灵ID
		public int id;
		// 等级
		public int level;
		// 满级
		public int max_level;
		// 攻击力
		public int attack;
		// 血量
		public int hp;
		// 最大血量
		public int max_hp;
	}
}
