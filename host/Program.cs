// The player: does the engine's part for the game assembly. It starts the game as Unity does, then
// reads typed commands, one a line, from standard input (see README.md).
using System;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Player.Start();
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
