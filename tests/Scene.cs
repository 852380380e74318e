/*
 * Helpers that reset the engine to a registered empty scene and advance a number of frames at a
 * fixed delta. They also capture console output by redirecting Console.Out around an action, and
 * the previous writer is restored even if the action throws.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Test helpers: an empty scene, frames, and the console's output.
/// </summary>
public static class Scene
{
    public static void Clear()
    {
        SceneManager.Builders["Empty"] = () => { };
        SceneManager.LoadScene("Empty");
        EngineHost.Step(0);
    }

    public static void Frames(int count, float deltaTime = 0.1f)
    {
        for (int i = 0; i < count; i++)
            EngineHost.Step(deltaTime);
    }

    public static string Console(Action action)
    {
        var writer = new StringWriter();
        var old = System.Console.Out;
        System.Console.SetOut(writer);
        try
        {
            action();
        }
        finally
        {
            System.Console.SetOut(old);
        }
        return writer.ToString();
    }
}
