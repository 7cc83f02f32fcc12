/*
 * Drives EnemyAI and its helper scripts through levels 1 and 3. An enemy idles, then patrols its
 * pos points. It heads for the player on a reward level, for ranPos when the player is inactive,
 * and for a death marker when one appears. The player inside an enemy or scene light makes enemies
 * attack. Further tests cover the spawner, the tutorial steps with their reward flags, and the
 * wall sensors.
 */
using System.Linq;
using DynamicLight2D;
using Pathfinding;
using UnityEngine;
using Xunit;

public class EnemyTests
{
    [Fact]
    public void EnemiesIdleThenPatrolAndAnswerMarkersRewardLevelsAndTheLostPlayer()
    {
        var player = World.Level(3);
        var enemy = GameObject.Find("Enemy").GetComponent<EnemyAI>();
        var setter = enemy.GetComponent<AIDestinationSetter>();
        Engine.Frame();
        Assert.True(enemy.GetComponent<Animator>().GetBool("Idle"));
        Assert.NotEqual(0, enemy.transform.eulerAngles.z);
        // Here the idle lasts about 2 s: no target at 1.9 s, and a pos point by 2.0 s. EnemyAddAI
        // waits about 3 s.
        Engine.Run(1.9f);
        Assert.Null(setter.target);
        Engine.Run(0.1f);
        Assert.Contains(setter.target.gameObject, enemy.pos);

        // Each flag is checked one frame after it is set, and each is undone before the next case.
        // A reward level sends the enemy at the player; an inactive player sends it to ranPos.
        DataStorage.ins.jiangliLevel = true;
        Engine.Frame();
        Assert.Same(player.transform, setter.target);
        DataStorage.ins.jiangliLevel = false;
        player.gameObject.SetActive(false);
        Engine.Frame();
        Assert.Same(enemy.ranPos.transform, setter.target);
        player.gameObject.SetActive(true);

        // A death marker draws the enemy at speed 8 even while patrolling.
        var marker = Object.Instantiate(player.DieObjPos, new Vector3(8, 8), Quaternion.identity);
        Engine.Frame();
        Assert.Same(marker.transform, setter.target);
        Assert.Equal(8, enemy.GetComponent<AIPath>().maxSpeed);

        var enemyPos = World.Add<EnemyPos>("EnemyPos");
        enemyPos.pos = enemy.pos;
        // Without SetPos, SetEnemy leaves EnemyPos at the origin. With SetPos, it moves it onto
        // one of the enemy's pos points.
        enemyPos.SetEnemy();
        Assert.Equal(Vector3.zero, enemyPos.transform.position);
        enemyPos.SetPos = true;
        enemyPos.SetEnemy();
        Assert.Contains(enemyPos.transform.position, enemy.pos.Select(p => p.transform.position));
    }

