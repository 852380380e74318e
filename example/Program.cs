// The host's part: loads the main scene and steps frames in real time; the optional argument is
// how many seconds to run.
using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var seconds = args.Length > 0 ? float.Parse(args[0]) : 10f;
            Scenes.Register();
            SceneManager.LoadScene("Main");
            EngineHost.Step(0f);

            var clock = Stopwatch.StartNew();
            var last = 0f;
            while (clock.Elapsed.TotalSeconds < seconds)
            {
                Thread.Sleep(33);
                var now = (float) clock.Elapsed.TotalSeconds;
                EngineHost.Step(now - last);
                last = now;
            }

            Console.WriteLine("Game started: " + Init.IsGameStarted + ", state: " + GameStateManager.CurrentGameState);
            EngineHost.SendApplicationMessage("OnApplicationQuit");
        }
    }
}
