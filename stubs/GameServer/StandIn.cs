// Stand-in for the game's two servers, the authentication server and the game world server: Socket.IO over the
// WebSocketSharp-netstandard package's WebSocket server, frames read with the game's Decoder and written with its
// Encoder. Accounts live in memory and are shared by both servers; tokens are "mailed" to the console and to Outbox.
extern alias Game;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json.Nodes;
using Game::SocketIO;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace GameServer
{
    /// <summary>
    /// Both servers on loopback ports. The console program and the tests start it the same way.
    /// </summary>
    public class StandIn
    {
        /// <summary>
        /// Service path of both servers (the Socket.IO default).
        /// </summary>
        public const string Path = "/socket.io/";

        /// <summary>
        /// Distance a player moves per input request for an axis value of 1.
        /// </summary>
        public const float Step = 0.1f;

        /// <summary>
        /// Every mailed token, in order. Appended on the servers' threads under lock(Outbox).
        /// </summary>
        public readonly List<(string Email, string Token)> Outbox = new List<(string Email, string Token)>();

        // Guards everything below; the package calls the sessions on their own threads.
        internal readonly object Gate = new object();
        internal readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
        internal readonly Dictionary<string, (Account Account, string Token)> PendingRegistrations = new Dictionary<string, (Account, string)>();
        internal readonly Dictionary<string, Player> Players = new Dictionary<string, Player>();

        internal readonly Encoder Encoder = new Encoder();
        internal readonly Decoder Decoder = new Decoder();

        private WebSocketServer auth;
        private WebSocketServer world;

        public void Start(int authPort, int worldPort)
        {
            auth = new WebSocketServer("ws://127.0.0.1:" + authPort);
            auth.AddWebSocketService<AuthSession>(Path, session => session.standIn = this);
            world = new WebSocketServer("ws://127.0.0.1:" + worldPort);
            world.AddWebSocketService<WorldSession>(Path, session => session.standIn = this);
            // A client that goes away without a close frame is not the servers' error; the package would log it as fatal.
            auth.Log.Output = world.Log.Output = (data, file) => { };
            // The package sweeps every minute and drops a session whose pong is a second late; a session here ends when
            // its client closes it.
            auth.KeepClean = world.KeepClean = false;
            auth.Start();
            world.Start();
        }

        public void Stop()
        {
            auth?.Stop();
            world?.Stop();
        }

        /// <summary>
        /// Sends an event to every connection of "auth" or "world"; json is the event's data (null for none).
        /// </summary>
        public void Broadcast(string server, string ev, string json)
        {
            WebSocketServer target = server == "auth" ? auth : server == "world" ? world : null;
            if (target == null)
            {
                throw new ArgumentException("server is auth or world, not " + server);
            }
            string frame = Frame(ev, json == null ? null : JsonNode.Parse(json));
            target.WebSocketServices[Path].Sessions.Broadcast(frame);
        }

        internal string Frame(string ev, JsonNode data)
        {
            var array = new JsonArray(JsonValue.Create(ev));
            if (data != null)
            {
                array.Add(data);
            }
            return Encoder.Encode(new Packet
            {
                enginePacketType = EnginePacketType.MESSAGE,
                socketPacketType = SocketPacketType.EVENT,
                json = new JSONObject(array.ToJsonString())
            });
        }

        internal void Mail(string email, string token)
        {
            Console.WriteLine("mail to " + email + ": token " + token);
            lock (Outbox)
            {
                Outbox.Add((email, token));
            }
        }

        internal static string NewToken()
        {
            return Convert.ToHexString(RandomNumberGenerator.GetBytes(4)).ToLowerInvariant();
        }
    }

    internal class Account
    {
        public string Name;
        public string Email;
        public string Password;
    }

    internal class Player
    {
        public string ID;
        public string Name;
        public float X;
        public float Z;
    }

    /// <summary>
    /// One Socket.IO connection: answers the client's connect with the open and connect packets, reads events and hands them to Handle under
    /// the shared lock.
    /// </summary>
    internal abstract class Session : WebSocketBehavior
    {
        internal StandIn standIn;

        // The client's namespace connect opens the conversation: the package's client stalls on a frame that
        // arrives before it has finished opening.
        private void Welcome()
        {
            string open = "{\"sid\":\"" + StandIn.NewToken() + "\",\"upgrades\":[],\"pingInterval\":25000,\"pingTimeout\":20000}";
            Send(standIn.Encoder.Encode(new Packet { enginePacketType = EnginePacketType.OPEN }) + open);
            Send(standIn.Encoder.Encode(new Packet { enginePacketType = EnginePacketType.MESSAGE, socketPacketType = SocketPacketType.CONNECT }));
        }

        protected override void OnMessage(MessageEventArgs e)
        {
            Packet packet;
            try
            {
                packet = standIn.Decoder.Decode(e);
            }
            catch (SocketIOException)
            {
                return;
            }
            if (packet.enginePacketType == EnginePacketType.MESSAGE && packet.socketPacketType == SocketPacketType.CONNECT)
            {
                Welcome();
                return;
            }
            if (packet.enginePacketType != EnginePacketType.MESSAGE || packet.socketPacketType != SocketPacketType.EVENT || packet.json == null)
            {
                return;
            }
            if (!(JsonNode.Parse(packet.json.ToString()) is JsonArray array) || array.Count == 0 || !(array[0] is JsonValue name)
                || !name.TryGetValue(out string ev))
            {
                return;
            }
            lock (standIn.Gate)
            {
                Handle(ev, array.Count > 1 ? array[1] : null);
            }
        }

        protected abstract void Handle(string ev, JsonNode data);

        protected void Reply(string ev, JsonNode data = null)
        {
            Send(standIn.Frame(ev, data));
        }

        protected void ToAll(string ev, JsonNode data)
        {
            Sessions.Broadcast(standIn.Frame(ev, data));
        }

        protected void Error(string why)
        {
            Reply("Error_Report", new JsonObject { ["ErrorReport"] = why });
        }

        protected static string Text(JsonNode data, string key)
        {
            return data is JsonObject obj && obj[key] is JsonValue value && value.TryGetValue(out string text) ? text : "";
        }

        protected static float Number(JsonNode data, string key)
        {
            return data is JsonObject obj && obj[key] is JsonValue value && value.TryGetValue(out double number) ? (float)number : 0f;
        }
    }

    /// <summary>
    /// The authentication server's side of one connection; signing in holds for this connection only.
    /// </summary>
    internal class AuthSession : Session
    {
        private string signedIn;
        private Account resetAccount;
        private string resetPassword;
        private string resetToken;

        protected override void Handle(string ev, JsonNode data)
        {
            string name = Text(data, "userName");
            string email = Text(data, "userEmail");
            string password = Text(data, "userPassword");
            Account account;

            switch (ev)
            {
                case "NRSAUTH_Register_New_NeverRageUser_OnServer_Request":
                    if (name.Trim() == "" || email.Trim() == "" || password == "")
                    {
                        Error("Fill in user name, email and password");
                    }
                    else if (standIn.Accounts.ContainsKey(name))
                    {
                        Error("User name " + name + " is taken");
                    }
                    else if (standIn.Accounts.Values.Any(a => a.Email == email))
                    {
                        Error("Email " + email + " is taken");
                    }
                    else
                    {
                        string token = StandIn.NewToken();
                        standIn.PendingRegistrations[name] = (new Account { Name = name, Email = email, Password = password }, token);
                        standIn.Mail(email, token);
                        Reply("NRSAUTH_Register_New_NeverRageUser_OnServer_CallBack");
                    }
                    break;

                case "NRSAUTH_RegisterNewUser_WithToken_Request":
                    if (standIn.PendingRegistrations.TryGetValue(name, out var pending) && pending.Token == Text(data, "userEmailVerificationToken").Trim()
                        && !standIn.Accounts.ContainsKey(name))
                    {
                        standIn.PendingRegistrations.Remove(name);
                        standIn.Accounts[name] = pending.Account;
                        signedIn = name;
                        Reply("NRSAUTH_Authenticate_NewUser_WithToken_CallBack", new JsonObject { ["Result"] = "Account " + name + " created" });
                    }
                    else
                    {
                        Error("Wrong email verification token");
                    }
                    break;

                case "NRSAUTH_UserLogin_Request":
                    if (standIn.Accounts.TryGetValue(name, out account) && account.Email == email
                        && account.Password == password)
                    {
                        signedIn = name;
                        Reply("UserLogin_CallBack_Success");
                    }
                    else
                    {
                        Error("Wrong user name, email or password");
                    }
                    break;

                case "NRSAUTH_UserPasswordReset_Request":
                    if (standIn.Accounts.TryGetValue(name, out account) && account.Email == email)
                    {
                        resetAccount = account;
                        resetPassword = password;
                        resetToken = StandIn.NewToken();
                        standIn.Mail(account.Email, resetToken);
                        Reply("NRSAUTH_UserPasswordReset_CallBack_Success");
                    }
                    else
                    {
                        Error("No account with that user name and email");
                    }
                    break;

                case "NRSAUTH_ResetUserPassword_WithToken_Request":
                    if (resetToken != null && resetToken == Text(data, "userPasswordResetVerificationToken").Trim())
                    {
                        resetAccount.Password = resetPassword;
                        signedIn = resetAccount.Name;
                        resetToken = null;
                        Reply("NRSAUTH_ResetUserPassword_WithToken_CallBack_Success");
                    }
                    else
                    {
                        Error("Wrong password reset token");
                    }
                    break;

                case "GameWorld_Loaded_Event":
                    Reply("NRSAUTH_Listening");
                    break;

                case "NRSAUTH_CheckUser":
                    if (signedIn != null && signedIn == name)
                    {
                        // The user now belongs to the game world.
                        signedIn = null;
                        Reply("NRSAUTH_UserRemovedFromServer_Event");
                    }
                    else
                    {
                        Error("User " + name + " is not signed in");
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// The game world server's side of one connection: joining, spawning and moving this connection's player.
    /// </summary>
    internal class WorldSession : Session
    {
        protected override void Handle(string ev, JsonNode data)
        {
            switch (ev)
            {
                case "NeverRageGameWorldManager_Connection_Request":
                    Reply("NeverRageGameWorldManager_Connection_CallBack_Success");
                    break;

                case "JoinGameWorldThrough_LoginSystem_Request":
                case "JoinGameWorldThrough_ResgisteringNewAccount_Request":
                case "JoinGameWorldThrough_PasswordReset_Request":
                    Join(Text(data, "userName"), ev);
                    break;

                case "NeverRageGameWorldManager_UserHorizontalVerticalInput_Request":
                    if (standIn.Players.TryGetValue(ID, out Player player))
                    {
                        player.X += Number(data, "Horizontal") * StandIn.Step;
                        player.Z += Number(data, "Vertical") * StandIn.Step;
                        ToAll("MoveGameObject_Command", new JsonObject
                        {
                            ["position"] = new JsonObject { ["ReceiverID"] = player.ID, ["x"] = player.X, ["y"] = 0f, ["z"] = player.Z }
                        });
                    }
                    break;
            }
        }

        protected override void OnClose(CloseEventArgs e)
        {
            lock (standIn.Gate)
            {
                standIn.Players.Remove(ID);
            }
        }

        private void Join(string name, string ev)
        {
            if (!standIn.Accounts.ContainsKey(name))
            {
                Error("Unknown user " + name);
                return;
            }
            Console.WriteLine(name + " joins the world: " + ev);
            var player = new Player { ID = StandIn.NewToken(), Name = name };
            Reply("GameWorldManager_Take_UserDeviceID_Command", new JsonObject { ["User_DeviceID"] = player.ID });
            ToAll("SpawnObject_InGameWorld_Command", Spawn(player));
            foreach (var other in standIn.Players)
            {
                if (other.Key != ID)
                {
                    Reply("SpawnObject_InGameWorld_Command", Spawn(other.Value));
                }
            }
            standIn.Players[ID] = player;
        }

        private static JsonNode Spawn(Player player)
        {
            return new JsonObject { ["ID"] = player.ID, ["NAME"] = player.Name };
        }
    }
}
