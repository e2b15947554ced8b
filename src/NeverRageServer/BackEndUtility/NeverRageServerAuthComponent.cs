using SocketIO;

namespace NeverRageServer.BackEndUtility
{
    /// <summary>
    /// Socket.IO client of the authentication server; LoginClient builds on it.
    /// </summary>
    public class NeverRageServerAuthComponent : SocketIOComponent
    {
        public NeverRageServerAuthComponent()
        {
            url = "ws://127.0.0.1:4000/socket.io/?EIO=4&transport=websocket";
        }
    }
}
