// The player: does the engine's part for the game assembly. It starts the game as Unity does, then
// reads typed commands, one a line, from standard input (see README.md).
using System;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // A first scene other than the logos may be named, as a build that starts elsewhere (Mobile).
            Player.Start(args.Length > 0 ? args[0] : Player.FirstScene);
            string line;
            while (!Player.Quitting && (line = Console.ReadLine()) != null)
            {
                try { Player.Execute(line); }
                catch (Exception e) { Console.WriteLine("player: " + e.Message); }
            }
            Player.Stop();
            return 0;
        }
    }
}
