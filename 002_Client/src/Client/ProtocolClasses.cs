namespace Client
{
	/// <summary>
	/// 机器信息
	/// </summary>
	public class p_machine_info
	{
		/// <summary>
		/// 渠道编号
		/// </summary>
		public int source;
		/// <summary>
		/// 游戏平台编号
		/// </summary>
		public int affiliate;
		/// <summary>
		/// 1: mem_enough 2: mem_not enough(小于256m)
		/// </summary>
		public int mem_enough;
		/// <summary>
		/// 默认客户端无传，跟tag业务相关
		/// </summary>
		public string creative = string.Empty;
		/// <summary>
		/// "IOS", "ANDROID"
		/// </summary>
		public string phone_type = string.Empty;
		/// <summary>
		/// 系统版本
		/// </summary>
		public string phone_version = string.Empty;
		/// <summary>
		/// 分辨率，如 "1920x1080"
		/// </summary>
		public string ratio = string.Empty;
		/// <summary>
		/// 运营商 包括是wifi还是4g，移动还是联通，
		/// </summary>
		public string service = string.Empty;
		/// <summary>
		/// (IOS: 广告ID identifierForAdvertiser & Android: IMEI + IMEISV + AndroidID + MacAddress)
		/// </summary>
		public string udid = string.Empty;
		/// <summary>
		/// 机器Mac地址
		/// </summary>
		public string mac_addr = string.Empty;
		/// <summary>
		/// 客户端版本号
		/// </summary>
		public string client_version = string.Empty;
		/// <summary>
		/// 渠道SDK版本号
		/// </summary>
		public string sdk_version = string.Empty;
		/// <summary>
		/// i5@2.2G
		/// </summary>
		public string cpu = string.Empty;
		/// <summary>
		/// 总内存
		/// </summary>
		public string total_mem = string.Empty;
		/// <summary>
		/// 可用内存
		/// </summary>
		public string free_mem = string.Empty;
		/// <summary>
		/// 总储存空间
		/// </summary>
		public string storage_total = string.Empty;
		/// <summary>
		/// 可用储存空间
		/// </summary>
		public string storage_total_free = string.Empty;
		/// <summary>
		/// SD卡总储存空间
		/// </summary>
		public string sd_storage_total = string.Empty;
		/// <summary>
		/// SD卡可用储存空间
		/// </summary>
		public string sd_storage_total_free = string.Empty;
		/// <summary>
		/// 基带版本
		/// </summary>
		public string base_band = string.Empty;
		/// <summary>
		/// 推送token
		/// </summary>
		public string push_device_token = string.Empty;
		/// <summary>
		/// 显卡信息
		/// </summary>
		public string graphics_device_name = string.Empty;
	}

	/// <summary>
	/// 邮件信息结构
	/// </summary>
	public class p_mail
	{
		/// <summary>
		/// 邮件ID
		/// </summary>
		public int mail_id;
		/// <summary>
		/// 邮件发送时间
		/// </summary>
		public int send_time;
		/// <summary>
		/// 模版ID 0表示非模版 1 公告 2 奖励通知 3 禁言通知 4 封号通知
		/// </summary>
		public int template_id;
		/// <summary>
		/// 标题 0 默认简体中文
		/// </summary>
		public string[] title;
		/// <summary>
		/// 内容 0 默认简体中文
		/// </summary>
		public string[] content;
		/// <summary>
		/// 附件
		/// </summary>
		public p_kvi[] attachment;
		/// <summary>
		/// 是否已读：默认为未读
		/// </summary>
		public bool is_read;
		/// <summary>
		/// bool 是否已领取 
		/// </summary>
		public bool is_get;
	}

	/// <summary>
	/// 宠爱结果
	/// </summary>
	public class p_make_happy_result
	{
		/// <summary>
		/// 宠物在玩家宠物表中的索引ID
		/// </summary>
		public int id;
		/// <summary>
		/// 添加的经验值
		/// </summary>
		public int add_exp;
		/// <summary>
		/// 增加的亲密度
		/// </summary>
		public int add_closeness;
		/// <summary>
		/// 是否触发神恩运
		/// </summary>
		public bool god_lucky;
	}

	/// <summary>
	/// 商城物品详细信息
	/// </summary>
	public class p_mall_item
	{
		/// <summary>
		/// 物品ID
		/// </summary>
		public int id;
		/// <summary>
		/// 当前售卖数量
		/// </summary>
		public int buy_num;
		/// <summary>
		/// 折扣
		/// </summary>
		public int discount;
	}

	/// <summary>
	/// 求婚请求
	/// </summary>
	public class p_marry_request
	{
		/// <summary>
		/// A newly constructed request reads as pending with no child: response defaults to 0,
		/// which is neither -1 nor 1, and child_id defaults to 0. The name strings start as
		/// string.Empty rather than null, so reading them on a fresh instance needs no null check.
		/// The array-free layout means every field has a usable default. This id is an int, while
		/// from_id and to_id are long, so a role id cannot be stored here without an explicit
		/// narrowing cast.
		/// </summary>
		public int id;
		/// <summary>
		/// 求婚人roleid
		/// </summary>
		public long from_id;
		/// <summary>
		/// 求婚对象roleid
		/// </summary>
		public long to_id;
		/// <summary>
		/// 孩子性格id，0表示没有孩子
		/// </summary>
		public int child_id;
		/// <summary>
		/// 孩子性别
		/// </summary>
		public int child_sex;
		/// <summary>
		/// 孩子考试评分
		/// </summary>
		public int child_exam_score;
		/// <summary>
		/// 孩子成长占属率
		/// </summary>
		public int child_prop;
		/// <summary>
		/// 求婚时间
		/// </summary>
		public int request_time;
		/// <summary>
		/// 回应，-1不同意，1同意，其他处理中
		/// </summary>
		public int response;
		/// <summary>
		/// 求婚人名称
		/// </summary>
		public string from_name = string.Empty;
		/// <summary>
		/// 求婚对象名称
		/// </summary>
		public string to_name = string.Empty;
		/// <summary>
		/// 孩子名称
		/// </summary>
		public string child_name = string.Empty;
	}

	/// <summary>
	/// 短消息
	/// </summary>
	public class p_msg
	{
		/// <summary>
		/// STR_CODE.id
		/// </summary>
		public int id;
		/// <summary>
		/// 短消息内容
		/// </summary>
		public string msg = string.Empty;
	}

	/// <summary>
	/// 囚犯基本信息
	/// </summary>
	public class p_prisoner
	{
		/// <summary>
		/// 囚犯id
		/// </summary>
		public int id;
		/// <summary>
		/// 当前血量
		/// </summary>
		public int hp;
		/// <summary>
		/// 最大血量
		/// </summary>
		public int max_hp;
		/// <summary>
		/// 获取囚犯时间
		/// </summary>
		public int get_time;
	}

	/// <summary>
	/// 单人boss战消息
	/// </summary>
	public class p_private_boss_log
	{
		/// <summary>
		/// 玩家id
		/// </summary>
		public long role_id;
		/// <summary>
		/// 玩家名字
		/// </summary>
		public string role_name = string.Empty;
		/// <summary>
		/// 战胜boss的称号
		/// </summary>
		public int title;
		/// <summary>
		/// boss配置id
		/// </summary>
		public int boss_id;
		/// <summary>
		/// 抽中的奖励id
		/// </summary>
		public int reward_id;
	}

	/// <summary>
	/// 活动排行榜单条记录
	/// </summary>
	public class p_rank_activity
	{
		/// <summary>
		/// 玩家id
		/// </summary>
		public long id;
		/// <summary>
		/// 玩家名称
		/// </summary>
		public string name = string.Empty;
		/// <summary>
		/// 玩家积分
		/// </summary>
		public long value;
		/// <summary>
		/// 玩家上榜时候的服务器id
		/// </summary>
		public int server_id;
		/// <summary>
		/// 其他参数
		/// </summary>
		public long param;
		/// <summary>
		/// 其他参数
		/// </summary>
		public string param2 = string.Empty;
	}

	/// <summary>
	/// 竞技场单条数据
	/// </summary>
	public class p_rank_arena
	{
		/// <summary>
		/// 玩家id
		/// </summary>
		public long role_id;
		/// <summary>
		/// 玩家名称
		/// </summary>
		public string role_name = string.Empty;
		/// <summary>
		/// 玩家等级
		/// </summary>
		public int level;
		/// <summary>
		/// 称号
		/// </summary>
		public int title;
		/// <summary>
		/// 玩家积分
		/// </summary>
		public int score;
	}

	/// <summary>
	/// 归德积分单条数据
	/// </summary>
	public class p_rank_battle_score
	{
		/// <summary>
		/// 玩家id
		/// </summary>
		public long role_id;
		/// <summary>
		/// 玩家名称
		/// </summary>
		public string role_name = string.Empty;
		/// <summary>
		/// 玩家等级
		/// </summary>
		public int level;
		/// <summary>
		/// 称号
		/// </summary>
		public int title;
		/// <summary>
		/// 玩家积分
		/// </summary>
		public int score;
	}

	/// <summary>
	/// 牛市积分单条数据
	/// </summary>
	public class p_rank_business_score
	{
		/// <summary>
		/// 玩家id
		/// </summary>
		public long role_id;
		/// <summary>
		/// 玩家名称
		/// </summary>
		public string role_name = string.Empty;
		/// <summary>
		/// 玩家等级
		/// </summary>
		public int level;
		/// <summary>
		/// 称号
		/// </summary>
		public int title;
		/// <summary>
		/// 玩家积分
		/// </summary>
		public int score;
	}
}
