using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using _zalleVia_NeverRage;
using Example;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class NetworkWorldTests
    {
        [Fact]
        public void W1_EachSignInPathJoinsTheWorldAndTheAuthServerLetsTheUserGo()
        {
            foreach (string path in new[] { "login", "registration", "reset" })
            {
                using var game = new Session(Scenes.Launcher, true);
                SignIn(game, path);
                var client = LoginClient._Script;
                Assert.Equal((path == "login", path == "registration", path == "reset"),
                    (client.JoinGameWorldThrough_LoginSystem, client.JoinGameWorldThrough_ResgisteringNewAccount, client.JoinGameWorldThrough_PasswordReset));

                var manager = Play(game);
                // NRSAUTH_Listening, then the auth server's answer to the check of this user.
                Assert.Contains("User Loaded Into GameWorld", game.Output.ToString());
                Assert.Contains("User Removed From Auth Server", game.Output.ToString());
                string through = path == "login" ? "LoginSystem" : path == "registration" ? "ResgisteringNewAccount" : "PasswordReset";
                Assert.Contains("ann joins the world: JoinGameWorldThrough_" + through + "_Request", game.Output.ToString());
                Assert.Null(game.Find("LoginClient"));
                Assert.Equal(manager.UserDeviceID, Players().Single().ID);
                Assert.Equal("ann", Players().Single().NAME);
            }

            // The world's connect event again, as after a reconnect: the manager asks once more, and its handlers are
            // not added a second time, so the auth server is told once and listens once.
            using var again = new Session(Scenes.Launcher, true);
            LauncherTests.Online(again);
            again.Do("load " + Scenes.World);
            again.Until(() => again.Output.ToString().Contains("User Loaded Into GameWorld"));
            again.Server.Broadcast("world", "connect", null);
            again.Until(() => again.Output.ToString().Split("User Loaded Into GameWorld").Length > 2);
            Thread.Sleep(200);
            again.Do("wait 0.2");
            Assert.Equal(3, again.Output.ToString().Split("User Loaded Into GameWorld").Length);
        }

        [Fact]
        public void W2_PlayersSpawnWithTheirIdentityAndOnlyTheDeviceUserKeepsItsCamera()
        {
            using var game = new Session(Scenes.Launcher, true);
            SignIn(game, "login");
            var manager = Play(game);
            // The connect event again, as after a reconnect, before bob joins: he spawns once.
            game.Server.Broadcast("world", "connect", null);
            game.Server.Broadcast("world", "SpawnAi_Command", "{\"SpawnAi_Data\": {\"EntityName\": \"Imp\", \"EntityID\": \"Ai_7\"}}");
            game.Until(() => game.Output.ToString().Contains("Ai_7"));
            using var bob = JoinBob(game);

            var own = Players().Single(p => p.NAME == "ann");
            var other = Players().Single(p => p.NAME == "bob");
            Assert.True(own.isDeviceUser);
            Assert.False(other.isDeviceUser);
            Assert.Equal(manager.UserDeviceID, own.ID);
            Assert.Same(own, own.GetComponent<GlobalPlayerMovement_Listener>().globalPlayer);
            Assert.Same(own, own.GetComponent<UserKeyBoardInput_Emitter>().globalPlayer);
            Assert.True(Camera(own).activeInHierarchy);
            Assert.Equal("MainCamera", Camera(own).tag);
            Assert.False(Camera(other).activeSelf);
            Assert.Equal("Untagged", Camera(other).tag);
        }

        [Fact]
        public void W3_HoldingWSendsInputAndTheServerMovesOnlyThatPlayer()
        {
            // On a device whose locale writes decimals with a comma.
            CultureInfo.CurrentCulture = CommaDecimals();
            using var game = new Session(Scenes.Launcher, true);
            SignIn(game, "login");
            Play(game);
            using var bob = JoinBob(game);
            var own = Players().Single(p => p.isDeviceUser);
            var other = Players().Single(p => !p.isDeviceUser);
            // The local free controller (W7) walks every copy on W; off here so that only the server moves them.
            foreach (var player in Players())
            {
                player.GetComponent<FreeMovementControllerTest>().enabled = false;
            }

            game.Do("hold W", "wait 0.5");
            Assert.True(own.GetComponent<UserKeyBoard_Mouse_Input>().Vertical > 0);
            Assert.True(own.GetComponent<UserKeyBoardInput_Emitter>().userInputEmitterTemplate.UserKeyboard_Axis_Input.Vertical > 0);
            game.Do("release W");
            game.Until(() => own.transform.position.z > 1);
            Assert.True(own.transform.position.z < 10);
            Assert.Equal(0, own.transform.position.x);
            Assert.Equal(own.GetComponent<GlobalPlayerMovement_Listener>().newPosition, own.transform.position);
            Assert.Equal(Vector3.zero, other.transform.position);
        }

        [Fact]
        public void W4_MoveAiCommandMovesTheMatchingAiAndNodesStopItsPatrol()
        {
            CultureInfo.CurrentCulture = CommaDecimals();
            using var game = new Session(Scenes.Launcher, true);
            LauncherTests.Online(game);
            game.Do("load " + Scenes.World);
            // The auth server answers the world's GameWorld_Loaded_Event: its connection is heard in the world.
            game.Until(() => game.Output.ToString().Contains("User Loaded Into GameWorld"));
            var ai = game.Get<AiEntity>("AiEntity");
            var animator = game.Get<Animator>("AiBody");
            Assert.True(animator.GetBool("isPatroling"));
            // The node container switched off and on again stays the one the detectors use.
            var nodes = game.Get<NodeContainer>("NodeContainer");
            nodes.enabled = false;
            nodes.enabled = true;
            game.Do("wait 0.1");
            Assert.True(NodeContainer._Script == nodes && nodes != null);

            game.Server.Broadcast("auth", "MoveAi_Command", MoveAi("Ai_9", 12, 12, 45));
            // A second NRSAUTH_Listening marks that the command before it has been handled.
            game.Server.Broadcast("auth", "NRSAUTH_Listening", null);
            game.Until(() => game.Output.ToString().Split("User Loaded Into GameWorld").Length == 3);
            Assert.Equal(new Vector3(10, 0, 10), ai.transform.position);

            game.Server.Broadcast("auth", "MoveAi_Command", MoveAi("Ai_1", 10, 13.8f, 90));
            game.Until(() => ai.transform.position.z > 13);
            game.Do("wait 0.1");
            Assert.Equal(new Vector3(10, 0, 13.8f), ai.transform.position);
            Assert.Equal(90, ai.transform.eulerAngles.y, 3);
            Assert.False(animator.GetBool("isPatroling"));

            game.Server.Broadcast("auth", "MoveAi_Command", MoveAi("Ai_1", 12, 12, 0));
            game.Until(() => ai.transform.position.x > 11);
            game.Do("wait 0.1");
            Assert.True(animator.GetBool("isPatroling"));
        }

        /// <summary>Signs the launcher in as ann by the path (login, registration or reset) until Play shows.</summary>
        static void SignIn(Session game, string path)
        {
            LauncherTests.Online(game);
            if (path == "registration")
            {
                LauncherTests.Fill(game, "ann", "secret");
                game.Do("click RegisterButton");
                game.Until(() => game.Find("EmailTokenForm").activeSelf);
                game.Do("type EmailTokenField " + SecondClient.LastToken(game), "click EmailTokenSubmitButton");
            }
            else
            {
                SecondClient.Register(game, "ann", "old");
                LauncherTests.Fill(game, "ann", path == "login" ? "old" : "forgot");
                game.Do("click LoginButton");
            }
            if (path == "reset")
            {
                game.Until(() => game.Find("PasswordResetButton").activeSelf);
                game.Do("click PasswordResetButton", "type ResetUserNameField ann", "type ResetEmailField ann@example.org",
                    "type ResetPasswordField secret", "click ResetSubmitButton");
                game.Until(() => game.Find("ResetTokenForm").activeSelf);
                game.Do("type ResetTokenField " + SecondClient.LastToken(game), "click ResetTokenSubmitButton");
            }
            game.Until(() => game.Find("PlayButton").activeSelf);
        }

        /// <summary>Plays into the world and waits until the device user's player is there and the login client is gone.</summary>
        static NeverRageGameWorldManager Play(Session game)
        {
            game.Do("click PlayButton", "wait 5.2");
            var manager = game.Get<NeverRageGameWorldManager>("GameWorldManager");
            game.Until(() => manager.isConnectedAndOnline && Players().Count == 1 && game.Find("LoginClient") == null);
            game.Do("wait 0.1");
            return manager;
        }

        /// <summary>A second player, bob, joins from outside the game; waits until his copy has started here.</summary>
        static SecondClient JoinBob(Session game)
        {
            var bob = SecondClient.Join(game, "bob");
            game.Until(() => Players().Count == 2);
            game.Do("wait 0.1");
            return bob;
        }

        /// <summary>The current culture for a test that runs as on a device whose locale writes decimals with a comma.</summary>
        static CultureInfo CommaDecimals()
        {
            var culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            culture.NumberFormat.NumberDecimalSeparator = ",";
            culture.NumberFormat.NumberGroupSeparator = ".";
            return culture;
        }

        static List<GlobalPlayer> Players()
        {
            return EngineHost.Objects.Select(g => g.GetComponent<GlobalPlayer>()).Where(p => p != null).ToList();
        }

        static GameObject Camera(GlobalPlayer player)
        {
            return player.GetComponentInChildren<NetworkCamera_Handler>(true).gameObject;
        }

        static string MoveAi(string id, float x, float z, float angle)
        {
            return new JsonObject
            {
                ["MoveAi_Data"] = new JsonObject
                {
                    ["EntityID"] = id,
                    ["position"] = new JsonObject { ["x"] = x, ["y"] = 0, ["z"] = z },
                    ["rotation"] = new JsonObject { ["y"] = angle }
                }
            }.ToJsonString();
        }
    }

    /// <summary>
    /// Another player's Socket.IO connection to the server stand-in, from outside the game: registers accounts, logs
    /// in and joins the world.
    /// </summary>
    sealed class SecondClient : IDisposable
    {
        readonly ClientWebSocket socket = new ClientWebSocket();

        SecondClient(string url)
        {
            socket.ConnectAsync(new Uri(url), CancellationToken.None).Wait();
            // The package's server drops a frame that comes while it is still opening the connection; give it a moment.
            Thread.Sleep(50);
            Send("40");
        }

        /// <summary>The token the stand-in mailed last.</summary>
        public static string LastToken(Session game)
        {
            lock (game.Server.Outbox)
            {
                return game.Server.Outbox.Last().Token;
            }
        }

        /// <summary>Creates the account NAME (email NAME@example.org) with the register and token requests.</summary>
        public static void Register(Session game, string name, string password)
        {
            using var auth = new SecondClient(Scenes.AuthUrl);
            Assert.Equal("NRSAUTH_Register_New_NeverRageUser_OnServer_CallBack", auth.Ask("NRSAUTH_Register_New_NeverRageUser_OnServer_Request", Account(name, password, "")));
            Assert.Equal("NRSAUTH_Authenticate_NewUser_WithToken_CallBack", auth.Ask("NRSAUTH_RegisterNewUser_WithToken_Request", Account(name, password, LastToken(game))));
        }

        /// <summary>The auth server's answer to a login request.</summary>
        public static string LogIn(string name, string password)
        {
            using var auth = new SecondClient(Scenes.AuthUrl);
            return auth.Ask("NRSAUTH_UserLogin_Request", Account(name, password, ""));
        }

        /// <summary>Registers NAME and joins the game world as that player; the player stays until disposed.</summary>
        public static SecondClient Join(Session game, string name)
        {
            Register(game, name, "secret");
            var world = new SecondClient(Scenes.WorldUrl);
            Assert.Equal("GameWorldManager_Take_UserDeviceID_Command", world.Ask("JoinGameWorldThrough_LoginSystem_Request", Account(name, "secret", "")));
            return world;
        }

        static string Account(string name, string password, string token)
        {
            return new JsonObject
            {
                ["userName"] = name,
                ["userEmail"] = name + "@example.org",
                ["userPassword"] = password,
                ["userEmailVerificationToken"] = token
            }.ToJsonString();
        }

        // Emits the event and returns the name of the first event that comes back.
        string Ask(string ev, string json)
        {
            Send("42[\"" + ev + "\"," + json + "]");
            using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(10));
            var buffer = new byte[4096];
            while (true)
            {
                var frame = new StringBuilder();
                WebSocketReceiveResult result;
                do
                {
                    result = socket.ReceiveAsync(buffer, timeout.Token).Result;
                    frame.Append(Encoding.UTF8.GetString(buffer, 0, result.Count));
                }
                while (!result.EndOfMessage);
                if (frame.ToString().StartsWith("42["))
                {
                    return JsonNode.Parse(frame.ToString().Substring(2))[0].GetValue<string>();
                }
            }
        }

        void Send(string frame)
        {
            socket.SendAsync(Encoding.UTF8.GetBytes(frame), WebSocketMessageType.Text, true, CancellationToken.None).Wait();
        }

        public void Dispose()
        {
            socket.Abort();
            socket.Dispose();
        }
    }
}
