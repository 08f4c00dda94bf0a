using System;

/// <summary>
/// The start: reads commands, one a line, from standard input and plays Unity's part.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Host.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "quit") break;
            Host.Execute(line);
        }
    }
}
