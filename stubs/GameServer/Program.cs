// Stand-in for the game's server: the command line.
using System;
using System.Threading;

namespace GameServer
{
    // dotnet run --project stubs/GameServer -- [--http P] [--tcp P] [--push P] [--proxy P] [--files DIR]
    //   [--rc4key K] [--httpaeskey K] [--fishkey K] [--connect-act N]   (port 0 or absent: any free port)
    public static class Program
    {
        public static void Main(string[] args)
        {
            Server server = new Server();
            int http = 0, tcp = 0, push = 0, proxy = 0;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                string v = args[i + 1];
                switch (args[i])
                {
                    case "--http": http = int.Parse(v); break;
                    case "--tcp": tcp = int.Parse(v); break;
                    case "--push": push = int.Parse(v); break;
                    case "--proxy": proxy = int.Parse(v); break;
                    case "--files": server.FilesDir = v; break;
                    case "--rc4key": server.Rc4Key = v; break;
                    case "--httpaeskey": server.HttpAesKey = v; break;
                    case "--fishkey": server.FishAesKey = v; break;
                    case "--connect-act": server.ConnectAct = short.Parse(v); break;
                    default: throw new ArgumentException("unknown option " + args[i]);
                }
            }
            server.Start(http, tcp, push, proxy);
            Console.WriteLine("http=" + server.HttpPort + " tcp=" + server.TcpPort + " push=" + server.PushPort + " proxy=" + server.ProxyPort);
            ManualResetEventSlim quit = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit.Set(); };
            quit.Wait();
            server.Stop();
        }
    }
}
