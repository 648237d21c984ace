// Stand-in for a BluOS player: `dotnet run --project stubs/BluOsPlayer -- PORT` listens on 127.0.0.1:PORT.
using System;

namespace BluOsPlayer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: BluOsPlayer PORT");
                return 2;
            }
            var player = new Player(port, Console.WriteLine);
            player.Start();
            Console.WriteLine("BluOS player stand-in listening on http://127.0.0.1:" + port + "/");
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            return 0;
        }
    }
}
