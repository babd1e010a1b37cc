// The start of the game: does the engine host's part for the scripts of src/ (see README.md).
using System;
using System.IO;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: dotnet run --project host -- SCENE [INPUT-FILE]");
                return 2;
            }
            Game.Register();
            string[] lines = args.Length > 1 ? File.ReadAllLines(args[1]) : null;
            return new Runner(Console.Out).Run(args[0], lines);
        }
    }
}
