// The player: does the engine's part for the game assembly (start, scenes, frames, typed input).
using System;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Console.WriteLine("player: the game is not in the build yet");
            return 0;
        }
    }
}
