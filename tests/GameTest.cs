using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh start of the game: an empty scene, nothing saved, the game's state unset.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        staticVar.isPause = false;
        staticVar.currentLevel = 0;
        staticVar.player_car = null;
        staticVar.gold = 0;
        staticVar.crashCount = 0;
    }

    /// <summary>What the game and the stand-ins log while the action runs.</summary>
    protected static string Log(Action action)
    {
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { action(); }
        finally { Console.SetOut(console); }
        return log.ToString();
    }

    protected static void Click(Component button) => button.gameObject.SendMessage("OnClick");
    protected static void Click(GameObject button) => button.SendMessage("OnClick");

    protected static void Frames(int count, float deltaTime = 0.1f)
    {
        for (int i = 0; i < count; i++) Engine.Frame(deltaTime);
    }

    /// <summary>Level 1 opened with the Sedan, as levellabel opens it, with 40 gold saved.</summary>
    protected static Scenes.Level Level1()
    {
        staticVar.player_car = (GameObject)Resources.Load("cars/Sedan");
        staticVar.currentLevel = 2;
        Application.LoadLevel(2);
        PlayerPrefs.SetInt("gold", 40);
        return Scenes.LayLevel();
    }

    protected static int BuildIndex => UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;

    protected static string Sprite(Component widget) => Sprite(widget.gameObject);
    protected static string Sprite(GameObject widget) => widget.GetComponent<UISprite>().spriteName;
}
