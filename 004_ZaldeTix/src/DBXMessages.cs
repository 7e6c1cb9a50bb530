/*
 * Declares abstract contracts only: a protocol handler set up with arbitrary data and run blocking
 * or non-blocking, and a disconnect callback taking a connection handler.
 */
namespace ZaldeTix
{
    public abstract class TDBXProtocolHandler
    {
        public abstract void HandleProtocol();
        public abstract bool HandleNonBlockingProtocol();
        public abstract void SetUp(object Data);
    }

    public abstract class TDBXDisconnectHandler
    {
        public abstract void Disconnect(TDBXConnectionHandler Handler);
    }
}