    [Fact]
    public void ThePlayerInALightMakesEnemiesAttackAndLeavingItMakesThemChase()
    {
        var player = World.Level(3);
        var enemy = GameObject.Find("Enemy").GetComponent<EnemyAI>();
        Engine.Frame();
        var marker = Object.Instantiate(player.DieObjPos, new Vector3(8, 8), Quaternion.identity);
        Engine.Frame();
        player.transform.position = new Vector3(0, 0);
        Engine.Frame();
        // With the player at (0, 0), the marker from the frame before is gone, and the enemy
        // attacks from a standstill.
        Assert.True(marker == null);
        Assert.Equal("LightMaterialred", enemy.light2d.LightMaterial.name);
        Assert.True(enemy.GetComponent<Look2D>().enabled && enemy.GetComponent<AudioSource>().enabled);
        Assert.False(enemy.GetComponent<AIPath>().enabled);
        Assert.True(enemy.GetComponent<Animator>().GetBool("Attack"));

        player.transform.position = new Vector3(0, -100);
        Engine.Frame();
        Assert.Equal("LightMaterialYellow", enemy.light2d.LightMaterial.name);
        Assert.True(enemy.GetComponent<AIPath>().enabled);
        Assert.Equal(8, enemy.GetComponent<AIPath>().maxSpeed);
        Assert.Same(player.transform, enemy.GetComponent<AIDestinationSetter>().target);
        // After the player leaves, the enemy keeps the player as its target for about 5 s. At 4.9
        // s it still does; by 5.04 s it has gone back to ranPos.
        Engine.Run(4.9f);
        Assert.Same(player.transform, enemy.GetComponent<AIDestinationSetter>().target);
        Engine.Run(0.14f);
        Assert.Same(enemy.ranPos.transform, enemy.GetComponent<AIDestinationSetter>().target);

        // Two scene lights: i = 0 gives (20, 0) and i = 1 gives (-20, 0). Both are far enough from
        // the enemy that only the player's own position decides the outcome.
        var lights = new[] { "2DLight", "2DLight1" }.Select((name, i) =>
        {
            var light = World.Add<DynamicLight>(name);
            light.transform.position = new Vector3(20 - 40 * i, 0);
            return light;
        }).ToArray();
        World.Add<Set2DDL>("Set2DDL");
        World.Add<Set2DDdengguang>("Set2DDdengguang");
        Engine.Frame();
        // For each light, standing in it turns the light red, sets SetAttcke and switches off the
        // destination setter. Leaving turns it back to half-alpha white, clears SetAttcke and sets
        // the enemy chasing the player at speed 5, not 8.
        foreach (var light in lights)
        {
            player.transform.position = light.transform.position;
            Engine.Frame();
            Assert.Equal(new Color(255, 0, 0, 119 / 255f), light.LightColor);
            Assert.True(EnemyAI.ins.SetAttcke);
            Assert.False(enemy.GetComponent<AIDestinationSetter>().enabled);
            player.transform.position = new Vector3(0, -100);
            Engine.Frame();
            Assert.Equal(new Color(255, 255, 255, 0.5f), light.LightColor);
            Assert.False(EnemyAI.ins.SetAttcke);
            Assert.Equal(5, enemy.GetComponent<AIPath>().maxSpeed);
            Assert.Same(player.transform, enemy.GetComponent<AIDestinationSetter>().target);
        }
    }

    [Fact]
    public void AddEnemySpawnsTwoEnemiesAtItsPointsEachSentToAPoint()
    {
        World.Storage();
        var spawner = new GameObject("AddEnemy");
        // Seven spawn points are children at x 0 to 6. The test checks that exactly two enemies
        // appear, each placed on one of these points and sent to one of them.
        for (int i = 0; i < 7; i++)
        {
            var point = new GameObject("point" + i);
            point.transform.SetParent(spawner.transform);
            point.transform.position = new Vector3(i, 0);
        }
        var prefab = Engine.Prefab("Spawned");
        prefab.AddComponent<AIDestinationSetter>();
        spawner.AddComponent<AddEnemy>().Enemy = new[] { prefab };
        Engine.Frame();
        var spawned = Object.FindObjectsOfType<AIDestinationSetter>();
        Assert.Equal(2, spawned.Length);
        var points = spawner.transform.Cast<Transform>().ToList();
        foreach (var s in spawned)
        {
            Assert.Contains(s.transform.position, points.Select(p => p.position));
            Assert.Contains(s.target, points);
        }
    }

