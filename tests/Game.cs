using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Example;
using Rivality.Shared.Enums;
using UnityEngine;
using UnityEngine.SceneManagement;
using WelveRix.Network;
using Xunit;

/// <summary>
/// Test helper: the game server stand-in and the example's main scene, stepped until a condition
/// holds.
/// </summary>
public sealed class Game : IDisposable
{
    public static readonly GameServer.GameServer Server = StartServer();

    private static GameServer.GameServer StartServer()
    {
        var server = new GameServer.GameServer(Path.Combine(AppContext.BaseDirectory, "state.json"));
        server.Start();
        return server;
    }

    /// <summary>
    /// Loads the main scene, with the train-unit tutorial played unless asked for; without a server
    /// it points Init at a host where none listens.
    /// </summary>
    public Game(bool withServer = true, string apiVersion = null, bool tutorial = false)
    {
        if (tutorial)
            PlayerPrefs.DeleteAll();
        else
            PlayerPrefs.SetInt("TutorialPlayed_TrainUnits", 1);
        Server.State["ApiVersion"] = apiVersion;
        Scenes.Register();
        SceneManager.LoadScene("Main");
        EngineHost.Step(0);
        if (!withServer)
            Init.Instance.AzureHost = AzureHost.ServiceFabricLocalHttps;
    }
    public static bool RunUntil(Func<bool> condition, float gameSeconds = 10f)
    {
        for (float t = 0; t < gameSeconds; t += 0.1f)
        {
            if (condition())
                return true;
            Thread.Sleep(20);
            EngineHost.Step(0.1f);
        }
        return condition();
    }

    public void Started()
    {
        Assert.True(RunUntil(() => Init.IsGameStarted && GameObject.Find("/UI Root/Camera/Loading") == null, 30f));
    }

    /// <summary>
    /// Lets the requests under way be answered before the scene goes.
    /// </summary>
    public void Dispose()
    {
        EngineHost.Step(0.1f);
        var sending = typeof(NetworkHandler).GetField("_sending", BindingFlags.NonPublic | BindingFlags.Instance);
        RunUntil(() => !(bool) sending.GetValue(NetworkHandler.Instance), 30f);
        Scene.Clear();
    }
}
