// The game-server stand-in: a console program; see Usage.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace GameServer
{
    public static class Program
    {
        private const string Usage = "GameServer [--port <n>] [--tcp-port <n>] [--paired <token>]...\n"
            + "  --port      the web port on 127.0.0.1 (default 8076, the client's base_url http://localhost:8076/)\n"
            + "  --tcp-port  the TCP game port on 127.0.0.1 (default 8077, the client's TCP server)\n"
            + "  --paired    a device token that is paired from the start\n"
            + "A device that is not paired is shown a PIN; type \"pair <PIN>\" here to pair it.\n"
            + "Type \"restart\" to send the connected clients the restart game event.";

        public static async Task<int> Main(string[] args)
        {
            var port = 8076;
            var tcpPort = 8077;
            var devices = new Devices();
            for (var i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port" && i + 1 < args.Length && int.TryParse(args[i + 1], out port))
                {
                    i++;
                }
                else if (args[i] == "--tcp-port" && i + 1 < args.Length && int.TryParse(args[i + 1], out tcpPort))
                {
                    i++;
                }
                else if (args[i] == "--paired" && i + 1 < args.Length)
                {
                    devices.Pair(args[++i]);
                }
                else
                {
                    Console.Error.WriteLine(Usage);
                    return 2;
                }
            }

            // One Rocket round loop for both sides.
            var rocket = new RocketGame(devices);
            var web = new WebServer(devices, port, rocket);
            await web.StartAsync();
            var tcp = new TcpServer(devices, rocket, tcpPort);
            tcp.Start();
            Console.WriteLine($"Game-server stand-in: web on http://127.0.0.1:{port}/, TCP on 127.0.0.1:{tcpPort}");
            new Thread(() => ReadCommands(devices, web, tcp)) { IsBackground = true }.Start();
            await web.WaitForShutdownAsync();
            tcp.Dispose();
            rocket.Dispose();
            return 0;
        }

        // Lines typed on stdin; at its end the server goes on until Ctrl+C or SIGTERM.
        private static void ReadCommands(Devices devices, WebServer web, TcpServer tcp)
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 2 && words[0] == "pair")
                {
                    var token = devices.PairByPin(words[1]);
                    Console.WriteLine(token != null ? $"paired {token}" : $"no unpaired device has PIN {words[1]}");
                }
                else if (words.Length == 1 && words[0] == "restart")
                {
                    web.PushRestart();
                    tcp.PushRestart();
                    Console.WriteLine("restart sent");
                }
                else if (words.Length > 0)
                {
                    Console.WriteLine("commands: pair <PIN>, restart");
                }
            }
        }
    }
}
