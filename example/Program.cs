// The start: lays out the scene with the master data address given on the command line, runs
// the first frames, then takes one command a line from standard input (see README.md).
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.WriteLine("usage: Example MASTER_DATA_URL [PROGRESS_FILE]");
            return;
        }
        Scene.Build(args[0], args.Length > 1 ? args[1] : "playerprefs.json");
        Player.Frames(Player.Settle);

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            if (!Player.Command(line.Trim())) break;
        }
        Engine.Quit();
    }
}
