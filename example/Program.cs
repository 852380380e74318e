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
            // float.Parse follows the current culture and throws on text that is not a number.
            // Without an argument, the loop runs for 10 seconds.
            var seconds = args.Length > 0 ? float.Parse(args[0]) : 10f;
            Scenes.Register();
            SceneManager.LoadScene("Main");
            // The first step is zero seconds long, so no time passes before the stopwatch starts.
            EngineHost.Step(0f);

            var clock = Stopwatch.StartNew();
            var last = 0f;
            while (clock.Elapsed.TotalSeconds < seconds)
            {
                // This gives about 30 steps a second. Each step gets the seconds since the
                // previous one, for example 0.034 when a sleep runs a millisecond long.
                Thread.Sleep(33);
                var now = (float) clock.Elapsed.TotalSeconds;
                EngineHost.Step(now - last);
                last = now;
            }

            Console.WriteLine("Game started: " + Init.IsGameStarted + ", state: " + GameStateManager.CurrentGameState);

            // Focus is lost before the reminders are listed, so the list shows what is scheduled
            // while the game is in the background. The count printed after focus returns shows how
            // many reminders are still scheduled.
            EngineHost.SendApplicationMessage("OnApplicationFocus", false);
            foreach (var notification in UTNotifications.Manager.Instance.Scheduled)
                Console.WriteLine("Reminder " + notification.Id + " in " + notification.TriggerInSeconds + " s: " + notification.Title + " - " + notification.Text);
            EngineHost.SendApplicationMessage("OnApplicationFocus", true);
            Console.WriteLine("Reminders after regaining focus: " + UTNotifications.Manager.Instance.Scheduled.Count);
            EngineHost.SendApplicationMessage("OnApplicationQuit");
        }
    }
}
