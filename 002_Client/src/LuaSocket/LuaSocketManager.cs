/*
 * Bridges Lua networking. Send passes Lua-built bytes to NetAppLayer, marked sync unless the
 * 16-bit id at offset 1 is in notSyncPackets. ReceiveForLua raises an event that carries received
 * payloads back to Lua.
 */
namespace LuaSocket
{
    public class LuaSocketManager
    {
        protected static LuaSocketManager instance;

        public static LuaSocketManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LuaSocketManager();
                }

                return instance;
            }
        }

        public void Send(byte[] bytes)
        {
            NetAppLayer.Instance.Send(bytes, null, !NetAppLayer.notSyncPackets.Contains(Client.CProto.DecodeInt16(bytes, 1)));
        }

        public void ReceiveForLua(byte[] bytes)
        {
            GameEvent.CSharpDispatcher.DispatchToLua(CSharpEvent.C2L_PROTO_TO_LUA, bytes);
        }
    }
}
