namespace Client
{
    /// <summary>
    /// Base of every message class: __ID() is its protocol number, shared by a request (_tos, client to server) and its
    /// reply (_toc, server to client). CProto encodes the public fields of a message in their declaration order.
    /// </summary>
    public abstract class BaseToSC
    {
        public abstract int __ID();
    }
}
