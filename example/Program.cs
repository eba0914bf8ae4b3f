// The host example: `dotnet run --project example [-- --prefs FILE]`, then one command a line.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        string prefs = "playerprefs.json";
        for (int i = 0; i + 1 < args.Length; i++) if (args[i] == "--prefs") prefs = args[i + 1];
        Host.Start(prefs);
        Console.Write(Host.Screen());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
            Console.WriteLine("> " + line.Trim());
            try { Console.Write(Host.Execute(line)); }
            catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e).Message); }
        }
        // Saved on quit, as the engine does.
        PlayerPrefs.Save();
    }
}
