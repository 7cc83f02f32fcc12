/*
 * Tests the menu flow, level start, win, death and revive, sound and quit controls, and the
 * Android ads bridge. Each test resets state through World.Storage or World.Level. It then drives
 * the game with Engine.Frame for single frames and Engine.Run for timed spans, and checks scene
 * names, saved DataStorage values and which GameObjects are active. Calls that reach the Android
 * bridge are read back as text captured by World.Printed, so the assertions match on the printed
 * call strings. The tests share static engine state and rely on running one at a time.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Runs the action, then advances one frame before reading the active scene name, so the result
    /// is the scene in place after that frame.
    /// </summary>
    static string Loads(System.Action action)
    {
        action();
        Engine.Frame();
        return SceneManager.GetActiveScene().name;
    }

    /// <summary>
    /// Adds a GameUI with a three-slot enemyObj array; the level-start test expects enemyNum to
    /// read 3 after one frame with this array.
    /// </summary>
    static GameUI MenuUI()
    {
        var ui = World.Add<GameUI>("GameUI");
        ui.enemyObj = new GameObject[3];
        return ui;
    }

    [Fact]
    public void StartAndNextLoadTheSavedLevelFrom37ARandomOneAndTheRestMain()
    {
        var storage = World.Storage();
        var ui = MenuUI();
        storage.SaveDataLevel(7);
        // A saved level of 7 makes both StartGame and NextLevel load "Level7".
        Assert.Equal("Level7", Loads(ui.StartGame));
        Assert.Equal("Level7", Loads(ui.NextLevel));
        storage.SaveDataLevel(37);
        // With saved level 37, sixty NextLevel calls each strip the five-character "Level" prefix
        // and parse the rest. Under the seed World.Storage sets, the drawn numbers must span
        // exactly 10 through 35.
        var levels = Enumerable.Range(0, 60).Select(_ => int.Parse(Loads(ui.NextLevel).Substring(5))).ToList();
        Assert.Equal((10, 35), (levels.Min(), levels.Max()));
        Assert.Equal("Main", Loads(ui.SetMain));
        Assert.Equal("Main", Loads(new GameObject("over").AddComponent<GameOver>().SetMain));
        Assert.Equal("Main", Loads(new GameObject("over1").AddComponent<GameOver1>().SetMain));

        // Both game-over components run the same timed path from Level1. The slider reads 0.5
        // after 2.5 s, the scene is still Level1 at 4.96 s, and it is Main by 5.06 s.
        foreach (var type in new[] { typeof(GameOver), typeof(GameOver1) })
        {
            Loads(() => SceneManager.LoadScene("Level1"));
            var slider = World.Add<Slider>("slider");
            // GetField with no binding flags finds only public fields, so m_slider must stay
            // public on both types for this wiring to work.
            type.GetField("m_slider").SetValue(new GameObject("over").AddComponent(type), slider);
            Engine.Run(2.5f);
            Assert.Equal(0.5f, slider.value, 0.01f);
            Engine.Run(2.46f);
            Assert.Equal("Level1", SceneManager.GetActiveScene().name);
            Engine.Run(0.1f);
            Assert.Equal("Main", SceneManager.GetActiveScene().name);
        }
    }

    [Fact]
    public void LevelStartCountsEnemiesAndSetsLevelsAndTheAdsStep()
    {
        var storage = World.Storage();
        storage.SaveDataLevel(40);
        var ui = MenuUI();
        // The first frame must print the banner call, count three enemies and replace saved level
        // 40 with a level from 13 to 36. It must also set the UI level to 1 and the ads step to 5.
        Assert.Contains("Android: SetShowBanner(0)", World.Printed(Engine.Frame));
        Assert.Equal(3, ui.enemyNum);
        Assert.InRange(storage.GetDataLevel(), 13, 36);
        Assert.Equal((1, 5), (storage.GetDataLevelUI(), storage.GetDataLevelADS()));

        // With a saved UI level of 5, a fresh GameUI sets the ads step to 10 instead of 5.
        storage.SaveDataLevelUI(5);
        MenuUI();
        Engine.Frame();
        Assert.Equal(10, storage.GetDataLevelADS());
    }

    [Fact]
    public void CounterHoldsAtTheTotalAndTheWinFollowsTheLastEnemyWithTheRaffle()
    {
        var player = World.Level(3);
        var ui = GameUI.ins;
        ui.ChouJiang = World.Hidden("ChouJiang");
        DataStorage.ins.SaveDataKey(3);
        Engine.Frame();
        Assert.Equal("0/1", ui.AttackEnemy.text);
        // Setting attackenemy to 2 with a single enemy still shows "1/1", so the counter never
        // passes the enemy total.
        player.attackenemy = 2;
        Engine.Frame();
        Assert.Equal("1/1", ui.AttackEnemy.text);

        // Hiding the last enemy shows Win between 1.48 s and 1.52 s later. At that point ChouJiang
        // is shown, AttackUI is hidden and the saved key count drops from 3 to 0.
        GameObject.Find("Enemy").SetActive(false);
        Engine.Run(1.48f);
        Assert.False(ui.Win.activeSelf);
        Engine.Run(0.04f);
        Assert.True(ui.Win.activeSelf && ui.ChouJiang.activeSelf && !ui.AttackUI.activeSelf);
        Assert.Equal(0, DataStorage.ins.GetDataKey());
        // One more frame moves the saved level from 3 to 4 and the UI level to 2, and prints the
        // interstitial and banner calls.
        string printed = World.Printed(Engine.Frame);
        Assert.Equal((4, 2), (DataStorage.ins.GetDataLevel(), DataStorage.ins.GetDataLevelUI()));
        Assert.Contains("Android: ShowChaPing(1000)", printed);
        Assert.Contains("Android: SetVisableBanner(1)", printed);
    }

    [Fact]
    public void DeathDropsCoinsAndKeyAndShowsGameOverAndRevivesForCoinsOrVideo()
    {
        var player = World.Level(3);
        var ui = GameUI.ins;
        Engine.Frame();
        // A key dropped on the player is picked up within one frame and saves a key count of 1.
        Object.Instantiate(player.keyObj, player.transform.position, Quaternion.identity);
        Engine.Frame();
        Assert.Equal(1, DataStorage.ins.GetDataKey());
        // With 14 coins collected, dying hides the player and retags it "tou". It spawns four coin
        // movers, clears the saved key, and leaves a Key and a diequan clone in the scene.
        player.playerCoinAdd = 14;
        player.HP = 0;
        Engine.Frame();
        Assert.False(player.gameObject.activeSelf);
        Assert.Equal("tou", player.tag);
        Assert.Equal(4, Object.FindObjectsOfType<SetCoinMovePlayer>().Length);
        Assert.Equal(0, DataStorage.ins.GetDataKey());
        Assert.NotNull(GameObject.Find("Key(Clone)"));
        Assert.NotNull(GameObject.Find("diequan(Clone)"));
        // GameOver appears between 1.46 s and 1.50 s after death, and AttackUI is hidden with it.
        Engine.Run(1.46f);
        Assert.False(ui.GameOver.activeSelf);
        Engine.Run(0.04f);
        Assert.True(ui.GameOver.activeSelf && !ui.AttackUI.activeSelf);

        // SetFuhuo200 does nothing with 499 coins. With 600 it takes 500, leaving 100, and
        // restores the player with HP 6, the "player" tag and a white tou sprite.
        DataStorage.ins.SaveDataCoin(499);
        ui.SetFuhuo200();
        Assert.False(player.gameObject.activeSelf);
        DataStorage.ins.SaveDataCoin(600);
        ui.SetFuhuo200();
        Assert.Equal(100, DataStorage.ins.GetDataCoin());
        Assert.True(player.gameObject.activeSelf && !ui.GameOver.activeSelf && ui.AttackUI.activeSelf);
        Assert.Equal((6, "player", Color.white), (player.HP, player.tag, player.tou.color));
        player.transform.position = new Vector3(0, -20);

        var over = World.Hidden("over").AddComponent<GameOver>();
        // Each video revive prints ShowVideoAD(2) and restores the player with HP 6 within the
        // same call, whether it comes from GameUI or GameOver.
        foreach (var askVideo in new System.Action[] { ui.SetFuhuo, over.GetFuhuo })
        {
            player.HP = 0;
            Engine.Frame();
            Assert.Contains("Android: ShowVideoAD(2)", World.Printed(askVideo));
            Assert.True(player.gameObject.activeSelf);
            Assert.Equal(6, player.HP);
        }
        // After both revivals the saved key count is still 0, and exactly one dropped Key clone
        // with a box collider remains.
        Assert.Equal((0, 1), (DataStorage.ins.GetDataKey(), Object.FindObjectsOfType<BoxCollider2D>().Count(c => c.name == "Key(Clone)")));
    }

    [Fact]
    public void SoundQuitAndBackKey()
    {
        var storage = World.Storage();
        var sound = World.Add<AudioSource>("sound");
        var shengYing = sound.gameObject.AddComponent<SetShengYing>();
        shengYing.yes = new GameObject("yes");
        shengYing.no = new GameObject("no");
        // No saves 2 and, after a frame, sets guanbi, shows the "no" object and disables the
        // AudioSource. Yes reverses each of these and saves 1.
        shengYing.No();
        Assert.Equal(2, storage.GetDatashenyinYes());
        Engine.Frame();
        Assert.True(storage.guanbi && !shengYing.yes.activeSelf && shengYing.no.activeSelf && !sound.enabled);
        shengYing.Yes();
        Engine.Frame();
        Assert.True(!storage.guanbi && sound.enabled);
        Assert.Equal(1, storage.GetDatashenyinYes());

        var quit = World.Add<Button>("quit").gameObject.AddComponent<SetQui>();
        Engine.Frame();
        // Pressing the quit button prints Application.Quit; Diyici saves 2 as the first-run value.
        Assert.Contains("Application.Quit", World.Printed(() => Engine.PressButton(quit.gameObject)));
        quit.Diyici();
        Assert.Equal(2, storage.GetDataFirst());

        var ads = Android_Unity_Ads.m_Android_Unity_Ads;
        // Between them, the Escape press and the Quit and HuTui bridge calls must print
        // OutGame(0), OutGame(1) and SetHuiTui().
        string printed = World.Printed(() =>
        {
            Engine.Press(KeyCode.Escape);
            Engine.Frame();
            ads.Quit();
            ads.HuTui();
        });
        Assert.Contains("Android: OutGame(0)", printed);
        Assert.Contains("Android: OutGame(1)", printed);
        Assert.Contains("Android: SetHuiTui()", printed);
    }

    [Fact]
    public void AdsBridgeKeepsOneInstanceAndAnswersItsCalls()
    {
        var storage = World.Storage();
        var ads = Android_Unity_Ads.m_Android_Unity_Ads;
        var second = World.Add<Android_Unity_Ads>("Android_Unity_Ads").gameObject;
        Assert.Contains("Android: SetHuiTuiID()", World.Printed(Engine.Frame));
        // Unity's == reports a destroyed object as null. This shows that the second bridge object
        // was removed while the original instance stayed registered.
        Assert.True(second == null);
        Assert.Same(ads, Android_Unity_Ads.m_Android_Unity_Ads);

        // The static ChaPing_Id and SMSID values are passed into the printed interstitial and sms
        // calls, as 7 and 3 here.
        Android_Unity_Ads.ChaPing_Id = 7;
        Android_Unity_Ads.SMSID = 3;
        string printed = World.Printed(() =>
        {
            Android_Unity_Ads.HengFuShow(0);
            Android_Unity_Ads.HengFuClose(1);
            Android_Unity_Ads.ChaPingShow();
            Android_Unity_Ads.SMS();
        });
        foreach (var call in new[] { "SetShowBanner(0)", "SetVisableBanner(1)", "ShowChaPing(7)", "sms(3)" })
            Assert.Contains("Android: " + call, printed);
        Assert.Equal(0, storage.GetDataSmsPlay());

        World.Add<GameShop>("shop");
        // With a GameShop present, video results "3" and "4" together leave 100 saved coins.
        ads.VideoHandleAds("3");
        ads.VideoHandleAds("4");
        Assert.Equal(100, storage.GetDataCoin());
        // HuiTuiID is private, so it is read by reflection; VideoHandleAds1 stores the parsed
        // argument, "1" as 1 and "0" as 0.
        var huiTui = typeof(Android_Unity_Ads).GetField("HuiTuiID", BindingFlags.NonPublic | BindingFlags.Instance);
        ads.VideoHandleAds1("1");
        Assert.Equal(1, huiTui.GetValue(ads));
        ads.VideoHandleAds1("0");
        Assert.Equal(0, huiTui.GetValue(ads));
        // Any smsHandle call here saves 1 as the sms-played flag.
        ads.smsHandle("x");
        Assert.Equal(1, storage.GetDataSmsPlay());
    }
}
