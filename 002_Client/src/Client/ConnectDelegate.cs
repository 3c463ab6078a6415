/*
 * Callback delegate for connecting, and the result codes it receives.
 */
namespace Client
{
    public delegate void ConnectDelegate( ConnectResultEnum result );

    public enum ConnectResultEnum
    {
        Succ,
        FailCanReconnect,
        FailCanNotReconnect,
        FailConnectSocket
    }
}
