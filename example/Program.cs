using System;
using UnityEngine;

/// <summary>Reads one command a line until the input ends or the game quits; see README.md.</summary>
public static class Program
{
    public static void Main()
    {
        Game.Start();
        Console.WriteLine("scene MainMenu loaded");
        string line;
        while (!EngineHost.HasQuit && (line = Console.ReadLine()) != null)
            Console.Write(Game.Command(line));
    }
}
