using UnityEngine;

namespace GameBase.UtilsExt
{
    public static class Util
    {
        /// <summary>Logs each message that Client.CProto encodes or decodes; DriveWithLua sets it with the game's log switch.</summary>
        public static bool EnableProto;

        /// <summary>A key of this device alone: the login's token when there is no platform sign-in.</summary>
        public static string GetDeviceOnlyKey()
        {
            return SystemInfo.deviceUniqueIdentifier;
        }
    }
}
