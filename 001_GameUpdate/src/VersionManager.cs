/*
 * Shared static versions; notices are filtered against curVersion.
 */
using GameBase.JsonExt;
using GameUpdate;
using UnityEngine;

public class VersionManager
{
    public static GameVersion localVersion;
    public static GameVersion remoteVersion;
    public static GameVersion curVersion;
}
