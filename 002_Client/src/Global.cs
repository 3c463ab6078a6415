/*
 * Holds the logged-in role's basic data and a server clock in a lazily created singleton.
 * ResetData clears the role fields. ServerNowTime derives server time from the time since startup.
 */
using UnityEngine;
using GameBase.LogExt;
/// 类    名：Global
/// 描    述：游戏中的主要数据,每次数据结构变动或者添加此类也需要一起更改
///           最好在这个类扩增修改为Lua层表现定义好的数据结构，按Lua层数据结构逐步合
///           在现在这个类型当前，主要以简单的某数据为基础进行逐步。

public class Global
{
    ///////////////////////////////核心单例///////////////////////////////
    protected static Global instance = null;

    public static Global Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new Global();
            }
            return instance;
        }
    }

    public long roleId = 0;
    public int sexType;
    public int headIcon;
    public int level;
    public int vip;
    public int fp;
    public string roleName;
    private int _playerStartTime;
    public int ServerLoginTime;
    public int ServerNowTime
    {
        get
        {
            // Both parts are whole seconds. Setting 1000 at 5.7 seconds since startup stores 995
            // after truncation, and reading at 12.3 seconds gives 995 + 12 = 1007.
            return _playerStartTime + (int)Time.realtimeSinceStartup;
        }
        set
        {
            Log.Debug(TimeUtil.ConvertIntDateTime(value).ToString());
            _playerStartTime = value - (int)Time.realtimeSinceStartup;
        }
    }

    public void ResetData()
    {
        // ServerLoginTime, the server clock and openVip are not cleared here.
        roleId = 0;
        sexType = 0;
        headIcon = 0;
        level = 0;
        vip = 0;
        fp = 0;
        roleName = string.Empty;
    }

    public bool openVip = true;

    public int Platform
    {
        get
        {
            return 1;
        }
    }
}
