// Stand-in for the game's web server: the program's entry point.
using System;
using System.Threading;

namespace GameServerStub
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            var server = new GameServer(ServerSettings.FromArgs(args));
            server.Start();
            Console.WriteLine("game server stand-in listening on http://127.0.0.1:" + server.Port + "/ (Ctrl+C stops)");
            var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            stop.Wait();
            server.Stop();
            return 0;
        }
    }
}
