using SocketIO;

namespace NeverRageServer.Utility
{
    /// <summary>
    /// Socket.IO client of the game world server; NeverRageGameWorldManager builds on it.
    /// </summary>
    public class NeverRageServerGameWorldComponent : SocketIOComponent
    {
        public NeverRageServerGameWorldComponent()
        {
            url = "ws://127.0.0.1:4001/socket.io/?EIO=4&transport=websocket";
        }
    }
}
