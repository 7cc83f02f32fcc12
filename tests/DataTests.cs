/*
 * Checks the save store built by World.Storage(). On its first awake it holds the defaults 1, 4,
 * 10 and 1000. Every SaveData method reads back through its GetData partner. A second DataStorage
 * does not change what DataStorage.ins reads, and the first store outlives a load of "Main". A
 * second test checks that the embedded textures have the size their id gives.
 */
using System;
using System.Linq;
using DynamicLight2D;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class DataTests
{
    [Fact]
    public void FirstAwakeSetsDefaultsAndEachPairReadsBackAndStorageOutlivesALoad()
    {
        var storage = World.Storage();
        Assert.Equal(new[] { 1, 4, 10, 1000 },
            new[] { storage.GetDataLevel(), storage.GetDataTaskLevel(), storage.GetDataGuidingEnemy(), storage.GetDataPlayerNum() });

        // Pairs each SaveData method with a getter by name: "SaveData" is 8 characters, so
        // Substring(8) of SaveDataLevel is "Level", which gives GetDataLevel. A save with no
        // matching getter leaves get null, and the later Invoke then throws.
        var pairs = typeof(DataStorage).GetMethods().Where(m => m.Name.StartsWith("SaveData"))
            .Select(save => (save, get: typeof(DataStorage).GetMethod("GetData" + save.Name.Substring(8)))).ToList();
        Assert.Equal(21, pairs.Count);
        // All saves are written before any are read, each with its own value (100, 101, ...). A
        // save that writes into another pair's slot therefore shows up as a wrong value on that
        // pair's read.
        for (int i = 0; i < pairs.Count; i++) pairs[i].save.Invoke(storage, new object[] { 100 + i });
        for (int i = 0; i < pairs.Count; i++) Assert.Equal(100 + i, pairs[i].get.Invoke(storage, null));

        int level = storage.GetDataLevel();
        new GameObject("second").AddComponent<DataStorage>();
        Assert.Equal(level, DataStorage.ins.GetDataLevel());

        Engine.Frame();
        SceneManager.LoadScene("Main");
        Engine.Frame();
        // The comparison uses the engine's == operator, so a store destroyed by the load would
        // count as null here.
        Assert.True(storage != null && storage.ads != null);
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void EmbeddedImagesGiveTexturesOfTheirSizeAndAnUnknownIdThrows()
    {
        // Ids 1, 2 and 3 give widths 16, 32 and 64. Id 4 is outside the set and must throw.
        Assert.Equal(new[] { 16, 32, 64 }, new[] { 1, 2, 3 }.Select(id => Resources2DDL.getTexture2D(id).width));
        Assert.Equal(64, Resources2DDL.getTexture2D(3).height);
        Assert.ThrowsAny<Exception>(() => Resources2DDL.getTexture2D(4));
    }
}
