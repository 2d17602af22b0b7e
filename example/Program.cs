using System;
using UnityEngine;

/// <summary>
/// The start: --data FOLDER (the device's data folder, default ./data), --lang LANGUAGE (the system
/// language: English, ChineseSimplified, Japanese, Korean, ...) and --screen WIDTHxHEIGHT, then one
/// command a line from the standard input (see Host.Do).
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        string data = "data", lang = "English", screen = "750x1334";
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--data") data = args[i + 1];
            else if (args[i] == "--lang") lang = args[i + 1];
            else if (args[i] == "--screen") screen = args[i + 1];
        }
        var size = screen.Split('x');
        Host.Start(System.IO.Path.GetFullPath(data), Enum.Parse<SystemLanguage>(lang), int.Parse(size[0]), int.Parse(size[1]));
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string said = Host.Do(line);
            if (said.Length > 0) Console.WriteLine(said);
        }
    }
}
