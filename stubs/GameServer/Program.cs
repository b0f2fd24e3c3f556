// Stand-in for the game server and the update file server: the console program.
// dotnet run --project stubs/GameServer -- [--port 18080] [--http-port 18081 --http-root DIR]
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 18080, httpPort = -1;
            string httpRoot = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--http-port": httpPort = int.Parse(args[i + 1]); break;
                    case "--http-root": httpRoot = args[i + 1]; break;
                    default:
                        Console.Error.WriteLine("usage: GameServer [--port 18080] [--http-port 18081 --http-root DIR]");
                        return 2;
                }
            }

            ManualResetEvent quit = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit.Set(); };
            AppDomain.CurrentDomain.ProcessExit += (s, e) => quit.Set();
            using (Server server = new Server())
            {
                server.Start(port);
                if (httpPort >= 0)
                    server.StartHttp(httpPort, httpRoot ?? ".");
                quit.WaitOne();
            }
            return 0;
        }
    }
}