    [Fact]
    public void TutorialAndRewardLevels()
    {
        var player = World.Level(1);
        var enemy = GameObject.Find("Enemy").GetComponent<EnemyAI>();
        // The copy is renamed "Enemy (1)" and given its own ranPos at (-10, 6), 4 units below its
        // start at (-10, 10). Its starting target is its EnemyPos.
        var guide = Object.Instantiate(enemy.gameObject, new Vector3(-10, 10), Quaternion.identity).GetComponent<EnemyAI>();
        guide.name = "Enemy (1)";
        guide.ranPos.transform.position = new Vector3(-10, 6);
        guide.GetComponent<AIDestinationSetter>().target = guide.EnemyPos.transform;
        GameUI.ins.enemyObj = new[] { enemy.gameObject, guide.gameObject };
        (player.JiaoxueShou, player.JiaoxueShou1, player.JiaoxueShou2) = (new GameObject("hand"), World.Hidden("hand1"), World.Hidden("hand2"));
        // In the tutorial level the first enemy stands still at speed 0.
        Engine.Run(0.1f);
        Assert.Equal(0, enemy.GetComponent<AIPath>().maxSpeed);
        Assert.True(enemy.GetComponent<Animator>().GetBool("Idle"));

        // Touching the first enemy sets Setjiaoxue on the guide and hides the first hand. On the
        // next frame the guide runs at speed 8, and 1 s later it has reached (-10, 6), idles and
        // has turned.
        player.transform.position = enemy.transform.position;
        Engine.Frame();
        Assert.True(guide.Setjiaoxue && !player.JiaoxueShou.activeSelf);
        Engine.Frame();
        Assert.Equal(8, guide.GetComponent<AIPath>().maxSpeed);
        Assert.True(guide.GetComponent<Animator>().GetBool("Run"));
        Engine.Run(1f);
        Assert.Equal(new Vector3(-10, 6), guide.transform.position);
        Assert.True(player.JiaoxueShou1.activeSelf && guide.GetComponent<Animator>().GetBool("Idle"));
        Assert.NotEqual(0, guide.transform.eulerAngles.z);

        // A second Enemy-tagged object named "123" works as the next tutorial step. Touching it
        // turns on both the enemy's and the head's colliders, hides the step and the second hand,
        // shows the third hand and sets jiaoxueSet.
        var step = World.Tagged("Enemy", new Vector3(30, 30));
        step.name = "123";
        player.jiaoxueEnemy = enemy.gameObject;
        player.jiaoxueEnemyTou = World.Tagged("tou", new Vector3(40, 40));
        player.jiaoxueEnemyTou.GetComponent<BoxCollider2D>().enabled = false;
        player.transform.position = step.transform.position;
        Engine.Frame();
        Assert.True(enemy.GetComponent<BoxCollider2D>().enabled && player.jiaoxueEnemyTou.GetComponent<BoxCollider2D>().enabled);
        Assert.True(!step.activeSelf && !player.JiaoxueShou1.activeSelf && player.JiaoxueShou2.activeSelf && enemy.jiaoxueSet);

        var start = World.Add<BoxCollider2D>("start");
        start.gameObject.AddComponent<SetjiaoxueStart>();
        // SetjiaoxueStart keeps its collider off until about 9 s: still off at 8.98 s, on again by
        // 9.02 s.
        Engine.Run(8.98f);
        Assert.False(start.enabled);
        Engine.Run(0.04f);
        Assert.True(start.enabled);

        // NoJiangliLevel stores 2 through SaveDataFirst and clears jiangliLevel. TDjiangliLevel
        // sets jiangliLevel again.
        World.Add<NoJiangliLevel>("NoJiangliLevel");
        DataStorage.ins.jiangliLevel = true;
        Engine.Frame();
        Assert.Equal(2, DataStorage.ins.GetDataFirst());
        Assert.False(DataStorage.ins.jiangliLevel);
        World.Add<TDjiangliLevel>("TDjiangliLevel");
        Engine.Frame();
        Assert.True(DataStorage.ins.jiangliLevel);
    }

    [Fact]
    public void WallsTurnEnemiesAndThePlayer()
    {
        World.Storage();
        World.Tagged("qiang", Vector3.zero);
        var enemy = new GameObject("enemy");
        var sensors = new MonoBehaviour[] { World.Add<EnemeySetFront>("front"), World.Add<EnemySetAfter>("after"), World.Add<EnemySetLeft>("left"), World.Add<EnemySetRight>("right") };
        ((EnemeySetFront)sensors[0]).enemy = enemy;
        // The three other sensors expose their enemy through a public field named enemyObj, which
        // is set by reflection. The front sensor uses a field named enemy instead.
        foreach (var sensor in sensors.Skip(1)) sensor.GetType().GetField("enemyObj").SetValue(sensor, enemy);
        for (int i = 0; i < 4; i++)
        {
            sensors[i].transform.position = new Vector3(100, 0);
            sensors[i].gameObject.AddComponent<BoxCollider2D>();
        }
        Engine.Frame();
        // Each sensor in turn is moved onto the wall at the origin while the others stay parked at
        // (100, 0). Front and after must turn the enemy to 90 or 270 degrees; left and right must
        // leave it at 0.
        for (int i = 0; i < 4; i++)
        {
            enemy.transform.eulerAngles = Vector3.zero;
            sensors[i].transform.position = Vector3.zero;
            Engine.Frame();
            sensors[i].transform.position = new Vector3(100, 0);
            Assert.Contains(enemy.transform.eulerAngles.z, i < 2 ? new[] { 90f, 270f } : new[] { 0f });
        }

        var player = World.Level(3);
        var wall = World.Tagged("qiang", new Vector3(50, 50));
        Engine.Frame();
        player.transform.position = wall.transform.position;
        Engine.Run(0.1f);
        // A player placed on a wall ends up turned to 40 degrees after 0.1 s.
        Assert.Equal(40, player.transform.eulerAngles.z, 0.01f);
    }
}
