using System;

/// <summary>
/// Builds the scene named on the command line (default "0") and reads the player's commands from
/// standard input, one a line, until its end.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Host.Start(args.Length > 0 ? args[0] : "0");
        string line;
        while ((line = Console.ReadLine()) != null) Host.Do(line);
    }
}
