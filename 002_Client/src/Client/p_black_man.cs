/*
 * Plain record pairing a role id with a name that starts empty.
 */
namespace Client
{
	public class p_black_man
	{
		// 名单内玩家id
		public long role_id;
		// 名单内玩家姓名
		public string role_name = string.Empty;
	}
}
