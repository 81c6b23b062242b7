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
        wait(5f);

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
                case "wait": wait(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture)); break;
                case "click": Host.click(arg); Host.step(); break;
                case "press": Host.press(arg); Host.step(); break;
                case "release": Host.release(arg); Host.step(); break;
                case "key": Host.key((KeyCode)Enum.Parse(typeof(KeyCode), arg)); Host.step(); break;
                case "screen": Console.WriteLine(Host.screen()); break;
                default: Console.WriteLine("unknown input: " + line); break;
            }
        }
        wait(1f);
        Console.WriteLine("scene: " + Host.sceneName + ", errors: " + Host.errors.Count);
        return Host.errors.Count == 0 ? 0 : 1;
    }

    /// <summary>Frames paced on the real clock, as on the device (the game's timers read the clock).</summary>
    static void wait(float seconds)
    {
        var clock = System.Diagnostics.Stopwatch.StartNew();
        for (int frame = 1; frame * Host.frameTime <= seconds; ++frame)
        {
            Host.step();
            int ahead = (int)(frame * Host.frameTime * 1000f - clock.ElapsedMilliseconds);
            if (ahead > 0)
                System.Threading.Thread.Sleep(ahead);
        }
    }
}
