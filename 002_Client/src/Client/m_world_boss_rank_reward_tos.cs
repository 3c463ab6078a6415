/*
 * Empty message that only returns ID 2208, shared with m_world_boss_rank_reward_toc.
 */
namespace Client
{
	// 客户端返回世界boss当前的名次和奖励
	//   成功
	public class m_world_boss_rank_reward_tos : BaseToSC
	{
		public override int __ID(){return 2208;}
	}
}
