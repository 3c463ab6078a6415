/**
 * 接收客户端执行指令
 * cmd格式说明:
 * item命令 item,100001,100000  添加物品
 * task命令 task, {0}, {1}       指派任务
 * cc命令 cc, {0}, {1}, {2}      修改宠物属性
 * hc命令 hc, {0}, {1}, {2}      修改坐骑属性
 * ac命令 ac, {0}, {1}, {2}      修改成就进度
 * coin命令 coin, 0/1, {0}       修改金钱
 * 
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;
using LuaInterface;


/// <summary>
/// Debug console driven from the Inspector: setting RunNow makes the next Update run each line of
/// Cmd once, as a Lua call, as a client action from CmdActions, or by sending the line to the
/// server as a m_client_exe_cmd_tos message.
/// </summary>
public class TestClientExeCmd : MonoBehaviour
{
    /// <summary>
    /// Start clears this, so a value saved in the scene does not fire at load; Update clears it
    /// again after running.
    /// </summary>
    public bool RunNow;
    /// <summary>
    /// May hold several commands separated by newlines; each line is a command name followed by
    /// comma separated arguments.
    /// </summary>
    public string Cmd = string.Empty;
    public string Param1 = string.Empty;
    public string Param2 = string.Empty;
    public string Param3 = string.Empty;

    /// <summary>
    /// Snapshot of the four Inspector fields, taken by AutoConverParam and written back by
    /// RevertConvertedParam.
    /// </summary>
    private string lastCmd;
    private string lastParam1;
    private string lastParam2;
    private string lastParam3;

    /// <summary>
    /// Maps command names to handlers; handlers take no arguments and read the current line from
    /// Cmd themselves.
    /// </summary>
    private Dictionary<string, UnityAction> CmdActions;

    void Start()
    {
        RunNow = false;
        InitCmdActions();
    }

    private void AutoConverParam(int cmdCount)
    {
        // Conversion and its revert apply only when Cmd is a single line; with several lines the
        // fields are left as they are.
        if (cmdCount > 1)
        {
            return;
        }

        lastCmd = Cmd;
        lastParam1 = Param1;
        lastParam2 = Param2;
        lastParam3 = Param3;
        
        // Example with empty Param fields: "cit,a,b" sets Cmd to "cit", Param1 to "a" and Param2
        // to "b". A later Param is filled only when every earlier one was empty, since each check
        // sits inside the previous one.
        string[] cmdList = Cmd.Split(',');
        if (cmdList.Length > 1)
        {
            Cmd = cmdList[0];
            if (string.IsNullOrEmpty(Param1) && cmdList.Length > 1)
            {
                Param1 = cmdList[1];
                if (string.IsNullOrEmpty(Param2) && cmdList.Length > 2)
                {
                    Param2 = cmdList[2];
                    if (string.IsNullOrEmpty(Param3) && cmdList.Length > 3)
                    {
                        Param3 = cmdList[3];
                    }
                }
            }
        }
    }

    private void RevertConvertedParam(int cmdCount)
    {
        if (cmdCount > 1)
        {
            return;
        }
        
        // Restores the snapshot, including the full Cmd text that the loop in Update overwrites
        // with each line.
        Cmd = lastCmd;
        Param1 = lastParam1;
        Param2 = lastParam2;
        Param3 = lastParam3;
    }

    void Update()
    {
        string[] cmdList = Cmd.Split('\n');
        if (RunNow)
        {
            // Called before the loop so the snapshot holds the original single-line text and Param
            // values.
            AutoConverParam(cmdList.Length);

            foreach (string curCmd in cmdList)
            {
                // Cmd is overwritten with the current line because CheckClientAction and every
                // handler read the command from this field. After a multi-line run nothing
                // restores it, so Cmd keeps only the last line.
                Cmd = curCmd;

                // Only exact matches: "update_lua" and "GuideContentBox" run Lua code; anything
                // else goes to the client table and then to the server.
                switch (Cmd)
                {
                    case "update_lua":
                        LuaScrManager.Instance.DoString("DoLuaTest()");
                        break;
                    case "GuideContentBox":
                        LuaScrManager.Instance.DoString("ShowGuideContentBox()");
                        break;

                    default:
                        // For a single line this puts back the full original text, so handlers see
                        // the arguments still attached to the name.
                        RevertConvertedParam(cmdList.Length);

                        // Unmatched lines are sent to the server whole, arguments included.
                        if (!CheckClientAction())
                        {
                            // 后台功能指令, 请求服务器GM
                            Client.m_client_exe_cmd_tos t = new Client.m_client_exe_cmd_tos();
                            t.cmd = Cmd;
                            NetAppLayer.Instance.SendTos(t);
                        }
                        break;
                }

                RevertConvertedParam(cmdList.Length);
                // Clearing this inside the loop does not stop it; every line still runs in this
                // frame.
                RunNow = false;
            }
        }
    }



    #region 客户端命令相关
    /*
     * 添加客户端执行命令必须先到InitCmdActions方法中添加命令执行方法
     * 已实现方法请参照已实现方法编写
     * 
     */

    /// <summary>
    /// 初始化命令方法
    /// </summary>
    private void InitCmdActions()
    {
        // Keys must not contain a comma, since CheckClientAction matches a key against the text
        // before the first comma.
        CmdActions = new Dictionary<string, UnityAction>()
        {
            {"cit", ChatInputTextAction}, // 聊天框设置文字
            {"showwd", ShowWindowAction}, // 显示窗口
            {"lxlog", LxLogAction}, // 打log
            {"lxlogopen", LxLogOpenAction}, // 打log开关
            {"additems", AddItemsAction}, // 添加一些物品
            {"addchatmsg", AddChatMsgAction}, // 添加聊天记录
            {"clearchatmsg", ClearChatMsgAction}, // 清除聊天记录
            {"autotask", AutoTaskAction}, // 主线任务自动
            {"autoslt", AutoShiLianTowerAction}, // 试炼之塔自动
            {"puremode", PureModeAction}, // 进入纯净模式
            {"slt", ShiLianTowerAction}, // 设置试炼之塔进度
            {"testlog", TestLogAction},
            {"deletemail", DeleteMail},
            {"pd", PingDingAction},
            {"HorseLevel", HorseLevelAction}
        };
    }

    /// <summary>
    /// 检查命令是否客户端命令
    /// </summary>
    private bool CheckClientAction()
    {
        // A key matches when Cmd starts with it and the next character is a comma or the end:
        // "showwd,12" matches "showwd", but "lxlogopen,x,1" does not match "lxlog" because 'o'
        // follows. As no key has a comma, at most one key can match, so dictionary order does not
        // matter. The comparison is case-sensitive.
        foreach (KeyValuePair<string, UnityAction> item in CmdActions)
        {
            if (item.Key.Length > Cmd.Length)
            {
                continue;
            }
            if (string.Compare(item.Key, Cmd.Substring(0, item.Key.Length)) != 0)
            {
                continue;
            }
            if (item.Key.Length == Cmd.Length || Cmd[item.Key.Length] == ',')
            {

                item.Value.Invoke();
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 指引相关
    /// </summary>
    private void GuideAction()
    {
    }

    /// <summary>
    /// 聊天框添加文字
    /// </summary>
    private void ChatInputTextAction()
    {
        // Needs exactly two arguments, as in "cit,x,y"; any other count does nothing.
        string[] ss = Cmd.Split(',');
        if (ss.Length == 3)
        {
            Chat.ChatInputText cit = new Chat.ChatInputText(ss[1], ss[2]);
            cit.FindChange();
        }
    }

    /// <summary>
    /// 显示窗口
    /// </summary>
    private void ShowWindowAction()
    {
        string[] ss = Cmd.Split(',');
        int windowId = 0;
        // Needs exactly one integer argument, as in "showwd,12"; otherwise nothing is dispatched.
        if (ss.Length == 2 && int.TryParse(ss[1], out windowId))
        {
            GameEvent.CSharpDispatcher.DispatchToLua(CSharpEvent.C2L_WINDOW_EVENT_SHOW_WINDOW, windowId, null, null);
        }
    }

    /// <summary>
    /// 记录服务端日志
    /// </summary>
    private void LxLogAction()
    {
        GameEvent.CSharpDispatcher.DispatchToLua(CSharpEvent.C2L_SAVE_LOG, null, null, null);
    }

    /// <summary>
    /// 记录服务端日志开关
    /// </summary>
    private void LxLogOpenAction()
    {
        string[] ss = Cmd.Split(',');
        int isOpen = 0;
        // The third part must parse as an integer, but the whole text after the first comma is
        // dispatched: "lxlogopen,host,1" sends "host,1".
        if (ss.Length == 3 && int.TryParse(ss[2], out isOpen))
        {
            string ip = Cmd.Substring(Cmd.IndexOf(",")+1);
            GameEvent.CSharpDispatcher.DispatchToLua(CSharpEvent.C2L_LX_LOG, ip, null, null);
        }
    }

    /// <summary>
    /// 增加一些物品
    /// </summary>
    private void AddItemsAction()
    {
        List<int> itemConfs = new List<int>() {
            3,1000000,
            4,1000000,
            5,1000000,
            6,1000000,
            8,1000000,
            15,1000000,
            52,1000000,
            53,1000000,
            54,1000000,
            55,1000000,

            110,990,
            111,99,
            112,99,
            113,99,
            141,99,
            142,99,

            90326,100,
            100000,1,
            102231,1,
            102232,1,
            102233,1,
            90226,2
        };
        string itemFormat = "item,{0},{1}";
        // The list holds id and count pairs, so i steps by two and each pair becomes one
        // "item,id,count" command sent to the server, 22 messages in all.
        for (int i = 0; i < itemConfs.Count; i += 2)
        {
            Client.m_client_exe_cmd_tos t = new Client.m_client_exe_cmd_tos();
            t.cmd = string.Format(itemFormat, itemConfs[i], itemConfs[i+1]);
            NetAppLayer.Instance.SendTos(t);
        }
    }

    /// <summary>
    /// 添加聊天记录
    /// </summary>
    private void AddChatMsgAction()
    {
        LuaState lua = LuaScrManager.GetInstance().GetMainState();
        if (lua != null)
        {
            System.GC.Collect();
            string scriptBuff = @"
	            LuaGC()
	            return function(param)
	                local params = UtilsForUI.StringSplit2(param, ',')
	                local amount = params.Length >= 2 and tonumber(params[1]) or 1
	                local channel = params.Length >= 3 and tonumber(params[2]) or 1
	                local to = params.Length >= 4 and params[3] or '0'
                    local from = DataCenter.HeroData:GetRoleId()
                    local text = '获得了[goods_type][goods_type][goods_type]'

                    local attachments = {
                        {
                            id=1,
                            atta_type=9,
                            atta_content='109460',
                        },
                        {
                            id=2,
                            atta_type=9,
                            atta_content='108311',
                        },
                        {
                            id=3,
                            atta_type=9,
                            atta_content='107211',
                        },
                    }
                    
                    local timer = vp_TimerForLua()
                    local i = 1
                    local function onTick()
                        content = string.format('%s(%s)', text, i)
                        DataCenter.ChatData:SendMessage(channel, content, 1, from, to, '聊天测试', attachments)
                        if i == amount then
                            timer:StopTimer()
                            timer = nil                 
                        end
                        i = i + 1
                    end
                    timer:BeginTimer(0, 2, onTick, nil)
                end";
            // The chunk is compiled on every call; its first return value is the function, which
            // is then called with the whole command line and splits it on commas itself.
            LuaFunction func = (LuaFunction)lua.DoString(scriptBuff, "LuaState.DoString")[0];
            func.Call(Cmd);
        }
    }

    private void AutoShiLianTowerAction()
    {
    }

    private void DeleteMail()
    {
        string[] ss = Cmd.Split(',');
        int mailId = 1;
        // Needs exactly one integer argument; the parsed id is passed to the Lua function.
        if (ss.Length == 2 && int.TryParse(ss[1], out mailId))
        {
            LuaState lua = LuaScrManager.GetInstance().GetMainState();
            if (lua != null)
            {
                System.GC.Collect();
                string scriptBuff = @"
	            LuaGC()
	            return function(mail_id)	                
                    DataCenter.MailData:ReqDeleteMail(mail_id)
                end";                
                LuaFunction func = (LuaFunction)lua.DoString(scriptBuff, "LuaState.DoString")[0];
                func.Call(mailId);
            }
        }
    }

    /// <summary>
    /// 清除聊天记录
    /// </summary>
    private void ClearChatMsgAction()
    {
        string[] ss = Cmd.Split(',');
        int num = 1;
        // No argument clears with 1, one integer argument clears with that number, and anything
        // else does nothing.
        if (ss.Length == 1)
        {
            GameEvent.CSharpDispatcher.DispatchToLua(CSharpEvent.C2L_TEST_CHAT_CLEAR_MSG, 1, null, null);
        }
        else if (ss.Length == 2 && int.TryParse(ss[1], out num))
        {
            GameEvent.CSharpDispatcher.DispatchToLua(CSharpEvent.C2L_TEST_CHAT_CLEAR_MSG, num, null, null);
        }
    }

    /// <summary>
    /// 主线任务自动跑剧情
    /// </summary>
    private void AutoTaskAction()
    {
    }

    /// <summary>
    ///  进入纯净模式
    /// </summary>
    private void PureModeAction()
    {
    }

    /// <summary>
    /// 调整试炼之塔
    /// </summary>
    private void ShiLianTowerAction()
    {
        string[] ss = Cmd.Split(',');
        int progress = 0;
        // Needs exactly one integer argument, used as the progress value.
        if (ss.Length == 2 && int.TryParse(ss[1], out progress))
        {
            GameEvent.CSharpDispatcher.DispatchToLua(CSharpEvent.C2L_TEST_SHI_LIAN_TOWER, progress, null, null);
        }
    }

    /// <summary>
    /// npc/客户端模型相关
    /// </summary>
    private void NpcFashion(string name, int npcId, int charId)
    {

    }

    private void TestLogAction()
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        // Writes 65535 five-digit entries, each followed by a comma, 6 characters apiece, so the
        // logged length is 393210.
        for(int i = 0; i < 65535; i++)
        {
            sb.Append(i.ToString("00000")).Append(",");
        }
        string testStr = sb.ToString();
        Debug.Log(testStr);
        Debug.Log(testStr.Length);
    }

    private void PingDingAction()
    {
        LuaState lua = LuaScrManager.GetInstance().GetMainState();
        if (lua != null)
        {
            System.GC.Collect();
            string scriptBuff = @"
	            LuaGC()
	            return function(param)	                
                    GameDispatcher:DispatchEvent(WINDOW_EVENT_SHOW_WINDOW, {ModuleId = ModulePanelID.PINGDINGANBANG_REWARD_PANEL})
                end";
            LuaFunction func = (LuaFunction)lua.DoString(scriptBuff, "LuaState.DoString")[0];
            func.Call(Cmd);
        }
    }

    private void HorseLevelAction()
    {
    }

    #endregion

}
