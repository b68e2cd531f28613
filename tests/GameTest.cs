/*
 * Base of every test class. Its constructor drops the engine's scene, empties PlayerPrefs in
 * memory, turns logging back on and nulls the three singletons so the next Awake claims them. It
 * then points Console at a buffer that Printed reads, and Dispose restores the saved console.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a new scene with empty PlayerPrefs, and reads what the game prints.
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        Debug.logger.logEnabled = true;
        LevelSelectManager.levelSelectManager = null;
        CrossPromotion.Instance = null;
        StoryManager.Instance = null;
        Console.SetOut(output);
    }

    protected string Printed => output.ToString();

    protected static GlobalVariables Start() => new GameObject("GlobalVariables").AddComponent<GlobalVariables>();

    public void Dispose() => Console.SetOut(console);
}
