using System;
using System.Collections.Concurrent;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// The start: registers the scenes, loads the launcher, then runs the frame loop in real time,
    /// executing the commands read from standard input between frames.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            Scenes.AuthUrl = Setting(args, "--auth-url", "NR_AUTH_URL");
            Scenes.WorldUrl = Setting(args, "--world-url", "NR_WORLD_URL");
            string prefs = Setting(args, "--playerprefs", "NR_PLAYERPREFS");
            if (prefs != null)
            {
                EngineHost.PlayerPrefsPath = prefs;
            }

            var console = new CollapsingWriter(Console.Out);
            Console.SetOut(console);
            var host = new Host(Console.Out) { RealTime = true };

            var lines = new BlockingCollection<string>();
            var reader = new Thread(() =>
            {
                string line;
                while ((line = Console.In.ReadLine()) != null)
                {
                    lines.Add(line);
                }
                lines.CompleteAdding();
            });
            reader.IsBackground = true;
            reader.Start();

            Scenes.Register();
            EngineHost.LoadScene(Scenes.Launcher);
            bool running = true;
            while (running && !EngineHost.QuitRequested)
            {
                while (running && lines.TryTake(out string line))
                {
                    running = host.Execute(line);
                }
                if (lines.IsCompleted)
                {
                    break;
                }
                if (running)
                {
                    host.Frame();
                }
            }
            console.Finish();
        }

        /// <summary>An argument "--name value" or else the environment variable; null if neither.</summary>
        static string Setting(string[] args, string option, string variable)
        {
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == option)
                {
                    return args[i + 1];
                }
            }
            string value = Environment.GetEnvironmentVariable(variable);
            return string.IsNullOrEmpty(value) ? null : value;
        }
    }

    /// <summary>
    /// Console output with identical consecutive lines collapsed (a script that logs every frame
    /// would flood it): the line once, then "(repeated N times)" when a different line comes.
    /// </summary>
    class CollapsingWriter : TextWriter
    {
        readonly TextWriter inner;
        readonly StringBuilder line = new StringBuilder();
        string last;
        int repeats;

        public CollapsingWriter(TextWriter inner)
        {
            this.inner = inner;
        }

        public override Encoding Encoding => inner.Encoding;

        public override void Write(char value)
        {
            lock (line)
            {
                if (value == '\n')
                {
                    string text = line.ToString();
                    line.Clear();
                    if (text == last)
                    {
                        repeats++;
                        return;
                    }
                    WriteRepeats();
                    inner.WriteLine(text);
                    last = text;
                }
                else if (value != '\r')
                {
                    line.Append(value);
                }
            }
        }

        /// <summary>Writes what is still held back: the repeat count and an unfinished line.</summary>
        public void Finish()
        {
            lock (line)
            {
                WriteRepeats();
                if (line.Length > 0)
                {
                    inner.WriteLine(line.ToString());
                    line.Clear();
                }
                inner.Flush();
            }
        }

        void WriteRepeats()
        {
            if (repeats > 0)
            {
                inner.WriteLine("(repeated " + repeats + " times)");
                repeats = 0;
            }
        }
    }
}
