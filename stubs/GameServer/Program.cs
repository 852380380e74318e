// Stand-in for the game server: runs until it is stopped.
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("Usage: GameServer <state.json>");
                Environment.Exit(1);
            }

            var server = new GameServer(args[0]);
            Console.WriteLine("Game server stand-in listening on " + server.Start());
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
