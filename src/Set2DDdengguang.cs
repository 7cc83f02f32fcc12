using DynamicLight2D;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Same behaviour as Set2DDL for the light named "2DLight1"; both report to the same EnemyAI.ins.
/// </summary>
public class Set2DDdengguang : MonoBehaviour
{
    private DynamicLight light2d;
    // Start is called before the first frame update
    IEnumerator Start()
    {
        // An active object named "2DLight1" must exist when Start runs.
        light2d = GameObject.Find("2DLight1").GetComponent<DynamicLight>();
        light2d.OnEnterFieldOfView += onEnter;
        light2d.OnExitFieldOfView += onExit;
        yield return new WaitForEndOfFrame();
    }

    // Update is called once per frame
    void Update()
    {

    }
    void onExit(GameObject g, DynamicLight light)
    {
        if (g.tag == "player")
        {
            Debug.Log("离开敌人视线");
            light2d.LightColor = new Color(255, 255, 255, 0.5f);
            // Entry and exit from any linked light both call the one shared enemy.
            EnemyAI.ins.Run();
        }

    }

    //this will be called when the particle enter the light
    void onEnter(GameObject g, DynamicLight light)
    {
        if (g.tag == "player")
        {
            Debug.Log("进入敌人视线");
            light2d.LightColor = new Color(255, 0, 0, 119 / 255f);
            EnemyAI.ins.Attack();
        }
    }
}
