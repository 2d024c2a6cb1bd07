using System;

// Feeds standard input, a command a line, to the scene, and prints what its screen shows.
public static class Program
{
    public static void Main()
    {
        Scene scene = new Scene();
        Console.Write(scene.Screen());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.Write(scene.Command(line));
        }
    }
}
