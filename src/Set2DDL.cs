using DynamicLight2D;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Links the light named "2DLight" to the shared enemy: the cone turns red and calls Attack on
/// entry, and calls Run on exit.
/// </summary>
public class Set2DDL : MonoBehaviour
{
    private DynamicLight light2d;
    private DynamicLight light2d1;
    // Start is called before the first frame update
    IEnumerator Start()
    {
        // An active object named "2DLight" must exist; the handlers are attached before the first
        // yield.
        light2d = GameObject.Find("2DLight").GetComponent<DynamicLight>();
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
            // Only objects tagged "player" count; after death the tag is "tou", so entry and exit
            // are ignored.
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
