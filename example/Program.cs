// The start: makes the Start scene as the device would, runs frames, and hands each input line to the engine host.
// Input lines: wait SECONDS | click OBJECT-PATH | press OBJECT-PATH | release OBJECT-PATH | key Escape | screen
using System;
using System.IO;
using UnityEngine;

static class Program
{
    static int Main(string[] args)
    {
        string saveFolder = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "save");
        Directory.CreateDirectory(saveFolder);
        Host.reset(saveFolder);
        Host.loadScene("Start");
        Host.wait(5f);

        string line;
        while ((line = Console.In.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#"))
                continue;
            Console.WriteLine("> " + line);
            int space = line.IndexOf(' ');
            string verb = space < 0 ? line : line.Substring(0, space);
            string arg = space < 0 ? "" : line.Substring(space + 1).Trim();
            switch (verb)
            {
                case "wait": Host.wait(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture)); break;
                case "click": Host.click(arg); Host.step(); break;
                case "press": Host.press(arg); Host.step(); break;
                case "release": Host.release(arg); Host.step(); break;
                case "key": Host.key((KeyCode)Enum.Parse(typeof(KeyCode), arg)); Host.step(); break;
                case "screen": Console.WriteLine(Host.screen()); break;
                default: Console.WriteLine("unknown input: " + line); break;
            }
        }
        Host.wait(1f);
        Console.WriteLine("scene: " + Host.sceneName + ", errors: " + Host.errors.Count);
        return Host.errors.Count == 0 ? 0 : 1;
    }
}
