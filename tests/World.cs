using UnityEngine;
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
        Random.InitState(1);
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
}
