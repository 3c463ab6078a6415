/*
 * Shared constants: the main camera's name and relative resource paths for UI prefabs, icons,
 * emoji and frames.
 */
using UnityEngine;


/// <summary>
/// 游戏常量类
/// </summary>
public static class GameConst
{
    //主摄像机
    public const string MainCamera = "MainCamera";

    public const string ResPerfabsPath = "Prefab/UI/ModulePanel/";
    public const string ResIconPath = "UI/Sprites/Icon";
    public const string ResEmojiPath = "UI/Sprites/Emoji";
    public const string ResFramePath = "UI/Sprites/Frame";
}
