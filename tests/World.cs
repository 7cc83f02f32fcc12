using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Objects that several tests need, built as a scene would hold them.</summary>
static class World
{
    /// <summary>An empty scene, no saved data, and the DataStorage root with its ads root.</summary>
    public static DataStorage Storage()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(1);
        var ads = new GameObject("Android_Unity_Ads");
        ads.AddComponent<Android_Unity_Ads>();
        var storage = new GameObject("DataStorage").AddComponent<DataStorage>();
        storage.ads = ads;
        return storage;
    }

    /// <summary>The example's level at the given saved level, with the player, one enemy and GameUI.</summary>
    public static PlayerAI Level(int level)
    {
        Storage().SaveDataLevel(level);
        Scenes.Level();
        return PlayerAI.ins;
    }

    /// <summary>What the action prints: the game's log and the Android calls.</summary>
    public static string Printed(Action action)
    {
        var was = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try { action(); }
        finally { Console.SetOut(was); }
        return printed.ToString();
    }

    public static GameObject Hidden(string name)
    {
        var g = new GameObject(name);
        g.SetActive(false);
        return g;
    }

    public static T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    public static Text Text() => Add<Text>("text");

    /// <summary>An object with a collider, tagged, at a position.</summary>
    public static GameObject Tagged(string tag, Vector3 position, bool trigger = false)
    {
        var g = new GameObject(tag) { tag = tag };
        g.transform.position = position;
        g.AddComponent<BoxCollider2D>().isTrigger = trigger;
        return g;
    }
}
