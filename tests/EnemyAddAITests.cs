/*
 * Builds an EnemyAddAI by hand and checks its two modes in level 2. In the first, the player
 * entering the enemy's light makes it attack, and leaving makes it chase. In the second, with the
 * player away, it idles, turns and then heads for one of the EnemyPos points.
 */
using DynamicLight2D;
using Pathfinding;
using UnityEngine;
using Xunit;

public class EnemyAddAITests
{
    static EnemyAddAI AddEnemy(Vector3 position)
    {
        // Eight patrol points sit under an object tagged EnemyPos, at 1 to 8 units to the right of
        // the enemy.
        var points = new GameObject("EnemyPos") { tag = "EnemyPos" };
        for (int i = 0; i < 8; i++)
        {
            var point = new GameObject("point" + i);
            point.transform.SetParent(points.transform);
            point.transform.position = position + new Vector3(i + 1, 0);
        }
        var enemy = new GameObject("EnemyAdd") { tag = "Enemy" };
        enemy.transform.position = position;
        enemy.AddComponent<AIPath>();
        enemy.AddComponent<AIDestinationSetter>();
        enemy.AddComponent<Animator>();
        enemy.AddComponent<AudioSource>();
        var ai = enemy.AddComponent<EnemyAddAI>();
        // The light is a child placed on the enemy, so moving the player onto the enemy puts the
        // player inside this light.
        ai.light2dName = new GameObject("AddLight");
        ai.light2dName.transform.SetParent(enemy.transform);
        ai.light2dName.transform.position = position;
        ai.light2dName.AddComponent<DynamicLight>();
        return ai;
    }

    [Fact]
    public void AttacksWhenThePlayerEntersItsLightAndChasesWhenItLeaves()
    {
        var player = World.Level(2);
        var ai = AddEnemy(new Vector3(-12, -8));
        Engine.Frame();
        player.transform.position = ai.transform.position;
        Engine.Frame();
        Assert.Equal("LightMaterialred", ai.light2d.LightMaterial.name);
        Assert.False(ai.GetComponent<AIPath>().enabled);
        Assert.True(ai.GetComponent<Animator>().GetBool("Attack"));

        // (0, -8) is away from the enemy at (-12, -8), so the player is outside the light. The
        // enemy switches to chasing the player at speed 8.
        player.transform.position = new Vector3(0, -8);
        Engine.Frame();
        Assert.Equal("LightMaterialYellow", ai.light2d.LightMaterial.name);
        Assert.True(ai.GetComponent<AIPath>().enabled);
        Assert.Equal(8, ai.GetComponent<AIPath>().maxSpeed);
        Assert.Same(player.transform, ai.GetComponent<AIDestinationSetter>().target);
    }

    [Fact]
    public void PatrolsTheEnemyPosChildrenAndKeepsItsDepth()
    {
        World.Level(2);
        var ai = AddEnemy(new Vector3(-12, 8));
        Engine.Frame();
        // The enemy was placed at z 0 and must be pulled to z -0.05 by its first frame.
        Assert.Equal(-0.05f, ai.transform.position.z);
        Assert.True(ai.GetComponent<Animator>().GetBool("Idle"));
        // At 2.9 s the enemy has no target yet but has turned. By 3.1 s its target is one of the
        // EnemyPos children.
        Engine.Run(2.9f);
        Assert.Null(ai.GetComponent<AIDestinationSetter>().target);
        Assert.NotEqual(0, ai.transform.eulerAngles.z);
        Engine.Run(0.2f);
        var target = ai.GetComponent<AIDestinationSetter>().target;
        Assert.Equal("EnemyPos", target.parent.name);
        Engine.Frame();
        Assert.True(ai.GetComponent<Animator>().GetBool("Run"));
    }
}
