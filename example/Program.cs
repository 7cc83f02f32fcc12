// Plays Unity's part for one short run: each scene's objects are built when it loads, as Unity would
// load them from the scene; the game starts from the main menu, the player is sent at the enemy and
// the frames run until the level is won.
using System;
using DynamicLight2D;
using Pathfinding;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs one scripted play-through without a device. Scenes.Build is hooked to scene loads, and the
/// main menu is loaded. The game is then started and a click is placed on the enemy. Frames are
/// stepped until the win panel is active or 1500 frames have passed. The kill text, coins and level
/// are printed, and the exit code is 0 when won and 1 otherwise.
/// </summary>
public static class Program
{
    public static int Main()
    {
        // The handler must be hooked first. LoadScene only records the name, and the scene's
        // objects exist only because Build runs when Engine performs the load at the end of a
        // frame.
        SceneManager.sceneLoaded += Scenes.Build;
        SceneManager.LoadScene("Main");
        // The first frame performs the load and creates the menu objects, each woken as it is
        // added. The second frame sends them Start before StartGame is called.
        Engine.Frame();
        Engine.Frame();
        GameUI.ins.StartGame();
        Engine.Frame();
        // The mouse-up lasts for the next frame only, since Frame clears input at its end.
        // Camera.ScreenToWorldPoint returns its argument, so the enemy's world position serves as
        // the screen point.
        Engine.Click(GameObject.Find("Enemy").transform.position);
        var win = GameUI.ins.Win;
        // At 0.02 s a frame, 1500 frames allow at most 30 seconds of game time.
        for (int frame = 0; frame < 1500 && !win.activeSelf; frame++) Engine.Frame();
        // An object activated during the last frame is only sent Start at the beginning of the
        // next one. This frame lets SetWin start before the results are read.
        Engine.Frame();
        Console.WriteLine($"Kills {GameUI.ins.AttackEnemy.text}, coins {DataStorage.ins.GetDataCoin()}, level {DataStorage.ins.GetDataLevel()}: "
            + (win.activeSelf ? "won" : "not won"));
        return win.activeSelf ? 0 : 1;
    }
}

/// <summary>The objects of the scenes that the run passes through.</summary>
public static class Scenes
{
    public static void Build(Scene scene, LoadSceneMode mode)
    {
        Console.WriteLine("Loaded " + scene.name);
        if (scene.name == "Main") MainMenu();
        else Level();
    }

    static void MainMenu()
    {
        var ads = new GameObject("Android_Unity_Ads");
        ads.AddComponent<Android_Unity_Ads>();
        new GameObject("DataStorage").AddComponent<DataStorage>().ads = ads;
        new GameObject("GameUI").AddComponent<GameUI>().enemyObj = new GameObject[0];
    }

