using System;
using System.Linq;
using UnityEngine;

// Starts the game as the engine would: scene 0 (the intro), then reads one command a line.
public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Start(args.Contains("--offline"));
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected && line.Trim().Length > 0) Console.WriteLine("> " + line.Trim());
            Host.Execute(line);
        }
    }
}
