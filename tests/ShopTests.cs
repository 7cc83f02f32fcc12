/*
 * Tests the shop-side screens against DataStorage: SetTask progress and rewards, GameShop
 * character choice and random companion draws, SetBaoXiangUI chest opening, and the DrawUI,
 * KeyAds, SetYaoShi and GameJiangLiUI panels. Each test starts from World.Storage and wires the
 * component's public fields to plain GameObject, Text, Slider and Image instances. It then reads
 * both the saved values and which objects are active.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    static Image Slot(string name) => World.Add<Image>(name);

    [Fact]
    public void TasksShowProgressPayAndDoubleTheirGoals()
    {
        var storage = World.Storage();
        var task = World.Add<SetTask>("SetTask");
        task.Task1Bnt = World.Hidden("Task1Bnt");
        task.Task3Bnt = World.Hidden("Task3Bnt");
        task.Task1BntNo = World.Hidden("Task1BntNo");
        task.Task3BntNo = World.Hidden("Task3BntNo");
        var collect = World.Add<UICurrencyCollect>("Task2BntNo");
        task.Task2BntNo = collect.gameObject;
        collect.coin = World.Hidden("coin");
        collect.target = new GameObject("target").transform;
        collect.target.position = new Vector3(5, 0);
        task.taskDieNumText1 = World.Text();
        task.taskDieNumText3 = World.Text();
        task.coinText = World.Text();
        task.LevelNumText = World.Text();
        task.slider = World.Add<Slider>("slider");
        storage.SaveDataEnemy(10);
        storage.SaveDataLevelUI(2);
        storage.SaveDataCoin(250);
        // With 10 enemies, UI level 2 and 250 coins, the texts read "10/10", "2/4" and "250/1000".
        // The slider is 250 / 1000 = 0.25, and only the first task's button is shown.
        Engine.Frame();
        Assert.Equal(("10/10", "2/4", "250/1000"), (task.taskDieNumText1.text, task.taskDieNumText3.text, task.coinText.text));
        Assert.Equal(0.25f, task.slider.value);
        Assert.True(task.Task1Bnt.activeSelf && !task.Task3Bnt.activeSelf);

        // Claiming task 1 adds 100 coins within 0.96 s, stores the current enemy count of 20 and
        // swaps the button for Task1BntNo. Task1Bnt is back by 1.02 s.
        task.SetRenwu(1);
        storage.SaveDataEnemy(20);
        Engine.Run(0.96f);
        Assert.Equal((350, 20), (storage.GetDataCoin(), storage.GetDataGuidingEnemy()));
        Assert.True(task.Task1BntNo.activeSelf && !task.Task1Bnt.activeSelf);
        Engine.Run(0.06f);
        Assert.True(task.Task1Bnt.activeSelf);
        // Claiming task 3 adds another 100 coins, reaching 450, and saves a task level of 8, twice
        // the 4 shown in "2/4".
        task.SetRenwu(3);
        Assert.Equal((450, 8), (storage.GetDataCoin(), storage.GetDataTaskLevel()));
        Assert.True(task.Task3BntNo.activeSelf && !task.Task3Bnt.activeSelf);

        // After one frame with PlayerNull set to 2 and 1000 coins, the saved player number becomes
        // 2000.
        storage.SaveDataPlayerNull(2);
        storage.SaveDataCoin(1000);
        Engine.Frame();
        Assert.Equal(2000, storage.GetDataPlayerNum());

        // The video reward prints ShowVideoAD(1) and adds 100 coins. Its coin effect shows at once
        // and within 0.06 s ends hidden at the target position.
        Assert.Contains("Android: ShowVideoAD(1)", World.Printed(task.Adsship));
        Assert.Equal(1100, storage.GetDataCoin());
        Assert.True(collect.coin.activeSelf);
        Engine.Run(0.06f);
        Assert.True(!collect.coin.activeSelf && collect.coin.transform.position == collect.target.position);
    }

    [Fact]
    public void ShopSavesTheCharacterAndDrawsEachCompanionOnce()
    {
        var storage = World.Storage();
        var shop = World.Hidden("shop");
        var gameShop = shop.AddComponent<GameShop>();
        gameShop.SetsuijiCion = new GameObject("SetsuijiCion");
        gameShop.SetSuiPianBtn = Slot("SetSuiPianBtn").gameObject;
        gameShop.SetPlayer = new[] { Slot("p1"), Slot("p2"), Slot("p3") }.Select(i => i.gameObject).ToArray();
        gameShop.objPlayerBtn = new[] { World.Hidden("companion1"), World.Hidden("companion2") };
        gameShop.objBtn = new[] { new GameObject("locked1"), new GameObject("locked2") };
        gameShop.text = World.Text();
        gameShop.space = new[] { new Sprite(), new Sprite() };
        // Slots 0 to 2 are the SetPlayer images and slot 3 is SetSuiPianBtn; the chosen slot
        // carries space[1].
        Sprite Marked(int slot) => (slot < 3 ? gameShop.SetPlayer[slot] : gameShop.SetSuiPianBtn).GetComponent<Image>().sprite;

        // Opening the shop with saved character 3 marks slot 2, shows companion2 and hides its
        // locked2 cover.
        storage.SaveDataPlayer(3);
        shop.SetActive(true);
        Assert.Same(gameShop.space[1], Marked(2));
        Assert.True(gameShop.objPlayerBtn[1].activeSelf && !gameShop.objBtn[1].activeSelf);
        var choose = new Action[] { gameShop.OnPlayer, gameShop.OnPlayer1, gameShop.OnPlayer2, gameShop.OnPlayer3 };
        // Each choice saves i + 1 and leaves exactly slot i marked, for example OnPlayer2 saves 3
        // and marks slot 2.
        for (int i = 0; i < 4; i++)
        {
            choose[i]();
            Assert.Equal(i + 1, storage.GetDataPlayer());
            Assert.Equal(i, Enumerable.Range(0, 4).Single(slot => Marked(slot) == gameShop.space[1]));
        }

        // A draw without enough coins hides SetsuijiCion, which is shown again by 0.2 s.
        gameShop.SetOnSuijiPlayer();
        Assert.False(gameShop.SetsuijiCion.activeSelf);
        Engine.Run(0.2f);
        Assert.True(gameShop.SetsuijiCion.activeSelf);

        // Each draw costs 5000 and unlocks one companion not yet held. After both are drawn, the
        // player number is 10000 and a third draw leaves the 2000 coins alone.
        storage.SaveDataCoin(12000);
        gameShop.SetOnSuijiPlayer();
        Assert.Equal((7000, 1), (storage.GetDataCoin(), storage.GetDataPlayer2() + storage.GetDataPlayer3()));
        gameShop.SetOnSuijiPlayer();
        Assert.Equal((2000, 1, 1), (storage.GetDataCoin(), storage.GetDataPlayer2(), storage.GetDataPlayer3()));
        Assert.Equal(10000, storage.GetDataPlayerNum());
        gameShop.SetOnSuijiPlayer();
        Assert.Equal(2000, storage.GetDataCoin());

        // The shop's video prints ShowVideoAD(3) and adds 100 coins, so the text reads
        // "2100/10000" after a frame.
        Assert.Contains("Android: ShowVideoAD(3)", World.Printed(gameShop.SetAds));
        Engine.Frame();
        Assert.Equal("2100/10000", gameShop.text.text);
    }

    [Fact]
    public void ChestsSpendKeysForPrizesAndKeysAndFragmentsShow()
    {
        var storage = World.Storage();
        var sprites = Enumerable.Range(0, 10).Select(_ => new Sprite()).ToArray();
        // The coins and fragments arrays give the prize for each sprite index, for example index 5
        // pays 300 coins and index 2 pays 5 fragments.
        int[] coins = { 0, 0, 0, 20, 0, 300, 200, 10, 40, 100 }, fragments = { 0, 1, 5, 0, 3, 0, 0, 0, 0, 0 };
        SetBaoXiangUI Chest()
        {
            var chest = new GameObject("chest", typeof(RectTransform), typeof(Image), typeof(Animation)).AddComponent<SetBaoXiangUI>();
            chest.spritesBtnUI = sprites;
            return chest;
        }
        var chest = Chest();
        // With no keys, opening a chest sets no sprite.
        chest.OnSetRanBaoXiang();
        Assert.Null(chest.GetComponent<Image>().sprite);
        storage.SaveDataKeyNum(9);
        // Each fresh chest is opened twice, yet it spends only one key and adds one to the box
        // count. It pays the prize for the sprite it shows, and ends with its Animation stopped.
        for (int boxes = 1; boxes <= 9; boxes++)
        {
            if (boxes > 1) chest = Chest();
            int coin = storage.GetDataCoin(), fragment = storage.GetDataPlayergangtiexia();
            chest.OnSetRanBaoXiang();
            chest.OnSetRanBaoXiang();
            int draw = Array.IndexOf(sprites, chest.GetComponent<Image>().sprite);
            Assert.Equal((9 - boxes, boxes), (storage.GetDataKeyNum(), storage.GetDataBoxNum()));
            Assert.Equal((coin + coins[draw], fragment + fragments[draw]), (storage.GetDataCoin(), storage.GetDataPlayergangtiexia()));
            Assert.False(chest.GetComponent<Animation>().isPlaying);
        }
        var draw9 = World.Add<DrawUI>("DrawUI");
        (draw9.shouji, draw9.shiping, draw9.back) = (World.Hidden("shouji"), new GameObject("shiping"), new GameObject("back"));
        // After the box count is saved as 9 and two frames run, shouji is shown and shiping and
        // back are hidden.
        storage.SaveDataBoxNum(9);
        Engine.Frame();
        storage.SaveDataBoxNum(9);
        Engine.Frame();
        Assert.True(draw9.shouji.activeSelf && !draw9.shiping.activeSelf && !draw9.back.activeSelf);

        var panel = World.Hidden("KeyAds");
        var keyAds = panel.AddComponent<KeyAds>();
        (keyAds.back, keyAds.KeyUI, keyAds.thisObj) = (World.Hidden("back"), World.Hidden("KeyUI"), panel);
        panel.SetActive(true);
        // KeyAds shows its back button between 1.96 s and 2.0 s after the panel opens.
        Engine.Run(1.96f);
        Assert.False(keyAds.back.activeSelf);
        Engine.Run(0.04f);
        Assert.True(keyAds.back.activeSelf);
        // The chests spent all nine keys, so AddKey takes the key count from 0 to 3. It then shows
        // KeyUI and hides both the panel and back.
        keyAds.AddKey();
        Assert.Equal(3, storage.GetDataKeyNum());
        Assert.True(keyAds.KeyUI.activeSelf && !panel.activeSelf && !keyAds.back.activeSelf);

        var yaoShi = World.Add<SetYaoShi>("SetYaoShi");
        yaoShi.sprites = new[] { new GameObject("key1"), new GameObject("key2") };
        yaoShi.image = new[] { new GameObject("empty1"), new GameObject("empty2") };
        // With n keys saved, n - 1 key sprites and 3 - n empty slots are shown, for example 2 keys
        // give one of each.
        for (int keys = 1; keys <= 3; keys++)
        {
            storage.SaveDataKey(keys);
            Engine.Frame();
            Assert.Equal(keys - 1, yaoShi.sprites.Count(s => s.activeSelf));
            Assert.Equal(3 - keys, yaoShi.image.Count(s => s.activeSelf));
        }

        var reward = World.Add<GameJiangLiUI>("GameJiangLiUI");
        (reward.slider, reward.text, reward.objText) = (World.Add<Slider>("slider"), World.Text(), World.Hidden("count"));
        reward.objText.AddComponent<Text>();
        reward.obj = new[] { new GameObject("locked"), World.Hidden("unlocked") };
        // Five fragments show "5/50" with the slider at 0.3.
        storage.SaveDataPlayergangtiexia(5);
        Engine.Frame();
        Assert.Equal((0.3f, "5/50"), (reward.slider.value, reward.text.text));
        // At 52 fragments the reward is taken: 52 - 50 leaves 2 saved, the slider is full, the
        // locked object hides, and the unlocked object and count show.
        storage.SaveDataPlayergangtiexia(52);
        Engine.Frame();
        Assert.Equal((1f, 2), (reward.slider.value, storage.GetDataPlayergangtiexia()));
        Assert.True(!reward.obj[0].activeSelf && reward.obj[1].activeSelf && reward.objText.activeSelf);
    }
}
