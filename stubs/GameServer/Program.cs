// Stand-in for the game's two servers: the console program. Ports come from the arguments (auth world), else from
// NR_AUTH_PORT / NR_WORLD_PORT, else 4000 / 4001. Typed lines `auth EVENT JSON` and `world EVENT JSON` send that event
// to every connection of that server.
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int authPort = Port(args, 0, "NR_AUTH_PORT", 4000);
            int worldPort = Port(args, 1, "NR_WORLD_PORT", 4001);

            var standIn = new StandIn();
            standIn.Start(authPort, worldPort);
            Console.WriteLine("authentication server: ws://127.0.0.1:" + authPort + StandIn.Path);
            Console.WriteLine("game world server:     ws://127.0.0.1:" + worldPort + StandIn.Path);
            Console.WriteLine("type `auth EVENT JSON` or `world EVENT JSON` to send an event to every connection");

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0)
                {
                    continue;
                }
                if (parts.Length < 2 || (parts[0] != "auth" && parts[0] != "world"))
                {
                    Console.WriteLine("usage: auth|world EVENT [JSON]");
                    continue;
                }
                try
                {
                    standIn.Broadcast(parts[0], parts[1], parts.Length > 2 ? parts[2] : null);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("not sent: " + ex.Message);
                }
            }

            // Standard input closed (started in the background): keep serving until the process is stopped.
            Thread.Sleep(Timeout.Infinite);
        }

        private static int Port(string[] args, int index, string variable, int fallback)
        {
            if (args.Length > index)
            {
                return int.Parse(args[index]);
            }
            string value = Environment.GetEnvironmentVariable(variable);
            return string.IsNullOrEmpty(value) ? fallback : int.Parse(value);
        }
    }
}
