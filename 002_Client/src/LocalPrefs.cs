/// <summary>
/// 本地存储key定义
/// </summary>
public static class LocalPrefs
{
    // 背景音乐设置标签
    public static string MUSIC_BG_SET = "MUSIC_BG_SET";
    // 音效设置标签
    public static string MUSIC_EFFECT_SET = "MUSIC_EFFECT_SET";
    // 音量
    public static string MUSIC_VOLUME = "MUSIC_VOLUME";
    // 最大性能状态
    public static string MAX_PERFORM_SET = "MAX_PERFORM_SET";
    // 最大画质状态
    public static string MAX_QUALITY_SET = "MAX_QUALITY_SET";
    // 其他宠物坐骑显示
    public static string OTHER_HORSE_SET = "OTHER_HORSE_SET";
    // 阴影
    public static string SHADOW_SET = "SHADOW_SET";
    // 人物数量
    public static string PERSON_NUM_SET = "PERSON_NUM_SET";
    // 质量水平
    public static string GRAPHIC_QUALITY_SET = "GRAPHIC_QUALITY_SET";
    // 特效水平
    public static string EFFECT_LEVEL_SET = "EFFECT_LEVEL_SET";
    // 环境水平
    public static string ENVIOR_LEVEL_SET = "ENVIOR_LEVEL_SET";
    // 模型水平
    public static string MODEL_LEVEL_SET = "MODEL_LEVEL_SET";
    /// <summary>
    /// Every key here is a string equal to its field name; the fields are static but neither
    /// readonly nor const, so they can be reassigned at run time, and a reassigned key would
    /// address a different stored entry.
    /// </summary>
    public static string FirstLogin = "FirstLogin";        // 是否第一次登录

    /// <summary>
    /// Stored apart from GRAPHIC_QUALITY_SET and MAX_QUALITY_SET, so these are three distinct
    /// entries.
    /// </summary>
    public static string GameQuality = "GameQuality";       //画质

}
