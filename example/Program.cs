// dotnet run --project example -- Stage01: loads the scene and reads commands from standard input
// (see Host.cs), printing after each what a player would see or hear, the held items and the
// selection.
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        Host.Start(args.Length > 0 ? args[0] : "Stage01");
        Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var error = Host.Run(line);
            if (error != null) { Console.WriteLine("? " + error); }
            Print();
        }
    }

    static void Print()
    {
        foreach (var line in Host.Report()) { Console.WriteLine("  " + line); }
    }
}
