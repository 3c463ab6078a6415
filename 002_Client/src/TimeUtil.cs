/*
 * Converts between second counts since 1970 and DateTime values in the device's local time zone,
 * and builds schedule checks, next-occurrence times and countdown text on top of them. Many
 * methods start from GetNowTime, which converts the server's current second count from Global, so
 * they follow server time in local wall-clock terms. The text helpers turn second counts into
 * Chinese duration or date labels, and a few read the device clock instead. Time-of-day strings
 * are parsed with Convert.ToDateTime and keep only hours, minutes and seconds on today's server
 * date.
 */
using System;

public class TimeUtil
{

    /// <summary>
    /// 获取当前服务器的时间
    /// </summary>
    /// <returns></returns>
    public static DateTime GetNowTime()
    {
        // The server value is treated as seconds since 1970 and shifted into the device's time
        // zone.
        return ConvertIntDateTime(Global.Instance.ServerNowTime);
    }

    /// <summary>
    /// 获取今天的日期（yyyy-MM-dd 00:00:00）
    /// </summary>
    /// <returns></returns>
    public static DateTime GetNowDate()
    {
        DateTime nowTime = GetNowTime();
        return new DateTime(nowTime.Year, nowTime.Month, nowTime.Day);
    }

    /// <summary>
    /// 获取当前服务器的星期数（0-6，0为星期日）
    /// </summary>
    /// <returns></returns>
    public static int GetNowWeekday()
    {
        return (int)GetNowTime().DayOfWeek;
    }

    /// <summary>
    /// 是否在日期范围内
    /// </summary>
    public static bool IsNowInDateByStrArr(string[] dayStrArr)
    {
        if (dayStrArr == null || dayStrArr.Length < 2)
        {
            // Null or fewer than two strings means there is no date limit, so the check passes.
            return true;
        }
        DateTime nowDate = GetNowDate();
        DateTime beginTime = Convert.ToDateTime(dayStrArr[0]);
        DateTime endTime = Convert.ToDateTime(dayStrArr[1]);
        // Bounds are inclusive and compared with today's midnight: an end string without a time
        // still includes that whole day, while a begin string with a time after midnight excludes
        // its own day.
        return nowDate >= beginTime && nowDate <= endTime;
    }

