// The host's part: what the engine does when the game's first scene opens. It creates the GameObject
// with GameDirector and runs frames at the game's frame rate: as many as the command line gives, or
// until stopped (Ctrl+C).
using System;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        int frames = args.Length > 0 ? int.Parse(args[0]) : -1;
        Console.CancelKeyPress += (sender, e) =>
        {
            e.Cancel = true;
            Application.Quit();
        };

        GameObject director = new GameObject("GameDirector");
        director.AddComponent<GameDirector>();

        for (int i = 0; (frames < 0 || i < frames) && !Application.isQuitting; i++)
        {
            EngineLoop.RunFrame();
            Thread.Sleep((int)(Time.FrameTime * 1000));
        }
        Console.WriteLine("Ran " + Time.frameCount + " frames.");
        return 0;
    }
}
