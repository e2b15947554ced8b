using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Example;
using GameServer;
using UnityEngine;
using UnityEngine.UI;

namespace Game.Tests
{
    /// <summary>
    /// One run of the game through the example's host: a fresh engine, the example's scenes, a PlayerPrefs file of
    /// its own, and the commands a player types. With a server, the stand-in runs in-process on free loopback ports;
    /// without one, the clients point at a port nothing listens on.
    /// </summary>
    public sealed class Session : IDisposable
    {
        public readonly StringWriter Output = new StringWriter();
        public readonly Host Host;
        public readonly StandIn Server;
        readonly string prefsPath;
        readonly TextWriter console = Console.Out;

        public Session(string scene, bool withServer = false, string prefsPath = null)
        {
            EngineHost.Reset();
            // What the scripts log goes to the session's output, with the host's answers.
            Console.SetOut(Output);
            this.prefsPath = prefsPath ?? Path.Combine(Path.GetTempPath(), "nr_test_prefs_" + Guid.NewGuid().ToString("N") + ".json");
            EngineHost.PlayerPrefsPath = this.prefsPath;
            int authPort = FreePort(), worldPort = FreePort();
            if (withServer)
            {
                Server = new StandIn();
                Server.Start(authPort, worldPort);
            }
            Scenes.AuthUrl = "ws://127.0.0.1:" + authPort + "/socket.io/?EIO=4&transport=websocket";
            Scenes.WorldUrl = "ws://127.0.0.1:" + worldPort + "/socket.io/?EIO=4&transport=websocket";
            Scenes.Register();
            Host = new Host(Output);
            EngineHost.LoadScene(scene);
            EngineHost.Step();
        }

        public string PrefsPath => prefsPath;

        /// <summary>Runs typed commands, one per line.</summary>
        public void Do(params string[] lines)
        {
            foreach (string line in lines)
            {
                Host.Execute(line);
            }
        }

        public GameObject Find(string name)
        {
            return EngineHost.Find(name);
        }

        public T Get<T>(string name)
        {
            return EngineHost.Find(name).GetComponent<T>();
        }

        public string Text(string name)
        {
            return Get<Text>(name).text;
        }

        /// <summary>Runs frames, letting the servers answer, until the condition holds; fails after a bounded time.</summary>
        public void Until(Func<bool> condition, double seconds = 10)
        {
            var clock = Stopwatch.StartNew();
            while (!condition())
            {
                if (clock.Elapsed.TotalSeconds > seconds)
                {
                    throw new TimeoutException("condition not met; output so far:\n" + Output);
                }
                EngineHost.Step();
                Thread.Sleep(2);
            }
        }

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            EngineHost.Reset();
            Server?.Stop();
            Console.SetOut(console);
            File.Delete(prefsPath);
        }
    }
}
