// Starts the menu scene and reads commands, one a line, from standard input (see the README).
using System;
using System.Linq;

public static class Program
{
    public static void Main(string[] args)
    {
        var scene = new MenuScene(args.Contains("next"));
        scene.Do("wait 0");
        string line;
        while (!scene.Ended && (line = Console.ReadLine()) != null)
            scene.Do(line);
    }
}
