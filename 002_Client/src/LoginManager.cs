/*
 * A lazily created singleton that forwards connect, disconnect and relogin calls to LoginControl,
 * and builds and sends the login request. LoginServer fills the device details from MachineInfo
 * and takes the account fields from either the caller's arguments or the SDK session, depending on
 * SDK.loginPlatform. It then adds the checksum returned by a Lua script and sends the message
 * through NetAppLayer.
 */
using GameBase.UtilsExt;
using Client;

public class LoginManager
{
    /// <summary>
    /// Set by LoginControl's state setter to true while its connection state is Listening.
    /// </summary>
    public bool isConnectSuccess = false;

    private static LoginManager instance;

    public static LoginManager Instance
    {
        get
        {
            if (instance == null)
                instance = new LoginManager();
            return instance;
        }
    }

    #region RPC

    public void EnterGame()
    {
        LoginControl.Instance.EnterGame();
    }

    public void Disconnect()
    {
        LoginControl.Instance.Disconnect();
    }

    public void ReturnLogin()
    {
        LoginControl.Instance.ResetLogin();
    }

    public void LoginServer(string account, int serverId)
    {
        m_client_login_tos msg = new m_client_login_tos();

        p_machine_info machineInfo = new p_machine_info();
        machineInfo.source = MachineInfo.Source;
        machineInfo.affiliate = MachineInfo.Affiliate;
        machineInfo.creative = MachineInfo.Creative;
        machineInfo.phone_type = MachineInfo.PhoneType;
        machineInfo.phone_version = MachineInfo.PhoneVersion;
        machineInfo.ratio = MachineInfo.Ratio;
        machineInfo.service = MachineInfo.Service;
        machineInfo.udid = MachineInfo.Udid;
        machineInfo.mac_addr = MachineInfo.MacAddr;
        machineInfo.client_version = MachineInfo.ClientVersion;
        machineInfo.sdk_version = MachineInfo.SdkVersion;
        machineInfo.cpu = MachineInfo.Cpu;
        machineInfo.total_mem = MachineInfo.TotalMem;
        machineInfo.free_mem = MachineInfo.FreeMem;
        machineInfo.mem_enough = MachineInfo.MemEnough;
        machineInfo.storage_total = MachineInfo.StorageTotal;
        machineInfo.storage_total_free = MachineInfo.StorageTotalFree;
        machineInfo.sd_storage_total = MachineInfo.SdStorageTotal;
        machineInfo.sd_storage_total_free = MachineInfo.SdStorageTotalFree;
        machineInfo.base_band = MachineInfo.BaseBand;
        machineInfo.push_device_token = NativeFunctionTool.Instance.GetPushDeviceToken();
        machineInfo.graphics_device_name = MachineInfo.GraphicsDeviceName;

        // Without the platform SDK, the given account is used with a device key as token, release
        // false and empty channel fields. With it, the account argument is ignored and the SDK's
        // uid, access token, channel data and GameDefine.ServerListParam are sent instead.
        // server_id, agent_id and machine_info are the same in both branches.
        if (!SDK.loginPlatform)
        {
            msg.account = account;
            msg.server_id = serverId;
            msg.agent_id = SDK.Instance.agentId;
            msg.is_release = false;
            msg.token = Util.GetDeviceOnlyKey();
            msg.channel = string.Empty;
            msg.channel_uid = string.Empty;
            msg.product_id = string.Empty;
            msg.machine_info = machineInfo;
        }
        else
        {
            msg.account = SDK.Instance.uid;
            msg.server_id = serverId;
            msg.agent_id = SDK.Instance.agentId;
            msg.is_release = true;
            msg.token = SDK.Instance.accessToken;
            msg.channel = SDK.Instance.channel;
            msg.channel_uid = SDK.Instance.channelUid;
            msg.product_id = GameDefine.ServerListParam;
            msg.machine_info = machineInfo;
        }
        // The file is cached before the script runs; the script's first return value is cast to
        // string and sent as proto_md5, and a result of another type makes the cast throw.
        LuaScrManager.Instance.CacheFile("proto_md5.lua");
        msg.proto_md5 = (string)LuaScrManager.Instance.GetMainState().DoFile("network/protobuffer/proto_md5")[0];//IMPORTANT, Can not change 'network/protobuffer/proto_md5' to 'proto_md5'

        NetAppLayer.Instance.SendTos(msg);
    }
    #endregion
}
