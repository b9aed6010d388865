using System;
using UnityEngine;

/// <summary>Reads one command a line until the input ends or the game quits; see README.md.</summary>
public static class Program
{
    public static void Main()
    {
        Console.Write(Game.Start());
        string line;
        while (!EngineHost.HasQuit && (line = Console.ReadLine()) != null)
            Console.Write(Game.Command(line));
    }
}
