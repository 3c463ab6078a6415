/*
 * Declares plain message classes that derive from BaseToSC and override __ID() to return a fixed
 * integer identifying the message. Classes come in _tos and _toc forms, and a _tos class and the
 * _toc class with the same name prefix return the same ID, so the ID alone does not tell the two
 * apart. Some _toc classes, such as m_mail_new_toc and m_lover_update_toc, have no _tos partner
 * here. IDs cluster by feature in blocks of a hundred: 5xx misc, 7xx lover, 9xx marry, 10xx find,
 * 13xx daily task, 15xx prison, 16xx mall, 18xx guild, 19xx dinner, 20xx palace, 24xx mail. Beyond
 * __ID(), the classes hold public fields and no logic.
 */
using System;
using GameData;
namespace Client
{
    /// <summary>
    /// Classes are sorted alphabetically by name, not by ID, which is why 1305 appears before 1304,
    /// 1302 and 1303. No other class in this file returns 1305, and award_index is its only field.
    /// </summary>
    public class m_daily_task_active_reward_tos: BaseToSC
    {
        public int award_index;
        public override int __ID()
        {
            return 1305;
        }
    }
    /// <summary>
    /// Shows the pattern most reply-style _toc classes follow here: a p_msg reason, result fields,
    /// then succ. Besides the task id it returns new_active_value, which the matching
    /// m_daily_task_finish_tos does not send.
    /// </summary>
    public class m_daily_task_finish_toc: BaseToSC
    {
        public p_msg reason;
        public int id;
        public int new_active_value;
        /// <summary>
        /// The initializer runs at construction, so any instance built without assigning succ
        /// reports true.
        /// </summary>
        public bool  succ = true; 
        public override int __ID()
        {
            return 1304;
        }
    }
    /// <summary>
    /// Shares ID 1304 with m_daily_task_finish_toc and sends only the task id.
    /// </summary>
    public class m_daily_task_finish_tos: BaseToSC
    {
        public int id;
        public override int __ID()
        {
            return 1304;
        }
    }
    public class m_daily_task_info_toc: BaseToSC
    {
        public int active_value;
        /// <summary>
        /// Array fields in these classes have no initializer, so a new instance holds null here
        /// until the field is assigned.
        /// </summary>
        public int[] taken_active_award_list;
        public p_daily_task[] daily_task_list;
        public override int __ID()
        {
            return 1302;
        }
    }
    /// <summary>
    /// Apart from __ID() the body is empty, so the ID (1302) is the entire content of this message.
    /// </summary>
    public class m_daily_task_info_tos: BaseToSC
    {
        public override int __ID()
        {
            return 1302;
        }
    }
    /// <summary>
    /// No _tos class returns 1303, and this message carries just an id and a progress value.
    /// </summary>
    public class m_daily_task_update_toc: BaseToSC
    {
        public int id;
        public int progress;
        public override int __ID()
        {
            return 1303;
        }
    }
    /// <summary>
    /// Returns a whole p_dinner next to reason and succ, while m_dinner_go_tos sends only the
    /// dinner id.
    /// </summary>
    public class m_dinner_go_toc: BaseToSC
    {
        public p_msg reason;
        public p_dinner dinner;
        public bool  succ = true; 
        public override int __ID()
        {
            return 1909;
        }
    }
    public class m_dinner_go_tos: BaseToSC
    {
        /// <summary>
        /// Declared long, while m_dinner_meet_guest_tos and both take_seat classes declare
        /// dinner_id as int, so the field width differs from one message to another.
        /// </summary>
        public long dinner_id;
        public override int __ID()
        {
            return 1909;
        }
    }
    /// <summary>
    /// Carries two arrays of different element types, p_dinner_summary and p_dinner_guest, under
    /// one ID (1908).
    /// </summary>
    public class m_dinner_history_list_toc: BaseToSC
    {
        public p_dinner_summary[] dinner_list;
        public p_dinner_guest[] enemy_list;
        public override int __ID()
        {
            return 1908;
        }
    }
    public class m_dinner_history_list_tos: BaseToSC
    {
        public override int __ID()
        {
            return 1908;
        }
    }
    /// <summary>
    /// Holds a single my_dinner beside the dinner_list array plus an int remain_times;
    /// m_dinner_my_toc (1907) carries my_dinner alone.
    /// </summary>
    public class m_dinner_list_toc: BaseToSC
    {
        public int remain_times;
        public p_dinner my_dinner;
        public p_dinner[] dinner_list;
        public override int __ID()
        {
            return 1903;
        }
    }
    public class m_dinner_list_tos: BaseToSC
    {
        public override int __ID()
        {
            return 1903;
        }
    }
    /// <summary>
    /// Returns a score with reason and succ. The matching m_dinner_meet_guest_tos sends only
    /// dinner_id.
    /// </summary>
    public class m_dinner_meet_guest_toc: BaseToSC
    {
        public p_msg reason;
        public int score;
        public bool  succ = true; 
        public override int __ID()
        {
            return 1906;
        }
    }
    public class m_dinner_meet_guest_tos: BaseToSC
    {
        public int dinner_id;
        public override int __ID()
        {
            return 1906;
        }
    }
    /// <summary>
    /// Its only field is one p_dinner, the same type and field name that m_dinner_list_toc also
    /// carries.
    /// </summary>
    public class m_dinner_my_toc: BaseToSC
    {
        public p_dinner my_dinner;
        public override int __ID()
        {
            return 1907;
        }
    }
    public class m_dinner_my_tos: BaseToSC
    {
        public override int __ID()
        {
            return 1907;
        }
    }
    /// <summary>
    /// Same field layout as m_dinner_go_toc and m_dinner_search_toc: reason, one p_dinner, and succ
    /// defaulting to true.
    /// </summary>
    public class m_dinner_new_toc: BaseToSC
    {
        public p_msg reason;
        public p_dinner dinner;
        public bool  succ = true; 
        public override int __ID()
        {
            return 1902;
        }
    }
    /// <summary>
    /// Sends an int type and an is_public flag, with no dinner id, because the dinner does not
    /// exist yet when it is created.
    /// </summary>
    public class m_dinner_new_tos: BaseToSC
    {
        public int type;
        public bool  is_public;
        public override int __ID()
        {
            return 1902;
        }
    }
    public class m_dinner_search_toc: BaseToSC
    {
        public p_msg reason;
        public p_dinner dinner;
        public bool  succ = true; 
        public override int __ID()
        {
            return 1904;
        }
    }
    /// <summary>
    /// Looks a dinner up by role_id (a long), and the reply returns a p_dinner in the same shape as
    /// m_dinner_new_toc.
    /// </summary>
    public class m_dinner_search_tos: BaseToSC
    {
        public long role_id;
        public override int __ID()
        {
            return 1904;
        }
    }
    /// <summary>
    /// Repeats the three fields of m_dinner_take_seat_tos (dinner_id, seat_id, method) with the
    /// same names and int types, and adds reason and succ.
    /// </summary>
    public class m_dinner_take_seat_toc: BaseToSC
    {
        public p_msg reason;
        public int dinner_id;
        public int seat_id;
        public int method;
        public bool  succ = true; 
        public override int __ID()
        {
            return 1905;
        }
    }
    public class m_dinner_take_seat_tos: BaseToSC
    {
        public int dinner_id;
        public int seat_id;
        public int method;
        public override int __ID()
        {
            return 1905;
        }
    }
    /// <summary>
    /// Returns new_lucky as an int. The matching m_find_buy_lucky_tos sends only a method value.
    /// </summary>
    public class m_find_buy_lucky_toc: BaseToSC
    {
        public p_msg reason;
        public int new_lucky;
        public bool  succ = true; 
        public override int __ID()
        {
            return 1004;
        }
    }
    public class m_find_buy_lucky_tos: BaseToSC
    {
        public int method;
        public override int __ID()
        {
            return 1004;
        }
    }
    /// <summary>
    /// No _tos class returns 1005. Its two fields have the same names and types as the
    /// next_need_silver and next_need_food fields of m_find_setting_info_toc.
    /// </summary>
    public class m_find_need_money_change_toc: BaseToSC
    {
        public int next_need_silver;
        public int next_need_food;
        public override int __ID()
        {
            return 1005;
        }
    }
    /// <summary>
    /// The max_lucky, use_silver and use_food fields match the first three fields of
    /// m_find_travel_tos by name and type, and next_need_silver and next_need_food match
    /// m_find_need_money_change_toc.
    /// </summary>
    public class m_find_setting_info_toc: BaseToSC
    {
        public int max_lucky;
        public bool  use_silver;
        public bool  use_food;
        public int next_need_silver;
        public int next_need_food;
        public override int __ID()
        {
            return 1002;
        }
    }
    public class m_find_setting_info_tos: BaseToSC
    {
        public override int __ID()
        {
            return 1002;
        }
    }
    /// <summary>
    /// result is an array of p_find_travel_result, and auto_find repeats the flag of the same name
    /// in m_find_travel_tos.
    /// </summary>
    public class m_find_travel_toc: BaseToSC
    {
        public p_msg reason;
        public bool  auto_find;
        public p_find_travel_result[] result;
        public bool  succ = true; 
        public override int __ID()
        {
            return 1003;
        }
    }
    /// <summary>
    /// Carries three settings plus an auto_find flag under ID 1003.
    /// </summary>
    public class m_find_travel_tos: BaseToSC
    {
        public int max_lucky;
        public bool  use_silver;
        public bool  use_food;
        public bool  auto_find;
        public override int __ID()
        {
            return 1003;
        }
    }
    /// <summary>
    /// Returns the same four string fields that m_guild_alter_tos sends, each defaulting to
    /// String.Empty.
    /// </summary>
    public class m_guild_alter_toc: BaseToSC
    {
        public p_msg reason;
        public bool  succ = true; 
        public string wx= String.Empty;
        public string qq= String.Empty;
        public string announce_inner= String.Empty;
        public string announce_outer= String.Empty;
        public override int __ID()
        {
            return 1804;
        }
    }
    /// <summary>
    /// Every string is initialised to String.Empty, so a field left unset holds an empty string
    /// rather than null.
    /// </summary>
    public class m_guild_alter_tos: BaseToSC
    {
        public string wx= String.Empty;
        public string qq= String.Empty;
        public string announce_inner= String.Empty;
        public string announce_outer= String.Empty;
        public override int __ID()
        {
            return 1804;
        }
    }
    /// <summary>
    /// Returns the auto_switch flag with reason and succ under ID 1812, the same ID as its _tos
    /// partner.
    /// </summary>
    public class m_guild_auto_switch_toc: BaseToSC
    {
        public p_msg reason;
        public bool  auto_switch;
        public bool  succ = true; 
        public override int __ID()
        {
            return 1812;
        }
    }
    public class m_guild_auto_switch_tos: BaseToSC
    {
        public bool  auto_switch;
        public override int __ID()
        {
            return 1812;
        }
    }
    /// <summary>
    /// reduce_hp is a long, while remain_hp_percent, contribute, servant_id and servant_state are
    /// ints. boss_id and servant_id repeat the fields of m_guild_boss_attack_tos.
    /// </summary>
    public class m_guild_boss_attack_toc: BaseToSC
    {
        public p_msg reason;
        public int boss_id;
        public long reduce_hp;
        public int remain_hp_percent;
        public int contribute;
        public int servant_id;
        public int servant_state;
        public bool  succ = true; 
        public override int __ID()
        {
            return 1818;
        }
    }
    public class m_guild_boss_attack_tos: BaseToSC
    {
        public int boss_id;
        public int servant_id;
        public override int __ID()
        {
            return 1818;
        }
    }
    /// <summary>
    /// Returns all bosses as a p_guild_boss array. The matching _tos has no fields.
    /// </summary>
    public class m_guild_boss_info_toc: BaseToSC
    {
        public p_guild_boss[] boss_list;
        public override int __ID()
        {
            return 1816;
        }
    }
    public class m_guild_boss_info_tos: BaseToSC
    {
        public override int __ID()
        {
            return 1816;
        }
    }
    /// <summary>
    /// Pairs a p_guild_boss_fight_log array with a killer string that defaults to String.Empty.
    /// </summary>
    public class m_guild_boss_log_toc: BaseToSC
    {
        public int boss_id;
        public p_guild_boss_fight_log[] fight_log;
        public string killer= String.Empty;
        public override int __ID()
        {
            return 1820;
        }
    }
    public class m_guild_boss_log_tos: BaseToSC
    {
        /// <summary>
        /// Requests the log of a single boss through boss_id.
        /// </summary>
        public int boss_id;
        public override int __ID()
        {
            return 1820;
        }
    }
    /// <summary>
    /// No _tos class returns 1821. It holds one p_guild_boss_fight_log, whereas
    /// m_guild_boss_log_toc (1820) holds an array of them.
    /// </summary>
    public class m_guild_boss_new_log_toc: BaseToSC
    {
        public int boss_id;
        public p_guild_boss_fight_log fight_log;
        public override int __ID()
        {
            return 1821;
        }
    }
    /// <summary>
    /// Returns only boss_id, with no reason or succ field, unlike most replies in this file.
    /// </summary>
    public class m_guild_boss_open_toc: BaseToSC
    {
        public int boss_id;
        public override int __ID()
        {
            return 1817;
        }
    }
    /// <summary>
    /// Sends boss_id together with an int method under ID 1817.
    /// </summary>
    public class m_guild_boss_open_tos: BaseToSC
    {
        public int boss_id;
        public int method;
        public override int __ID()
        {
            return 1817;
        }
    }
    /// <summary>
    /// boss_id and servant_id repeat the two fields of m_guild_boss_servant_revive_tos, followed by
    /// reason and succ.
    /// </summary>
    public class m_guild_boss_servant_revive_toc: BaseToSC
    {
        public p_msg reason;
        public int boss_id;
        public int servant_id;
        public bool  succ = true; 
        public override int __ID()
        {
            return 1819;
        }
    }
    public class m_guild_boss_servant_revive_tos: BaseToSC
    {
        public int boss_id;
        public int servant_id;
        public override int __ID()
        {
            return 1819;
        }
    }
    /// <summary>
    /// Has exactly the fields of m_guild_change_member_job_tos (a long member_id and an int job)
    /// and no reason or succ.
    /// </summary>
    public class m_guild_change_member_job_toc: BaseToSC
    {
        public long member_id;
        public int job;
        public override int __ID()
        {
            return 1808;
        }
    }
    public class m_guild_change_member_job_tos: BaseToSC
    {
        public long member_id;
        public int job;
        public override int __ID()
        {
            return 1808;
        }
    }
    /// <summary>
    /// Returns the method value with reason and succ under ID 1814.
    /// </summary>
    public class m_guild_contribute_toc: BaseToSC
    {
        public p_msg reason;
        public int method;
        public bool  succ = true; 
        public override int __ID()
        {
            return 1814;
        }
    }
    public class m_guild_contribute_tos: BaseToSC
    {
        public int method;
        public override int __ID()
        {
            return 1814;
        }
    }
    /// <summary>
    /// Returns a full p_guild as guild_info alongside reason and succ.
    /// </summary>
    public class m_guild_create_toc: BaseToSC
    {
        public p_msg reason;
        public p_guild guild_info;
        public bool  succ = true; 
        public override int __ID()
        {
            return 1802;
        }
    }
    /// <summary>
    /// Beside the allow_join flag it carries four strings. announce_inner, which m_guild_alter_tos
    /// has, is not among them.
    /// </summary>
    public class m_guild_create_tos: BaseToSC
    {
        public bool  allow_join;
        public string name= String.Empty;
        public string wx= String.Empty;
        public string qq= String.Empty;
        public string announce_outer= String.Empty;
        public override int __ID()
        {
            return 1802;
        }
    }
    /// <summary>
    /// Carries only reason and succ, so the request it answers is not identified in this message.
    /// </summary>
    public class m_guild_handle_request_join_toc: BaseToSC
    {
        public p_msg reason;
        public bool  succ = true; 
        public override int __ID()
        {
            return 1810;
        }
    }
    /// <summary>
    /// request_id is an int here, while guild ids elsewhere in this file are longs.
    /// </summary>
    public class m_guild_handle_request_join_tos: BaseToSC
    {
        public int request_id;
        public bool  is_agree;
        public override int __ID()
        {
            return 1810;
        }
    }
    /// <summary>
    /// Holds both guild_id and a p_guild guild_info, plus an int join_cd.
    /// </summary>
    public class m_guild_info_toc: BaseToSC
    {
        public p_msg reason;
        public long guild_id;
        public p_guild guild_info;
        public int join_cd;
        public bool  succ = true; 
        public override int __ID()
        {
            return 1805;
        }
    }
    /// <summary>
    /// Sends a long guild_id under ID 1805.
    /// </summary>
    public class m_guild_info_tos: BaseToSC
    {
        public long guild_id;
        public override int __ID()
        {
            return 1805;
        }
    }
    /// <summary>
    /// Returns guild_id next to the p_guild_member array, so a reply can be matched to the guild_id
    /// sent in m_guild_member_list_tos.
    /// </summary>
    public class m_guild_member_list_toc: BaseToSC
    {
        public long guild_id;
        public p_guild_member[] member_list;
        public override int __ID()
        {
            return 1806;
        }
    }
    public class m_guild_member_list_tos: BaseToSC
    {
        public long guild_id;
        public override int __ID()
        {
            return 1806;
        }
    }
    /// <summary>
    /// No _tos class returns 1823. It carries one p_guild_msg, while m_guild_system_msg_toc (1822)
    /// carries an array of p_guild_msg.
    /// </summary>
    public class m_guild_new_msg_toc: BaseToSC
    {
        public p_guild_msg msg;
        public override int __ID()
        {
            return 1823;
        }
    }
    /// <summary>
    /// Reply with only reason and succ. The matching _tos has no fields.
    /// </summary>
    public class m_guild_quit_toc: BaseToSC
    {
        public p_msg reason;
        public bool  succ = true; 
        public override int __ID()
        {
            return 1807;
        }
    }
    public class m_guild_quit_tos: BaseToSC
    {
        public override int __ID()
        {
            return 1807;
        }
    }
    /// <summary>
    /// Like m_guild_quit_toc, it has only reason and succ, and its _tos partner is empty.
    /// </summary>
    public class m_guild_random_join_toc: BaseToSC
    {
        public p_msg reason;
        public bool  succ = true; 
        public override int __ID()
        {
            return 1811;
        }
    }
    public class m_guild_random_join_tos: BaseToSC
    {
        public override int __ID()
        {
            return 1811;
        }
    }
    /// <summary>
    /// Returns the name string with reason and succ. The string defaults to String.Empty.
    /// </summary>
    public class m_guild_rename_toc: BaseToSC
    {
        public p_msg reason;
        public bool  succ = true; 
        public string name= String.Empty;
        public override int __ID()
        {
            return 1803;
        }
    }
    public class m_guild_rename_tos: BaseToSC
    {
        public string name= String.Empty;
        public override int __ID()
        {
            return 1803;
        }
    }
    /// <summary>
    /// Carries only reason and succ. The guild asked for travels in m_guild_request_join_tos as a
    /// long guild_id.
    /// </summary>
    public class m_guild_request_join_toc: BaseToSC
    {
        public p_msg reason;
        public bool  succ = true; 
        public override int __ID()
        {
            return 1809;
        }
    }
    public class m_guild_request_join_tos: BaseToSC
    {
        public long guild_id;
        public override int __ID()
        {
            return 1809;
        }
    }
    /// <summary>
    /// Returns a p_guild_request array. m_guild_handle_request_join_tos refers to one entry through
    /// an int request_id.
    /// </summary>
    public class m_guild_request_list_toc: BaseToSC
    {
        public p_guild_request[] request_list;
        public override int __ID()
        {
            return 1813;
        }
    }
    public class m_guild_request_list_tos: BaseToSC
    {
        public override int __ID()
        {
            return 1813;
        }
    }
    /// <summary>
    /// No _tos class returns 1815. It holds one p_guild, the same type m_guild_create_toc and
    /// m_guild_info_toc use.
    /// </summary>
    public class m_guild_success_join_guild_toc: BaseToSC
    {
        public p_guild guild_info;
        public override int __ID()
        {
            return 1815;
        }
    }
    /// <summary>
    /// Array form of the guild message. m_guild_new_msg_toc carries a single one.
    /// </summary>
    public class m_guild_system_msg_toc: BaseToSC
    {
        public p_guild_msg[] msg_list;
        public override int __ID()
        {
            return 1822;
        }
    }
    public class m_guild_system_msg_tos: BaseToSC
    {
        public override int __ID()
        {
            return 1822;
        }
    }
    /// <summary>
    /// Repeats id and cloth_id from m_lover_change_cloth_tos, and adds reason and succ.
    /// </summary>
    public class m_lover_change_cloth_toc: BaseToSC
    {
        public p_msg reason;
        public int id;
        public int cloth_id;
        public bool  succ = true; 
        public override int __ID()
        {
            return 708;
        }
    }
    public class m_lover_change_cloth_tos: BaseToSC
    {
        public int id;
        public int cloth_id;
        public override int __ID()
        {
            return 708;
        }
    }
    /// <summary>
    /// Adds an int pos to the id and cloth_id pair used by m_lover_cloth_active_toc (709), under
    /// its own ID 710.
    /// </summary>
    public class m_lover_cloth_active_part_toc: BaseToSC
    {
        public p_msg reason;
        public int id;
        public int cloth_id;
        public int pos;
        public bool  succ = true; 
        public override int __ID()
        {
            return 710;
        }
    }
    public class m_lover_cloth_active_part_tos: BaseToSC
    {
        public int id;
        public int cloth_id;
        public int pos;
        public override int __ID()
        {
            return 710;
        }
    }
    /// <summary>
    /// Same fields as m_lover_change_cloth_toc but returns ID 709 instead of 708, so only the ID
    /// separates the two replies.
    /// </summary>
    public class m_lover_cloth_active_toc: BaseToSC
    {
        public p_msg reason;
        public int id;
        public int cloth_id;
        public bool  succ = true; 
        public override int __ID()
        {
            return 709;
        }
    }
    public class m_lover_cloth_active_tos: BaseToSC
    {
        public int id;
        public int cloth_id;
        public override int __ID()
        {
            return 709;
        }
    }
    /// <summary>
    /// Repeats id and offer_id from the _tos, and adds reason and succ.
    /// </summary>
    public class m_lover_give_offer_toc: BaseToSC
    {
        public p_msg reason;
        public int id;
        public int offer_id;
        public bool  succ = true; 
        public override int __ID()
        {
            return 711;
        }
    }
    public class m_lover_give_offer_tos: BaseToSC
    {
        public int id;
        public int offer_id;
        public override int __ID()
        {
            return 711;
        }
    }
    /// <summary>
    /// Returns the two ints add_exp and add_closeness and a god_lucky flag. The matching _tos sends
    /// only id.
    /// </summary>
    public class m_lover_make_happy_toc: BaseToSC
    {
        public p_msg reason;
        public int id;
        public int add_exp;
        public int add_closeness;
        public bool  god_lucky;
        public bool  succ = true; 
        public override int __ID()
        {
            return 704;
        }
    }
    public class m_lover_make_happy_tos: BaseToSC
    {
        public int id;
        public override int __ID()
        {
            return 704;
        }
    }
    /// <summary>
    /// Returns the p_lover array as lover_list. m_lover_update_toc (703) uses the same field name
    /// and type.
    /// </summary>
    public class m_lover_query_info_toc: BaseToSC
    {
        public p_lover[] lover_list;
        public override int __ID()
        {
            return 702;
        }
    }
    public class m_lover_query_info_tos: BaseToSC
    {
        public override int __ID()
        {
            return 702;
        }
    }
    /// <summary>
    /// result is an array of p_make_happy_result, and is_auto repeats the flag sent in
    /// m_lover_random_make_happy_tos.
    /// </summary>
    public class m_lover_random_make_happy_toc: BaseToSC
    {
        public p_msg reason;
        public bool  is_auto;
        public p_make_happy_result[] result;
        public bool  succ = true; 
        public override int __ID()
        {
            return 705;
        }
    }
    public class m_lover_random_make_happy_tos: BaseToSC
    {
        public bool  is_auto;
        public override int __ID()
        {
            return 705;
        }
    }
    /// <summary>
    /// Returns charm and add_closeness, not the gift_id or gift_num sent in m_lover_send_gift_tos.
    /// </summary>
    public class m_lover_send_gift_toc: BaseToSC
    {
        public p_msg reason;
        public int id;
        public int charm;
        public int add_closeness;
        public bool  succ = true; 
        public override int __ID()
        {
            return 706;
        }
    }
    public class m_lover_send_gift_tos: BaseToSC
    {
        public int id;
        public int gift_id;
        public int gift_num;
        public override int __ID()
        {
            return 706;
        }
    }
    /// <summary>
    /// No _tos class returns 703. Its single field matches m_lover_query_info_toc in name and type.
    /// </summary>
    public class m_lover_update_toc: BaseToSC
    {
        public p_lover[] lover_list;
        public override int __ID()
        {
            return 703;
        }
    }
    /// <summary>
    /// Returns skill_exp, skill_id and skill_level. The matching _tos sends only id and skill_id.
    /// </summary>
    public class m_lover_upgrade_skill_toc: BaseToSC
    {
        public p_msg reason;
        public int id;
        public int skill_exp;
        public int skill_id;
        public int skill_level;
        public bool  succ = true; 
        public override int __ID()
        {
            return 707;
        }
    }
    public class m_lover_upgrade_skill_tos: BaseToSC
    {
        public int id;
        public int skill_id;
        public override int __ID()
        {
            return 707;
        }
    }
    /// <summary>
    /// Returns mail_id with reason and succ. m_mail_get_attachment_toc and m_mail_read_toc use the
    /// same layout under 2405 and 2403.
    /// </summary>
    public class m_mail_delete_toc: BaseToSC
    {
        public p_msg reason;
        public int mail_id;
        public bool  succ = true; 
        public override int __ID()
        {
            return 2404;
        }
    }
    public class m_mail_delete_tos: BaseToSC
    {
        public int mail_id;
        public override int __ID()
        {
            return 2404;
        }
    }
    public class m_mail_get_attachment_toc: BaseToSC
    {
        public p_msg reason;
        public int mail_id;
        public bool  succ = true; 
        public override int __ID()
        {
            return 2405;
        }
    }
    public class m_mail_get_attachment_tos: BaseToSC
    {
        public int mail_id;
        public override int __ID()
        {
            return 2405;
        }
    }
    /// <summary>
    /// No _tos class returns 2406. It carries one p_mail, while m_mail_query_toc (2402) carries an
    /// array.
    /// </summary>
    public class m_mail_new_toc: BaseToSC
    {
        public p_mail mail;
        public override int __ID()
        {
            return 2406;
        }
    }
    public class m_mail_query_toc: BaseToSC
    {
        public p_mail[] mail_list;
        public override int __ID()
        {
            return 2402;
        }
    }
    public class m_mail_query_tos: BaseToSC
    {
        public override int __ID()
        {
            return 2402;
        }
    }
    /// <summary>
    /// Same fields as m_mail_delete_toc. Only the returned ID (2403 vs 2404) tells them apart.
    /// </summary>
    public class m_mail_read_toc: BaseToSC
    {
        public p_msg reason;
        public int mail_id;
        public bool  succ = true; 
        public override int __ID()
        {
            return 2403;
        }
    }
    public class m_mail_read_tos: BaseToSC
    {
        public int mail_id;
        public override int __ID()
        {
            return 2403;
        }
    }
    /// <summary>
    /// Repeats id and buy_num from m_mall_buy_tos, and adds reason and succ.
    /// </summary>
    public class m_mall_buy_toc: BaseToSC
    {
        public p_msg reason;
        public int id;
        public int buy_num;
        public bool  succ = true; 
        public override int __ID()
        {
            return 1603;
        }
    }
    public class m_mall_buy_tos: BaseToSC
    {
        public int id;
        public int buy_num;
        public override int __ID()
        {
            return 1603;
        }
    }
    /// <summary>
    /// Besides the p_mall_item array it returns mall_type, refresh_time and remain_refresh_times,
    /// all ints.
    /// </summary>
    public class m_mall_info_toc: BaseToSC
    {
        public int mall_type;
        public int refresh_time;
        public int remain_refresh_times;
        public p_mall_item[] items;
        public override int __ID()
        {
            return 1602;
        }
    }
    /// <summary>
    /// Sends mall_type and a force_refresh flag under ID 1602.
    /// </summary>
    public class m_mall_info_tos: BaseToSC
    {
        public int mall_type;
        public bool  force_refresh;
        public override int __ID()
        {
            return 1602;
        }
    }
    /// <summary>
    /// Returns request_id with reason and succ under ID 905.
    /// </summary>
    public class m_marry_cancel_request_toc: BaseToSC
    {
        public p_msg reason;
        public int request_id;
        public bool  succ = true; 
        public override int __ID()
        {
            return 905;
        }
    }
    public class m_marry_cancel_request_tos: BaseToSC
    {
        public int request_id;
        public override int __ID()
        {
            return 905;
        }
    }
    /// <summary>
    /// Returns one p_marry_request with reason and succ.
    /// </summary>
    public class m_marry_new_request_toc: BaseToSC
    {
        public p_msg reason;
        public p_marry_request request;
        public bool  succ = true; 
        public override int __ID()
        {
            return 904;
        }
    }
    /// <summary>
    /// to_id is a string defaulting to String.Empty, while other target ids in this file are longs.
    /// </summary>
    public class m_marry_new_request_tos: BaseToSC
    {
        public int child_id;
        public int user_item;
        public string to_id= String.Empty;
        public override int __ID()
        {
            return 904;
        }
    }
    /// <summary>
    /// The array field is spelled reqest_list, the same as in the other marry classes that carry
    /// it.
    /// </summary>
    public class m_marry_query_match_pool_toc: BaseToSC
    {
        public p_msg reason;
        public int child_id;
        public p_marry_request[] reqest_list;
        public bool  succ = true; 
        public override int __ID()
        {
            return 906;
        }
    }
    /// <summary>
    /// Sends child_id and a force_refresh flag under ID 906.
    /// </summary>
    public class m_marry_query_match_pool_tos: BaseToSC
    {
        public int child_id;
        public bool  force_refresh;
        public override int __ID()
        {
            return 906;
        }
    }
    /// <summary>
    /// No _tos class returns 910. It carries only request_id and child_id.
    /// </summary>
    public class m_marry_request_be_refused_toc: BaseToSC
    {
        public int request_id;
        public int child_id;
        public override int __ID()
        {
            return 910;
        }
    }
    /// <summary>
    /// No _tos class returns 907. Despite its list-like name, reqest_list here holds one
    /// p_marry_request, not an array.
    /// </summary>
    public class m_marry_request_from_others_notice_toc: BaseToSC
    {
        public p_marry_request reqest_list;
        public override int __ID()
        {
            return 907;
        }
    }
    /// <summary>
    /// Array form of reqest_list under ID 903. Its _tos partner has no fields.
    /// </summary>
    public class m_marry_request_from_others_toc: BaseToSC
    {
        public p_marry_request[] reqest_list;
        public override int __ID()
        {
            return 903;
        }
    }
    public class m_marry_request_from_others_tos: BaseToSC
    {
        public override int __ID()
        {
            return 903;
        }
    }
    /// <summary>
    /// Repeats request_id, result and select_child_id from m_marry_request_handle_tos. That class
    /// also sends user_item, which does not come back here.
    /// </summary>
    public class m_marry_request_handle_toc: BaseToSC
    {
        public p_msg reason;
        public int request_id;
        public int result;
        public int select_child_id;
        public bool  succ = true; 
        public override int __ID()
        {
            return 908;
        }
    }
    public class m_marry_request_handle_tos: BaseToSC
    {
        public int request_id;
        public int result;
        public int select_child_id;
        public int user_item;
        public override int __ID()
        {
            return 908;
        }
    }
    /// <summary>
    /// Returns a p_marry_request array under ID 902, and m_marry_self_request_list_tos has no
    /// fields.
    /// </summary>
    public class m_marry_self_request_list_toc: BaseToSC
    {
        public p_marry_request[] reqest_list;
        public override int __ID()
        {
            return 902;
        }
    }
    public class m_marry_self_request_list_tos: BaseToSC
    {
        public override int __ID()
        {
            return 902;
        }
    }
    /// <summary>
    /// Returns child_id with reason and succ. m_marry_success_notice_ack_tos sends only child_id.
    /// </summary>
    public class m_marry_success_notice_ack_toc: BaseToSC
    {
        public p_msg reason;
        public int child_id;
        public bool  succ = true; 
        public override int __ID()
        {
            return 911;
        }
    }
    public class m_marry_success_notice_ack_tos: BaseToSC
    {
        public int child_id;
        public override int __ID()
        {
            return 911;
        }
    }
    /// <summary>
    /// No _tos class returns 909. Fields come in self_ and target_ groups: target_id is a long, the
    /// other numbers are ints, and the three name strings default to String.Empty.
    /// </summary>
    public class m_marry_success_notice_toc: BaseToSC
    {
        public int self_child_id;
        public int self_child_sex;
        public int self_child_exam_score;
        public int self_child_prop;
        public long target_id;
        public int target_child_id;
        public int target_child_sex;
        public int target_child_exam_score;
        public int target_child_prop;
        public string self_child_name= String.Empty;
        public string target_name= String.Empty;
        public string target_child_name= String.Empty;
        public override int __ID()
        {
            return 909;
        }
    }
    /// <summary>
    /// Returns the title with reason and succ under ID 506.
    /// </summary>
    public class m_misc_change_title_toc: BaseToSC
    {
        public p_msg reason;
        public int title;
        public bool  succ = true; 
        public override int __ID()
        {
            return 506;
        }
    }
    public class m_misc_change_title_tos: BaseToSC
    {
        public int title;
        public override int __ID()
        {
            return 506;
        }
    }
    /// <summary>
    /// Returns type, num and a god_lucky flag. The matching _tos sends only type.
    /// </summary>
    public class m_misc_collect_resource_toc: BaseToSC
    {
        public p_msg reason;
        public int type;
        public int num;
        public bool  god_lucky;
        public bool  succ = true; 
        public override int __ID()
        {
            return 502;
        }
    }
    public class m_misc_collect_resource_tos: BaseToSC
    {
        public int type;
        public override int __ID()
        {
            return 502;
        }
    }
    /// <summary>
    /// Returns choice with reason and succ. m_misc_handle_policy_tos sends the same int choice.
    /// </summary>
    public class m_misc_handle_policy_toc: BaseToSC
    {
        public p_msg reason;
        public int choice;
        public bool  succ = true; 
        public override int __ID()
        {
            return 504;
        }
    }
    public class m_misc_handle_policy_tos: BaseToSC
    {
        public int choice;
        public override int __ID()
        {
            return 504;
        }
    }
    /// <summary>
    /// Returns new_level and new_exp, while m_misc_level_up_tos has no fields.
    /// </summary>
    public class m_misc_level_up_toc: BaseToSC
    {
        public p_msg reason;
        public int new_level;
        public int new_exp;
        public bool  succ = true; 
        public override int __ID()
        {
            return 505;
        }
    }
    public class m_misc_level_up_tos: BaseToSC
    {
        public override int __ID()
        {
            return 505;
        }
    }
    /// <summary>
    /// Unlike m_misc_observe_others_toc (509), which holds only reason and succ, this reply under
    /// 510 carries a full profile: fighting, power, intellect, polity and charm are longs, vip,
    /// exp, closeness and stage_id are ints, and title_list is an int array.
    /// </summary>
    public class m_misc_observe_others2_toc: BaseToSC
    {
        public p_msg reason;
        public p_role_simple role_info;
        public int vip;
        public long fighting;
        public long power;
        public long intellect;
        public long polity;
        public long charm;
        public int exp;
        public int closeness;
        public int stage_id;
        public int[] title_list;
        public bool  succ = true; 
        public override int __ID()
        {
            return 510;
        }
    }
    /// <summary>
    /// Same single long target_id as m_misc_observe_others_tos. Only the ID (510 vs 509) differs.
    /// </summary>
    public class m_misc_observe_others2_tos: BaseToSC
    {
        public long target_id;
        public override int __ID()
        {
            return 510;
        }
    }
    public class m_misc_observe_others_toc: BaseToSC
    {
        public p_msg reason;
        public bool  succ = true; 
        public override int __ID()
        {
            return 509;
        }
    }
    public class m_misc_observe_others_tos: BaseToSC
    {
        public long target_id;
        public override int __ID()
        {
            return 509;
        }
    }
    /// <summary>
    /// Holds two rewards in fixed field pairs (reward_id1/reward_num1 and reward_id2/reward_num2)
    /// rather than an array.
    /// </summary>
    public class m_misc_query_policy_toc: BaseToSC
    {
        public int event_id;
        public int reward_id1;
        public int reward_num1;
        public int reward_id2;
        public int reward_num2;
        public override int __ID()
        {
            return 503;
        }
    }
    public class m_misc_query_policy_tos: BaseToSC
    {
        public override int __ID()
        {
            return 503;
        }
    }
    /// <summary>
    /// Returns an int day and a signed flag. The matching _tos has no fields.
    /// </summary>
    public class m_misc_sign_info_toc: BaseToSC
    {
        public int day;
        public bool  signed;
        public override int __ID()
        {
            return 507;
        }
    }
    public class m_misc_sign_info_tos: BaseToSC
    {
        public override int __ID()
        {
            return 507;
        }
    }
    /// <summary>
    /// Carries only reason and succ, and m_misc_sign_tos is empty.
    /// </summary>
    public class m_misc_sign_toc: BaseToSC
    {
        public p_msg reason;
        public bool  succ = true; 
        public override int __ID()
        {
            return 508;
        }
    }
    public class m_misc_sign_tos: BaseToSC
    {
        public override int __ID()
        {
            return 508;
        }
    }
    /// <summary>
    /// Returns two flags, is_visit and is_rewarded, next to the p_emperor array.
    /// </summary>
    public class m_palace_emperor_list_toc: BaseToSC
    {
        public bool  is_visit;
        public bool  is_rewarded;
        public p_emperor[] emperor_list;
        public override int __ID()
        {
            return 2003;
        }
    }
    public class m_palace_emperor_list_tos: BaseToSC
    {
        public override int __ID()
        {
            return 2003;
        }
    }
    /// <summary>
    /// Repeats title_id and the speak string from the _tos. The string defaults to String.Empty.
    /// </summary>
    public class m_palace_emperor_speak_toc: BaseToSC
    {
        public p_msg reason;
        public int title_id;
        public bool  succ = true; 
        public string speak= String.Empty;
        public override int __ID()
        {
            return 2005;
        }
    }
    public class m_palace_emperor_speak_tos: BaseToSC
    {
        public int title_id;
        public string speak= String.Empty;
        public override int __ID()
        {
            return 2005;
        }
    }
    /// <summary>
    /// Uses the same p_emperor array field name as m_palace_emperor_list_toc but returns ID 2004
    /// instead of 2003.
    /// </summary>
    public class m_palace_history_emperor_list_toc: BaseToSC
    {
        public p_emperor[] emperor_list;
        public override int __ID()
        {
            return 2004;
        }
    }
    public class m_palace_history_emperor_list_tos: BaseToSC
    {
        public override int __ID()
        {
            return 2004;
        }
    }
    /// <summary>
    /// Carries only reason and succ, the same layout m_palace_visit_toc uses under 2002.
    /// </summary>
    public class m_palace_take_reward_toc: BaseToSC
    {
        public p_msg reason;
        public bool  succ = true; 
        public override int __ID()
        {
            return 2006;
        }
    }
    public class m_palace_take_reward_tos: BaseToSC
    {
        public override int __ID()
        {
            return 2006;
        }
    }
    public class m_palace_visit_toc: BaseToSC
    {
        public p_msg reason;
        public bool  succ = true; 
        public override int __ID()
        {
            return 2002;
        }
    }
    public class m_palace_visit_tos: BaseToSC
    {
        public override int __ID()
        {
            return 2002;
        }
    }
    /// <summary>
    /// drop_list is a p_kvi array next to the int id and hp fields.
    /// </summary>
    public class m_prison_hit_toc: BaseToSC
    {
        public p_msg reason;
        public int id;
        public int hp;
        public p_kvi[] drop_list;
        public bool  succ = true; 
        public override int __ID()
        {
            return 1504;
        }
    }
    /// <summary>
    /// Sends the target id and an is_auto flag under ID 1504.
    /// </summary>
    public class m_prison_hit_tos: BaseToSC
    {
        public int id;
        public bool  is_auto;
        public override int __ID()
        {
            return 1504;
        }
    }
}