    /// <summary>
    /// 是否在星期范围内
    /// </summary>
    public static bool IsNowInWeekday(int[] weekdayArr)
    {
        if (weekdayArr == null || weekdayArr.Length == 0)
        {
            return true;
        }
        int nowWeekday = GetNowWeekday();
        for (int i = 0; i < weekdayArr.Length; i++)
        {
            if (nowWeekday == weekdayArr[i])
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 是否在时间范围内
    /// </summary>
    public static bool IsNowInTimeByStrArr(string[] timeStrArr)
    {
        if (timeStrArr == null || timeStrArr.Length < 2)
        {
            return true;
        }
        DateTime nowTime = GetNowTime();
        DateTime beginTime = GetTodayTimeByString(timeStrArr[0]);
        DateTime endTime = GetTodayTimeByString(timeStrArr[1]);
        // Both bounds land on today's date, so a begin later than the end, such as a range past
        // midnight, never matches.
        return nowTime >= beginTime && nowTime <= endTime;
    }

    /// <summary>
    /// 匹配时间段
    /// </summary>
    public static double[] GetNowInTimeByStrArr(double nowTime, string[] timeStrArr)
    {
        DateTime todayTime = ConvertIntDateTime(nowTime);
        // Takes the clock time from nowTime but places it on the server's current date, so it
        // compares against the entries on the same day.
        DateTime nowTimeAccurate = GetTodayTimeByString(string.Format("{0}:{1}:{2}", todayTime.Hour, todayTime.Minute, todayTime.Second));
        for (int i = 0; i < timeStrArr.Length; i++)
        {
            DateTime tempTime = GetTodayTimeByString(timeStrArr[i]);
            // Entries are scanned in order and the first at or after now wins, so they must be
            // ascending. Example: entries 12:00 and 20:00 at 13:30:00 give {1, 23400}.
            if (nowTimeAccurate <= tempTime)
            {
                return new double[] { i, (tempTime - nowTimeAccurate).TotalSeconds };
            }
        }
        // 当前时间段已不存在时间点，返回第二天第一个时间点倒计时
        DateTime firstTimeTomorrow = GetTodayTimeByString(timeStrArr[0]).AddDays(1);
        // With the same entries at 21:00:00 this returns {2, 54000}: Length as the index and the
        // wait until 12:00 tomorrow. An empty array throws on timeStrArr[0].
        return new double[] { timeStrArr.Length, (firstTimeTomorrow - nowTimeAccurate).TotalSeconds };
    }

    /// <summary>
    /// 将字符串格式改为时间格式（返回今天对应的时间）
    /// </summary>
    public static DateTime GetTodayTimeByString(string timeStr)
    {
        DateTime sourceTime = Convert.ToDateTime(timeStr);
        // Any date in the string is discarded; only hours, minutes and seconds are kept.
        return GetTodayTime(sourceTime.Hour, sourceTime.Minute, sourceTime.Second);
    }

    public static int GetCountDownSecond(int opentime, int day)
    {
        // Example: day 3 gives midnight at the start of the third day after the open date; the
        // result turns negative once server time passes it.
        DateTime serverTime = ConvertIntDateTime(opentime);
        DateTime countDownTime = new DateTime(serverTime.Year, serverTime.Month, serverTime.Day, 0, 0, 0);
        DateTime endDayTime = countDownTime.AddDays(day);
        return ConvertDateTimeInt(endDayTime) - Global.Instance.ServerNowTime;
    }

    public static bool IsSameDay(double d1, double d2)
    {
        DateTime day1 = ConvertIntDateTime(d1);
        DateTime day2 = ConvertIntDateTime(d2);

        // Days are compared in the device's local time zone, so two stamps can fall on the same
        // day in one zone and not in another.
        if (day1.Year == day2.Year && day1.DayOfYear == day2.DayOfYear)
            return true;

        return false;
    }

    public static DateTime ConvertIntDateTime(double d)
    {
        // The unspecified-kind 1970 date is treated as UTC by ToLocalTime, so the base is the Unix
        // epoch in local time, such as 08:00 that day at UTC+8.
        return System.TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(d);
    }

    public static int ConvertDateTimeInt(System.DateTime time)
    {
        System.DateTime startTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        return (int)(time - startTime).TotalSeconds;
    }

    public static long GetTimeStamp()
    {
        // Reads the device's UTC clock, not server time; Convert.ToInt64 rounds the seconds to the
        // nearest whole number.
        return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
    }

    /// <summary>
    /// 获取下一个星期几的时间
    /// </summary>
    public static DateTime GetNextWeekdayTime(int weekday, int hour, int minute, int second)
    {
        DateTime nowTime = GetNowTime();
        int nowWeekday = (int)nowTime.DayOfWeek;
        int daySpace = weekday - nowWeekday;
        if (daySpace < 0)
        {
            // Example: now Wednesday (3), target Monday (1): -2 + 7 gives 5 days ahead.
            daySpace += 7;
        }
        else if (daySpace == 0)
        {    // 检查今天
            DateTime checkTime = new DateTime(nowTime.Year, nowTime.Month, nowTime.Day, hour, minute, second);
            // On the target weekday itself the time decides: already past today means next week,
            // otherwise today, including an exact match.
            if (checkTime < nowTime)
            {
                daySpace += 7;
            }
        }
        DateTime date = new DateTime(nowTime.Year, nowTime.Month, nowTime.Day);
        date = date.AddDays(daySpace);
        date = new DateTime(date.Year, date.Month, date.Day, hour, minute, second);
        return date;
    }

    /// <summary>
    /// 获取下一个日期对应的时间
    /// </summary>
    public static DateTime GetNextMonthdayTime(int day, int hour, int minute, int second)
    {
        DateTime nowTime = GetNowTime();
        // day must exist in the current month or the constructor throws; when the next month is
        // shorter, AddMonths moves the day to its last day.
        DateTime todayTime = new DateTime(nowTime.Year, nowTime.Month, day, hour, minute, second);
        DateTime nextTime;
        if (todayTime < nowTime)
        {
            nextTime = todayTime.AddMonths(1);
        }
        else
        {
            nextTime = todayTime;
        }
        return nextTime;
    }

    /// <summary>
    /// 获取下一个时间点
    /// </summary>
    public static DateTime GetNextDayTime(int hour, int minute, int second)
    {
        DateTime nowTime = GetNowTime();
        DateTime todayTime = new DateTime(nowTime.Year, nowTime.Month, nowTime.Day, hour, minute, second);
        DateTime nextTime;
        if (todayTime < nowTime)
        {
            nextTime = todayTime.AddDays(1);
        }
        else
        {
            nextTime = todayTime;
        }
        return nextTime;
    }

    /// <summary>
    /// 获取下一个特定年份时间
    /// </summary>
    public static DateTime GetNextYearTime(int month, int day, int hour, int minute, int second)
    {
        DateTime nowTime = GetNowTime();
        // 29 February throws in a non-leap current year, and AddYears moves it to 28 February when
        // the next year is not a leap year.
        DateTime todayTime = new DateTime(nowTime.Year, month, day, hour, minute, second);
        DateTime nextTime;
        if (todayTime < nowTime)
        {
            nextTime = todayTime.AddYears(1);
        }
        else
        {
            nextTime = todayTime;
        }
        return nextTime;
    }

    /// <summary>
    /// 获取今天指定时间
    /// </summary>
    public static DateTime GetTodayTime(int hour, int minute, int second)
    {
        DateTime nowTime = GetNowTime();
        return new DateTime(nowTime.Year, nowTime.Month, nowTime.Day, hour, minute, second);
    }

    /// <summary>
    /// 获取本月指定时间
    /// </summary>
    public static DateTime GetMonthTime(int day, int hour, int minute, int second)
    {
        DateTime nowTime = GetNowTime();
        return new DateTime(nowTime.Year, nowTime.Month, day, hour, minute, second);
    }

    /// <summary>
    /// 获取本年指定时间
    /// </summary>
    public static DateTime GetYearTime(int month, int day, int hour, int minute, int second)
    {
        DateTime nowTime = GetNowTime();
        return new DateTime(nowTime.Year, month, day, hour, minute, second);
    }

    /// <summary>
    /// 获取本周指定时间
    /// </summary>
    public static DateTime GetWeekTime(int weekDay, int hour, int minute, int second)
    {
        DateTime nowTime = GetNowTime();
        int nowWeekDay = (int)nowTime.DayOfWeek;
        int spaceDay = weekDay - nowWeekDay;
        DateTime time = new DateTime(nowTime.Year, nowTime.Month, nowTime.Day, hour, minute, second);
        // The week runs Sunday to Saturday, so the result can lie in the past: on Wednesday,
        // weekDay 0 gives the Sunday three days earlier.
        return time.AddDays(spaceDay);
    }

    public static int GetDayOfWeek(DateTime date)
    {
        return (int)date.DayOfWeek;
    }

    /// <summary>
    /// 根据指定格式返回剩余时间的当前最大时间格式字符串
    /// </summary>
    public static string GetFormatTimeStr(int time, string strFormat)
    {
        string strSecond = "ss";
        string strMinute = "mm";
        string strHour = "hh";
        string strDay = "dd";
        bool hasSecond = false;
        bool hasMinute = false;
        bool hasHour = false;
        // Each placeholder takes its remainder within the next larger unit only when that unit's
        // placeholder is also present; otherwise it takes the whole total and returns at once,
        // leaving larger placeholders untouched. Example: 3725 with "hh:mm:ss" gives "01:02:05".
        if (strFormat.Contains(strSecond))
        {
            if (strFormat.Contains(strMinute))
            {
                int second = time % 60;
                strFormat = strFormat.Replace(strSecond, second.ToString("D2"));
            }
            else
            {
                return strFormat.Replace(strSecond, time.ToString("D2"));
            }
            hasSecond = true;
        }

        if (strFormat.Contains(strMinute))
        {
            int minute = time / 60;
            if (strFormat.Contains(strHour))
            {
                int hourMinute = minute % 60;
                if (hasSecond)
                {    // 用取整方式
                }
                else
                {
                    // With no smaller unit shown, the value is increased by one, even on an exact
                    // boundary: 3725 with "hh:mm" gives "01:03", and 3600 gives "01:01".
                    hourMinute++;
                }
                strFormat = strFormat.Replace(strMinute, hourMinute.ToString("D2"));
            }
            else
            {
                return strFormat.Replace(strMinute, minute.ToString("D2"));
            }
            hasMinute = true;
        }

        if (strFormat.Contains(strHour))
        {
            int hour = time / 3600;
            if (strFormat.Contains(strDay))
            {
                int dayHour = hour % 24;
                if (hasMinute)
                {    // 用取整方式
                }
                else
                {
                    dayHour++;
                }
                strFormat = strFormat.Replace(strHour, dayHour.ToString("D2"));
            }
            else
            {
                return strFormat.Replace(strHour, hour.ToString("D2"));
            }
            hasHour = true;
        }

        if (strFormat.Contains(strDay))
        {
            int day = time / 86400;
            if (hasHour)
            {    // 用取整方式
            }
            else
            {
                day++;
            }
            // Days are written without zero padding; with dd alone, 86400 gives 2, because the
            // count is also increased when hh is missing.
            strFormat = strFormat.Replace(strDay, day.ToString());
        }

        return strFormat;
    }


    public static string GetFormatWechatDateTimeStr(int time)
    {
        DateTime date = ConvertIntDateTime(time);
        string dateStr = string.Empty;
        // Compares calendar dates against the device clock. Today shows just the time,
        // the previous day adds 昨天, a day since Sunday shows the weekday name, and anything else
        // shows the full date.
        string hourStr = date.ToString("HH:mm");
        // DateTime.Now is the device clock, not server time; a date later than today fails every
        // earlier test and shows the full date.
        if (DateTime.Now.Date == date.Date)
        {
            dateStr = string.Empty;
        }
        else if (DateTime.Now.Date == date.Date.AddDays(1))
        {
            dateStr = "昨天";
        }
        else if (DateTime.Now.Date > date.Date.AddDays(1) && DateTime.Now.Date.AddDays(-(int)DateTime.Now.DayOfWeek) <= date.Date)
        {
            dateStr = date.ToString("dddd", new System.Globalization.CultureInfo("zh-cn"));
        }
        else
        {
            dateStr = date.ToString("yyyy年MM月dd日");
        }
        return dateStr + " " + hourStr;
    }

    public static string GetRemainTimeStr(int time)
    {
        DateTime date = ConvertIntDateTime(time);
        // Remaining time is fourteen days after time, measured against the device clock. Example:
        // time 10 days 3 hours ago gives 3 days 21 hours, shown as 有效期：3天21小时.
        TimeSpan span = date - DateTime.Now + new TimeSpan(14, 0, 0, 0);
        string remainTimeStr = string.Empty;
        if (span.Days > 0)
        {
            remainTimeStr = string.Format("有效期：{0}天{1}小时", span.Days, span.Hours);
        }
        else if (span.Hours > 0)
        {
            remainTimeStr = string.Format("有效期：{0}小时{1}分", span.Hours, span.Minutes);
        }
        else if (span.Minutes > 0)
        {
            remainTimeStr = string.Format("有效期：{0}分{1}秒", span.Minutes, span.Seconds);
        }
        else if (span.Seconds > 0)
        {
            remainTimeStr = string.Format("有效期：{0}秒", span.Seconds);
        }
        else
        {
            remainTimeStr = "邮件已到期，即将被删除";
        }

        return remainTimeStr;
    }

    public static string GetLeftTimeStr(int time)
    {
        // Only the largest unit reached is shown, truncated, with a 365-day year, 30-day month and
        // 7-day week; 90000 gives 1天.
        if (time >= 31536000)
        {
            return time / 24 / 3600 / 365 + "年";
        }
        else if (time >= 2592000)
        {
            return time / 24 / 3600 / 30 + "月";
        }
        else if(time >= 604800)
        {
            return time / 24 / 3600 / 7 + "周";
        }
        else if (time >= 24*3600)
        {
            return time / 24 / 3600 + "天";
        }
        else if (time >= 3600)
        {
            return time / 3600 + "小时";
        }
        else if (time >= 60)
        {
            return time / 60 + "分钟";
        }
        return time + "秒";
    }

    public static string GetLeftTimeStr1(int time)
    {
        System.Text.StringBuilder timeStrSb = new System.Text.StringBuilder();
        // Each unit appears once the total reaches it, and zero parts below it are kept: 90061
        // gives 1天1时1分1秒 and 86400 gives 1天0时0分0秒.
        if (time >= 3600 * 24)
        {
            timeStrSb.AppendFormat("{0}天", time / (3600 * 24));
        }
        if (time >= 3600)
        {
            timeStrSb.AppendFormat("{0}时", (time % (3600 * 24)) / 3600);
        }
        if (time >= 60)
        {
            timeStrSb.AppendFormat("{0}分", (time % 3600) / 60);
        }
        timeStrSb.AppendFormat("{0}秒", time % 60);
        
        return timeStrSb.ToString();
    }

    public static string GetLeftTimeStr2(int time)
    {
        System.Text.StringBuilder timeStrSb = new System.Text.StringBuilder();
        if (time >= 3600 * 24)
        {
            timeStrSb.AppendFormat("{0}天", time / (3600 * 24));
        }
        if (time >= 3600)
        {
            timeStrSb.AppendFormat("{0}时", (time % (3600 * 24)) / 3600);
        }
        if (time >= 60)
        {
            timeStrSb.AppendFormat("{0}分", (time % 3600) / 60);
        }

        // Like GetLeftTimeStr1 without seconds, so totals under 60 return an empty string.
        return timeStrSb.ToString();
    }

    //将时间戳转换为（格式化）日期时间函数  参数timeStamp要转换的时间戳, format要转换的格式 
    public static string TimeStampToDate(double timeStamp, string format = "yyyy.MM.dd HH:mm:ss")
    {   
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)); //当地时区    
        // Appending seven zeros turns seconds into 100-nanosecond ticks, so 60 becomes 600000000
        // ticks, one minute; timeStamp must print as a whole number, since text such as "1.5"
        // followed by the zeros does not parse as a long.
        long lTime = long.Parse(timeStamp + "0000000");    
        TimeSpan toNow = new TimeSpan(lTime);
        startTime = startTime.Add(toNow);
        return startTime.ToString(format);
    }
}
