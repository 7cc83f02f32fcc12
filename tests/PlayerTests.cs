/*
 * Tests player and enemy behaviour in the level World.Level(3) builds. The cases cover how clicks
 * and touches pick the AIDestinationSetter target, how the saved character sets speed, HP and
 * sprites, how coin and key pickups update DataStorage, and how bullets or contact change HP,
 * coins and kill counts. Time moves through Engine.Frame and Engine.Run, and spawned effects are
 * found by their "(Clone)" names.
 */
using Pathfinding;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void ClicksAndTouchesChooseTheTargetAndThePlayerWalksThere()
    {
        var player = World.Level(3);
        var setter = player.GetComponent<AIDestinationSetter>();
        var enemy = GameObject.Find("Enemy");
        var tou = World.Tagged("tou", new Vector3(6, -8));
        var jiaoxue = World.Tagged("jiaoxue", new Vector3(-6, -8));
        Engine.Frame();
        // Clicking a "tou" object targets it and moves startPos there, while clicking "jiaoxue"
        // targets it but leaves startPos where it was. Clicking empty space at (10, 10) targets
        // startPos itself.
        Engine.Click(tou.transform.position);
        Engine.Run(0.04f);
        Assert.Same(tou.transform, setter.target);
        Assert.Equal(tou.transform.position, player.startPos.transform.position);
        Engine.Click(jiaoxue.transform.position);
        Engine.Run(0.04f);
        Assert.Same(jiaoxue.transform, setter.target);
        Assert.Equal(tou.transform.position, player.startPos.transform.position);
        Engine.Click(new Vector3(10, 10));
        Engine.Run(0.04f);
        Assert.Same(player.startPos.transform, setter.target);
        // A touch on the enemy targets it and moves startPos to it. Later clicks and touches at
        // (30, 30) must print no exception and keep the enemy as the target.
        Engine.Touch(enemy.transform.position);
        Engine.Frame();
        Assert.Same(enemy.transform, setter.target);
        Assert.Equal(enemy.transform.position, player.startPos.transform.position);
        string printed = World.Printed(() =>
        {
            Engine.Click(new Vector3(30, 30));
            Engine.Frame();
            Engine.Touch(new Vector3(30, 30));
            Engine.Frame();
        });
        Assert.DoesNotContain("Exception", printed);
        Assert.Same(enemy.transform, setter.target);

        // After 0.5 s, one frame moves the player up by (3 + 5) × 0.02 = 0.16 units. The
        // LineRenderer then has two points ending at the enemy.
        Engine.Run(0.5f);
        float y = player.transform.position.y;
        Engine.Frame();
        Assert.Equal(y + (3 + 5) * 0.02f, player.transform.position.y, 0.001f);
        var line = player.GetComponent<LineRenderer>();
        Assert.Equal(2, line.positionCount);
        Assert.Equal(enemy.transform.position, line.GetPosition(1));

        var meng = World.Add<Button>("SetMeng").gameObject.AddComponent<SetMeng>();
        meng.GetComponent<Button>().onClick.AddListener(meng.SetPlayerQuan);
        // The first press shows MapObj and spawns StartPlayerquan. With saved level 1, a press
        // still shows MapObj, but the next frame hides it again.
        Engine.PressButton(meng.gameObject);
        Assert.True(player.MapObj.activeSelf);
        Assert.NotNull(GameObject.Find("StartPlayerquan(Clone)"));
        DataStorage.ins.SaveDataLevel(1);
        player.MapObj.SetActive(false);
        Engine.PressButton(meng.gameObject);
        Assert.True(player.MapObj.activeSelf);
        Engine.Frame();
        Assert.False(player.MapObj.activeSelf);
    }

    [Theory]
    [InlineData(0, 3, 6)]
    [InlineData(1, 12, 5)]
    [InlineData(2, 12, 7)]
    [InlineData(3, 15, 5)]
    [InlineData(4, 15, 7)]
    public void TheSavedCharacterSetsSpritesSpeedAndHP(int character, float speed, int hp)
    {
        var player = World.Level(3);
        DataStorage.ins.SaveDataPlayer(character);
        var inspector = player.playerUIMain[0].sprite = new Sprite();
        Engine.Frame();
        Assert.Equal((speed, hp), (player.GetComponent<AILerp>().speed, player.HP));
        // Character 0 keeps the sprite set in the inspector. Characters 1 to 4 copy slots 0 and 2
        // from playerUI, playerUI1, playerUI2 or playerUI3 in that order.
        var sprites = new[] { null, player.playerUI, player.playerUI1, player.playerUI2, player.playerUI3 }[character];
        Assert.Same(character == 0 ? inspector : sprites[0], player.playerUIMain[0].sprite);
        if (character > 0) Assert.Same(sprites[2], player.playerUIMain[2].sprite);
    }

    [Fact]
    public void CoinsFlyToThePlayerAndKeysShowTheirPanels()
    {
        var player = World.Level(3);
        Engine.Frame();
        var coin = (GameObject)Object.Instantiate(Resources.Load("player/coinEnemy", typeof(GameObject)), new Vector3(5, -8), Quaternion.identity);
        // A coin spawned at (5, -8) still exists at 0.5 s and is gone by 0.6 s, adding 1 both to
        // saved coins and to playerCoinAdd.
        Engine.Run(0.5f);
        Assert.True(coin != null);
        Engine.Run(0.1f);
        Assert.True(coin == null);
        Assert.Equal((1, 1), (DataStorage.ins.GetDataCoin(), player.playerCoinAdd));

        // A key is taken in one frame: it is destroyed, KeyUi and keyShengying are shown, and the
        // saved key count becomes 1. keyShengying hides within 0.5 s and KeyUi within 2 s.
        var key = Object.Instantiate(player.keyObj, player.transform.position, Quaternion.identity);
        Engine.Frame();
        Assert.True(key == null && GameUI.ins.KeyUi.activeSelf && player.keyShengying.activeSelf);
        Assert.Equal(1, DataStorage.ins.GetDataKey());
        Engine.Run(0.5f);
        Assert.False(player.keyShengying.activeSelf);
        Engine.Run(1.5f);
        Assert.False(GameUI.ins.KeyUi.activeSelf);
        // With guanbi set, a second key still counts, giving 2, but keyShengying stays hidden.
        DataStorage.ins.guanbi = true;
        Object.Instantiate(player.keyObj, player.transform.position, Quaternion.identity);
        Engine.Frame();
        Assert.Equal(2, DataStorage.ins.GetDataKey());
        Assert.False(player.keyShengying.activeSelf);
    }

    [Fact]
    public void BulletsFlyUpTheirAxisAndEachHitCostsOneHP()
    {
        var player = World.Level(3);
        var enemy = GameObject.Find("Enemy").GetComponent<EnemyAI>();
        Engine.Frame();
        // A bullet from an enemy turned 180° starts at the enemy and is at y = 3.6 one frame
        // later. Within 0.6 s it hits the player, lowering HP from 6 to 5, turning zuo red,
        // placing the player at y = -8.5 and spawning a quan effect.
        enemy.transform.eulerAngles = new Vector3(0, 0, 180);
        enemy.OnFire();
        var bullet = GameObject.Find("bullet(Clone)");
        Assert.Equal(enemy.transform.position, bullet.transform.position);
        Engine.Frame();
        Assert.Equal(3.6f, bullet.transform.position.y, 0.001f);
        Engine.Run(0.6f);
        Assert.True(bullet == null);
        Assert.Equal((5, Color.red), (player.HP, player.zuo.color));
        Assert.Equal(-8.5f, player.transform.position.y, 0.001f);
        Assert.NotNull(GameObject.Find("quan(Clone)"));

        // A bullet fired from an unrotated enemy survives 2.48 s and is gone by 2.52 s.
        enemy.transform.eulerAngles = Vector3.zero;
        enemy.OnFire();
        bullet = GameObject.Find("bullet(Clone)");
        Engine.Run(2.48f);
        Assert.True(bullet != null);
        Engine.Run(0.04f);
        Assert.True(bullet == null);

        var addAI = World.Hidden("EnemyAdd").AddComponent<EnemyAddAI>();
        addAI.bullet = enemy.bullet;
        addAI.bulletPos = new[] { new GameObject("left").transform, new GameObject("right").transform };
        // EnemyAddAI fires one bullet per bulletPos entry, so two positions give two EnemyBullets.
        addAI.OnFire();
        Assert.Equal(2, Object.FindObjectsOfType<EnemyBullet>().Length);
    }

    [Fact]
    public void TouchingAnEnemyKillsItForCoinsAndTouchingItsHeadCountsIt()
    {
        var player = World.Level(3);
        var enemy = GameObject.Find("Enemy");
        var second = Object.Instantiate(enemy, new Vector3(12, 12), Quaternion.identity);
        second.name = "Enemy (2)";
        Engine.Frame();
        // Stepping onto the enemy spawns 25 coin movers and three effect clones. It disables the
        // enemy, its collider and its AIPath, and counts one kill both on the player and in
        // storage; the 25 coins are saved 0.04 s later.
        player.transform.position = enemy.transform.position;
        Engine.Frame();
        Assert.Equal(25, Object.FindObjectsOfType<SetCoinMovePlayer>().Length);
        Assert.NotNull(GameObject.Find("EnemyDiePos(Clone)"));
        Assert.NotNull(GameObject.Find("enemyDieQuan(Clone)"));
        Assert.NotNull(GameObject.Find("wenhao(Clone)"));
        Assert.False(enemy.activeSelf || enemy.GetComponent<CapsuleCollider2D>().enabled || enemy.GetComponent<AIPath>().enabled);
        Assert.Equal((1, 1), (player.attackenemy, DataStorage.ins.GetDataEnemy()));
        Engine.Run(0.04f);
        Assert.Equal(25, DataStorage.ins.GetDataCoin());

        // A "tou"-tagged collider at the player's position raises only the saved enemy count, to
        // 2. Touching the second enemy raises attackenemy to 2.
        World.Tagged("tou", player.transform.position);
        Engine.Frame();
        Assert.Equal(2, DataStorage.ins.GetDataEnemy());
        player.transform.position = second.transform.position;
        Engine.Frame();
        Assert.Equal(2, player.attackenemy);
    }
}
