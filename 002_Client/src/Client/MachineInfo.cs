using UnityEngine;

namespace Client
{
    /// <summary>
    /// The device's description that the login sends (p_machine_info), read from the phone's native side through
    /// NativeFunctionTool and from the engine's SystemInfo and Screen.
    /// </summary>
    public static class MachineInfo
    {
        static NativeFunctionTool Native { get { return NativeFunctionTool.Instance; } }

        /// <summary>渠道编号: the agent the app was published through, which SDKHandler sets when it is created.</summary>
        public static int Source { get { _ = SDKHandler.Instance; return SDK.Instance.agentId; } }
        /// <summary>游戏平台编号: none without a platform.</summary>
        public static int Affiliate { get { return 0; } }
        public static string Creative { get { return string.Empty; } }
        /// <summary>The client is built for Android.</summary>
        public static string PhoneType { get { return "ANDROID"; } }
        public static string PhoneVersion { get { return SystemInfo.operatingSystem; } }
        public static string Ratio { get { return Screen.width + "x" + Screen.height; } }
        public static string Service { get { return Native.GetCarrierName(); } }
        public static string Udid { get { return Native.GetUdid(); } }
        public static string MacAddr { get { return Native.GetMacAddress(); } }
        public static string ClientVersion { get { return System.Convert.ToString(VersionManager.curVersion); } }
        public static string SdkVersion { get { return SDKHandler.Instance.GetSdkVersion(); } }
        public static string Cpu { get { return SystemInfo.processorType; } }
        public static string TotalMem { get { return SystemInfo.systemMemorySize.ToString(); } }
        public static string FreeMem { get { return Native.GetSystemAvaialbeMemorySize(); } }
        /// <summary>1 enough memory, 2 not enough (IsLowMemory gives 0 for low memory).</summary>
        public static int MemEnough { get { return Native.IsLowMemory() == 0 ? 2 : 1; } }
        public static string StorageTotal { get { return Native.GetRomTotalSize(); } }
        public static string StorageTotalFree { get { return Native.GetRomAvailableSize(); } }
        public static string SdStorageTotal { get { return Native.GetSDTotalSize(); } }
        public static string SdStorageTotalFree { get { return Native.GetSDAvailableSize(); } }
        public static string BaseBand { get { return Native.GetBasebandVersion(); } }
        public static string GraphicsDeviceName { get { return SystemInfo.graphicsDeviceName; } }
    }
}
