/*
 * Gives each UI panel a numeric ID in one static class. It holds 188 fields numbered one apart,
 * from 10001 to 10188 in declaration order. The class only stores values and reads none of them.
 * The fields are plain public static ints, not const or readonly, so they are set when the type
 * initializes. Any code can reassign them, and they cannot be used as switch case labels.
 */
namespace com.game.uiBase
{
    /// <summary>
    /// Nothing here enforces unique IDs. Values stay distinct only because each line is exactly one
    /// above the previous one. A new entry appended after the last field would take 10189.
    /// </summary>
    public static class ModulePanelID
    {
        /// <summary>
        /// The first ID is 10001, so no panel here uses zero or a negative value.
        /// </summary>
        public static int LOGIN_PANEL = 10001;
        public static int SELECT_SERVER_PANEL = 10002;
        public static int CREATE_ROLE_PANEL = 10003;
        public static int HOME_PANEL = 10004;
        public static int CD_KEY = 10005;
        public static int SPECIAL_GIFT_BAG = 10006;
        public static int GOODS_LIMITATION = 10007;
        public static int CONTACT_LOGIN = 10008;
        public static int GM_CONNECT = 10009;
        public static int SETTING = 10010;
        public static int SERVANT_BOOK = 10011;
        public static int SERVANT = 10012;
        public static int ADVANCEMENT_SUCCEED = 10013;
        public static int ADVANCEMENT = 10014;
        public static int PLAYER = 10015;
        /// <summary>
        /// Names are taken as written. Related names that differ in form, such as RANKING_LIST at
        /// 10025 and RANK_LIST at 10078, are separate IDs.
        /// </summary>
        public static int FUCK = 10016;
        public static int DUTY = 10017;
        public static int ACHIEVEMENT = 10018;
        public static int PASS = 10019;
        public static int PASS_BATTLE = 10020;
        public static int MAIL = 10021;
        public static int ACTIVENESS = 10022;
        public static int MANAGE = 10023;
        public static int GOODS = 10024;
        public static int RANKING_LIST = 10025;
        public static int RECHARGE = 10026;
        public static int SHOPPING_MALL = 10027;
        public static int GOODS_TIPS = 10028;
        /// <summary>
        /// GOODS entries are not contiguous: GOODS and GOODS_LIMITATION come earlier, at 10024 and
        /// 10007, before this run of tips, use-number and combine IDs.
        /// </summary>
        public static int GOODS_USE_NUM = 10029;
        public static int GOODS_COMBINE = 10030;
        public static int CENTER_BIG_TIPS = 10031;
        public static int SERVANT_USE = 10032;
        public static int SERVANT_ATTR = 10033;
        public static int SERVANT_GET = 10034;
        public static int SERVANT_LIST = 10035;
        /// <summary>
        /// The LOVER_ names span several non-adjacent runs: 10036–10041 here, then 10081, and
        /// 10168–10170. A range check on numbers would therefore not catch every LOVER_ entry.
        /// </summary>
        public static int LOVER_MAIN = 10036;
        public static int LOVER_INFO = 10037;
        public static int LOVER_HIGH = 10038;
        public static int LOVER_GRANT = 10039;
        public static int LOVER_SKILL = 10040;
        public static int LOVER_GET = 10041;
        public static int SERVANT_TBA = 10042;
        public static int SERVANT_TBA_SUCCEED = 10043;
        public static int COMMON_BUY = 10044;
        /// <summary>
        /// CHILD_ IDs are spread the same way: 10045–10048 here, 10171–10172, and 10188 at the end.
        /// </summary>
        public static int CHILD_GET = 10045;
        public static int CHILD_INFO = 10046;
        public static int CHILD_TAKE_EXAM = 10047;
        public static int CHILD_SET_NAME = 10048;
        public static int MARRY_INFO = 10049;
        public static int MARRY_SELECT = 10050;
        public static int MARRY_REQUEST = 10051;
        public static int MARRY_REQUEST_LIST = 10052;
        public static int MARRY_REQUEST_SELF = 10053;
        public static int MARRY_REQUEST_OTHER = 10054;
        public static int MARRY_SUCCEED = 10055;
        /// <summary>
        /// MARRY_USE takes 10060, after the FIND_ run, although the other MARRY_ entries occupy
        /// 10049–10055. FIND_SHOP is later still, at 10173.
        /// </summary>
        public static int FIND_MAIN = 10056;
        public static int FIND_RESULT = 10057;
        public static int FIND_LUCK = 10058;
        public static int FIND_PEOPLE = 10059;
        public static int MARRY_USE = 10060;
        public static int HOUSE_MAIN = 10061;
        public static int HOUSE_INFO = 10062;
        public static int TASK_MAIN = 10063;
        public static int TASK_REWARD = 10064;
        public static int TASK_DO = 10065;
        public static int ACHIEVEMENT_LIST = 10066;
        /// <summary>
        /// The GUAN_KA_ run 10067–10073 is broken by GET_GUANKA and GET_PRISONER at 10074–10075. It
        /// resumes with GUAN_KA_DAMAGE at 10076, and GUAN_KA_FIGHT_GUIDE sits at 10174.
        /// </summary>
        public static int GUAN_KA_MAIN = 10067;
        public static int GUAN_KA_PASS = 10068;
        public static int GUAN_KA_BOSS = 10069;
        public static int GUAN_KA_FIGHT = 10070;
        public static int GUAN_KA_WIN = 10071;
        public static int GUAN_KA_LOSE = 10072;
        public static int GUAN_KA_SERVANT_USE = 10073;
        public static int GET_GUANKA = 10074;
        public static int GET_PRISONER = 10075;
        public static int GUAN_KA_DAMAGE = 10076;
        public static int RANK_MAIN = 10077;
        public static int RANK_LIST = 10078;
        public static int RANK_WORSHIP = 10079;
        public static int RULE_DESC = 10080;
        public static int LOVER_HIGH_LIST = 10081;
        /// <summary>
        /// GUILD_ uses one unbroken run from 10082 to 10099. ACTIVITY_RANK_REWARD_GUILD, at 10166,
        /// belongs to the ACTIVITY_RANK group instead.
        /// </summary>
        public static int GUILD_MAIN = 10082;
        public static int GUILD_DAILY_BUILD = 10083;
        public static int GUILD_MEMBER_LIST = 10084;
        public static int GUILD_INFO = 10085;
        public static int GUILD_HARM_RANK = 10086;
        public static int GUILD_RANK = 10087;
        public static int GUILD_COPY = 10088;
        public static int GUILD_COPY_BOSS = 10089;
        public static int GUILD_CONTRIBUTION = 10090;
        public static int GUILD_READY = 10091;
        public static int GUILD_CREATE = 10092;
        public static int GUILD_QUERY = 10093;
        public static int GUILD_COPY_SELECT = 10094;
        public static int GUILD_POSITION = 10095;
        public static int GUILD_MANAGE = 10096;
        public static int GUILD_REQUEST = 10097;
        public static int GUILD_UPDATE_INFO = 10098;
        public static int GUILD_ATTORN = 10099;
        public static int FIGHT_LOG = 10100;
        /// <summary>
        /// DINNER_ uses 10101–10110 here, and DINNER_END is placed apart at 10157.
        /// </summary>
        public static int DINNER_MAIN = 10101;
        public static int DINNER_CREATE = 10102;
        public static int DINNER_FAMILY = 10103;
        public static int DINNER_INFO = 10104;
        public static int DINNER_MESSAGE = 10105;
        public static int DINNER_QUERY = 10106;
        public static int DINNER_START = 10107;
        public static int DINNER_SELECT = 10108;
        public static int DINNER_MALL = 10109;
        public static int DINNER_RANK = 10110;
        public static int SCHOOL = 10111;
        public static int SCHOOL_SERVANT_SELECT = 10112;
        public static int PALACE = 10113;
        public static int PALACE_LOG = 10114;
        public static int PALACE_SIGN_NAME = 10115;
        public static int OTHER_INFO = 10116;
        /// <summary>
        /// JJC_ uses 10117–10126 and HANLIN_ uses 10127–10128. The other HANLIN_ entries continue
        /// at 10138–10141.
        /// </summary>
        public static int JJC_BUY_ATTR = 10117;
        public static int JJC_FIGHT = 10118;
        public static int JJC_FIGHTING = 10119;
        public static int JJC_MAIN = 10120;
        public static int JJC_MESSAGE = 10121;
        public static int JJC_RANK = 10122;
        public static int JJC_REPORT = 10123;
        public static int JJC_REWARD = 10124;
        public static int JJC_SERVANT_SELECT = 10125;
        public static int JJC_SERVANT = 10126;
        public static int HANLIN_MAIN = 10127;
        public static int HANLIN_DESK = 10128;
        public static int BATTLE_MAIN = 10129;
        public static int BATTLE_BOSS = 10130;
        public static int BATTLE_MALL = 10131;
        public static int BATTLE_RESULT = 10132;
        public static int BATTLE_RANK = 10133;
        public static int BATTLE_WIN = 10134;
        public static int BATTLE_DAMAGE_RANK = 10135;
        /// <summary>
        /// MAIL_OPEN (10136) is far from MAIL (10021), so IDs cannot be derived from one another by
        /// any offset.
        /// </summary>
        public static int MAIL_OPEN = 10136;
        public static int NOTICE = 10137;
        public static int HANLIN_BOOK = 10138;
        public static int HANLIN_CREATE = 10139;
        public static int HANLIN_QUERY = 10140;
        public static int HANLIN_PK = 10141;
        public static int SERVANT_HIGH_LIST = 10142;
        public static int CHAT = 10143;
        public static int BLACK_LIST = 10144;
        public static int WELFARE = 10145;
        public static int BUSINESS_RANK = 10146;
        public static int BUSINESS_WINDOWS = 10147;
        public static int BUSINESS_DEAL = 10148;
        public static int BUSINESS_ONE = 10149;
        public static int BUSINESS_MAP = 10150;
        public static int BUSINESS_RESULT = 10151;
        /// <summary>
        /// ATTACK_ takes 10152–10156, directly after the BUSINESS_ run 10146–10151.
        /// </summary>
        public static int ATTACK_MAIN = 10152;
        public static int ATTACK_FIGHT = 10153;
        public static int ATTACK_RESULT = 10154;
        public static int ATTACK_ONE = 10155;
        public static int ATTACK_RANK = 10156;
        public static int DINNER_END = 10157;
        public static int RANK_LIST_KF = 10158;
        public static int RECHARGE_SERVANT = 10159;
        public static int RECHARGE_ACTIVITY = 10160;
        public static int TIME_REWARD_MAIN = 10161;
        public static int TIME_REWARD = 10162;
        public static int ACTIVITY_RANK_MAIN = 10163;
        public static int ACTIVITY_RANK = 10164;
        public static int ACTIVITY_RANK_REWARD = 10165;
        public static int ACTIVITY_RANK_REWARD_GUILD = 10166;
        public static int SERVANT_OFFER_SELECT = 10167;
        public static int LOVER_CLOTHES = 10168;
        public static int LOVER_ATTR = 10169;
        public static int LOVER_SELECT = 10170;
        public static int CHILD_TIBA = 10171;
        public static int CHILD_TIBA_SUCCEED = 10172;
        public static int FIND_SHOP = 10173;
        public static int GUAN_KA_FIGHT_GUIDE = 10174;
        public static int ROLE_SET_NAME = 10175;
        /// <summary>
        /// The MULTI_RANK entries run from 10176 to 10180 with no gaps.
        /// </summary>
        public static int MULTI_RANK = 10176;
        public static int MULTI_RANK_MAIN = 10177;
        public static int MULTI_RANK_LIST = 10178;
        public static int MULTI_RANK_CHAT = 10179;
        public static int MULTI_RANK_AWARD = 10180;
        /// <summary>
        /// The OPERA_ACT entries run from 10181 to 10186 with no gaps.
        /// </summary>
        public static int OPERA_ACT_MAIN = 10181;
        public static int OPERA_ACT_EXCHANGE = 10182;
        public static int OPERA_ACT_MALL = 10183;
        public static int OPERA_ACT_RANK = 10184;
        public static int OPERA_ACT_RANK_AWARD = 10185;
        public static int OPERA_ACT_END = 10186;
        public static int QUESTIONS_AND_ANSWERS = 10187;
        /// <summary>
        /// The highest ID in use is 10188, so the class holds 10188 − 10001 + 1 = 188 IDs in total.
        /// </summary>
        public static int CHILD_SELECT = 10188;
    }
}