    public static void Level()
    {
        // This is registered before anything loads the path, so Resources.Load returns this coin
        // prefab instead of a blank placeholder.
        Engine.AddResource("player/coinEnemy", Prefab<SetCoinMovePlayer>("coinEnemy", "cion", true));
        Object<BoxCollider2D>("Map", new Vector3(0, 0), "Map").size = new Vector2(40, 40);

        // The player's box is a trigger, so its contacts arrive as trigger messages, not
        // collisions.
        var player = Object<BoxCollider2D>("Player1", new Vector3(0, -8), "player");
        player.isTrigger = true;
        player.gameObject.AddComponent<Seeker>();
        // Both movers start disabled, so they get no Update and the player does not walk until one
        // is enabled.
        player.gameObject.AddComponent<AILerp>().enabled = false;
        player.gameObject.AddComponent<AIPath>().enabled = false;
        player.gameObject.AddComponent<AIDestinationSetter>();
        player.gameObject.AddComponent<LineRenderer>();
        player.gameObject.AddComponent<Animator>();
        player.gameObject.AddComponent<AudioSource>();
        player.gameObject.AddComponent<CharacterController>();
        var ai = player.gameObject.AddComponent<PlayerAI>();
        ai.tou = Object<SpriteRenderer>("tou", player.transform.position, parent: player.transform);
        ai.zuo = Object<SpriteRenderer>("zuo", player.transform.position, parent: player.transform);
        ai.you = Object<SpriteRenderer>("you", player.transform.position, parent: player.transform);
        ai.playerUIMain = new[] { ai.tou, ai.zuo, ai.you };
        ai.playerUI = Sprites();
        ai.playerUI1 = Sprites();
        ai.playerUI2 = Sprites();
        ai.playerUI3 = Sprites();
        ai.startPos = new GameObject("startPos");
        ai.startPos.transform.position = player.transform.position;
        ai.target = ai.startPos.transform;
        ai.MapObj = new GameObject("MapObj");
        ai.MapObj.SetActive(false);
        ai.keyShengying = new GameObject("keyShengying");
        ai.keyShengying.SetActive(false);
        ai.quan = Prefab<SetQuan>("quan");
        ai.diequan = Prefab<SetQuan>("diequan");
        ai.StartPlayerquan = Prefab<SetQuan>("StartPlayerquan");
        ai.DieObjPos = Prefab<SetDiePos>("EnemyDiePos");
        ai.keyObj = Prefab<BoxCollider2D>("Key", "Key");
        ai.keyObj.GetComponent<BoxCollider2D>().isTrigger = true;

        var enemy = Object<BoxCollider2D>("Enemy", new Vector3(0, 4), "Enemy").gameObject;
        enemy.AddComponent<CapsuleCollider2D>();
        enemy.AddComponent<BoxCollider2D>();
        enemy.AddComponent<AIPath>();
        enemy.AddComponent<AIDestinationSetter>();
        enemy.AddComponent<Animator>();
        enemy.AddComponent<AudioSource>();
        enemy.AddComponent<Look2D>();
        var enemyAI = enemy.AddComponent<EnemyAI>();
        // The light sits at the enemy's (0, 4) with the default radius of 5. The player at (0, -8)
        // is 12 units away, so it starts outside the field of view.
        enemyAI.light2dName = Object<DynamicLight>("EnemyLight", enemy.transform.position, parent: enemy.transform).gameObject;
        enemyAI.obj = enemy;
        enemyAI.ranPos = new GameObject("ranPos");
        enemyAI.EnemyPos = new GameObject("EnemyPos");
        enemyAI.pos = new GameObject[8];
        // These are eight points on a circle of radius 8 around the origin, 45 degrees apart: i =
        // 0 gives (8, 0), i = 1 about (5.66, 5.66), and i = 2 about (0, 8).
        for (int i = 0; i < 8; i++)
        {
            enemyAI.pos[i] = new GameObject("pos" + i);
            enemyAI.pos[i].transform.position = new Vector3(8 * (float)Math.Cos(i * Math.PI / 4), 8 * (float)Math.Sin(i * Math.PI / 4));
        }
        enemyAI.enemyDieQuan = Prefab<SetQuan>("enemyDieQuan");
        enemyAI.bullet = Prefab<EnemyBullet>("bullet", "bullet", true);
        enemyAI.bulletPos = new GameObject("bulletPos").transform;
        enemyAI.bulletPos.SetParent(enemy.transform);
        enemyAI.bulletPos.position = enemy.transform.position;

        var camera = Object<Camera>("Main Camera", new Vector3(0, -8, -10), "MainCamera");
        camera.gameObject.AddComponent<CameraMovement>();

        var ui = new GameObject("GameUI").AddComponent<GameUI>();
        ui.enemyObj = new[] { enemy };
        ui.Win = new GameObject("Win");
        ui.Win.SetActive(false);
        ui.Win.AddComponent<SetWin>();
        ui.GameOver = new GameObject("GameOver");
        ui.GameOver.SetActive(false);
        ui.AttackUI = new GameObject("AttackUI");
        ui.AttackEnemy = new GameObject("AttackEnemy").AddComponent<Text>();
        ui.KeyUi = new GameObject("KeyUi");
        ui.KeyUi.SetActive(false);
    }

    static T Object<T>(string name, Vector3 position, string tag = "Untagged", Transform parent = null) where T : Component
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.SetParent(parent);
        g.transform.position = position;
        return g.AddComponent<T>();
    }

    static GameObject Prefab<T>(string name, string tag = "Untagged", bool trigger = false) where T : Component
    {
        var g = Engine.Prefab(name);
        g.tag = tag;
        g.AddComponent<T>();
        if (trigger) g.AddComponent<BoxCollider2D>().isTrigger = true;
        return g;
    }

    static Sprite[] Sprites() => new[] { new Sprite(), new Sprite(), new Sprite() };
}
