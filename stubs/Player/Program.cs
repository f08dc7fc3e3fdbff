// The stand-in player's program: dotnet run --project stubs/Player [-- --save DIR] [--scene NAME],
// then one command a line on standard input until quit or the end of the input.
using System;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        string save = "save", scene = null;
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--save") save = args[++i];
            else if (args[i] == "--scene") scene = args[++i];
        }
        GamePlayer.Boot(save, scene);
        string device = GamePlayer.Device();
        if (device.Length > 0) Console.WriteLine(device);
        string line;
        while (!Application.isQuitting && (line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "quit") break;
            string output = GamePlayer.Execute(line);
            if (output.Length > 0) Console.WriteLine(output);
        }
        if (Application.isQuitting) Console.WriteLine("the game quit");
        return 0;
    }
}
