/*
 * The start: plays the engine's part for the game's scripts. It loads the scene, then reads the
 * player's commands from standard input, one a line, and prints what the screen shows after each.
 * It ends at the end of input, or when the application quits.
 */
using System;

public static class Program
{
    public static void Main()
    {
        var scene = new Scene();
        Console.WriteLine(scene.Screen());
        string line;
        while (!scene.quit && (line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "")
                continue;
            try
            {
                scene.Do(line);
            }
            catch (Exception e)
            {
                Console.WriteLine((e.InnerException ?? e).Message);
            }
            if (!scene.quit)
                Console.WriteLine(scene.Screen());
        }
    }
}
