/*
 * Runs a simpler enemy that patrols among the child transforms of the object tagged "EnemyPos". It
 * idles and spins at each reached point and picks a new random child after 3 seconds. It
 * subscribes to a 2D light's field-of-view events: on player entry it alerts the enemies in GameUI
 * and stops to attack, and on exit it re-enables pathing and chases the player at speed 8.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;
public class EnemyAddAI : MonoBehaviour
{
    private AIPath aiPath;
    private Animator animator;
    private GameObject enemypos;
    public GameObject bullet;
    public Transform[] bulletPos;
    public GameObject light2dName;
    public DynamicLight2D.DynamicLight light2d;
    /// <summary>
    /// Filled in Start with the direct children of the EnemyPos object; SeppdPos indexes 0 to 7, so
    /// at least 8 children are needed.
    /// </summary>
    List<Transform> posList = new List<Transform>();
    private GameObject playerObj;
    public Material materialTouMing;
    public Material materialRed;

    void Start()
    {
        playerObj = GameObject.FindGameObjectWithTag("player");
        materialRed = (Material)Resources.Load("UI/LightMaterialred", typeof(Material));
        materialTouMing = (Material)Resources.Load("UI/LightMaterialYellow", typeof(Material));
        animator = GetComponent<Animator>();
        aiPath = GetComponent<AIPath>();
        enemypos = GameObject.FindGameObjectWithTag("EnemyPos");
        foreach (Transform tf in enemypos.transform)
        {
            posList.Add(tf);
        }
        StartCoroutine(wait());
    }

   

    float waitTime = 3f;
    void Update()
    {
        // Pins z to -0.05 every frame, whatever the pathfinder does to depth.
        transform.position = new Vector3(transform.position.x, transform.position.y, -0.05f);
        if (aiPath.reachedEndOfPath)
        {       
                animator.SetBool("Run", false);
                animator.SetBool("Idle", true);
                animator.SetBool("Walk", false);
                animator.SetBool("Attack", false);
                transform.Rotate(0, 0, 10 * Time.deltaTime);

                waitTime -= Time.deltaTime;

                // SeppdPos resets waitTime to 3, so a new point is chosen every 3 seconds spent at
                // a destination.
                if (waitTime <= 0)
                {
                    SeppdPos();
                }
        }
        else
        {
                animator.SetBool("Run", true);
                animator.SetBool("Idle", false);
                animator.SetBool("Walk", false);
                animator.SetBool("Attack", false); 
        }
    }
    
  
    /// <summary>
    /// Retargets only this agent, to a random one of the first 8 children.
    /// </summary>
    public void SeppdPos()
    {
        int num = Random.Range(0, 8);
        GetComponent<AIDestinationSetter>().target = posList[num];
        waitTime = 3f;
    }
    public void Die()
    {
        
    }
    /// <summary>
    /// Fires two bullets at once, from bulletPos[0] and bulletPos[1]; the array needs both entries.
    /// </summary>
    public void OnFire()
    {
        Instantiate(this.bullet, bulletPos[0].transform.position, bulletPos[0].transform.rotation);
        Instantiate(this.bullet, bulletPos[1].transform.position, bulletPos[1].transform.rotation);
    }
    IEnumerator wait()
    {
        light2d = GameObject.Find(light2dName.name).GetComponent<DynamicLight2D.DynamicLight>();
        light2d.OnEnterFieldOfView += onEnter;
        light2d.OnExitFieldOfView += onExit;
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Only the player's exit matters here: the light turns yellow, pathing resumes, and the agent
    /// chases the player at speed 8.
    /// </summary>
    private void onExit(GameObject g, DynamicLight2D.DynamicLight light)
    {
                if (g.tag == "player")
                {
                    GetComponent<AudioSource>().enabled = false;
                    Debug.Log("离开敌人视线");
                    light2d.LightMaterial = materialTouMing;
                    aiPath.maxSpeed = 8;
                    animator.SetBool("Walk", true);
                    animator.SetBool("Run", false);
                    animator.SetBool("Idle", false);
                    animator.SetBool("Attack", false);
                    GetComponent<AIPath>().enabled = true;
                    GetComponent<AIDestinationSetter>().target = playerObj.transform;
                }
            
  
    }
    /// <summary>
    /// On player entry, every listed enemy chases at speed 8 while this agent disables its AIPath
    /// and plays Attack.
    /// </summary>
    private void onEnter(GameObject g, DynamicLight2D.DynamicLight light)
    {
                if (g.tag == "player")
                {
                    Debug.Log("进入敌人视线");
                    GetComponent<AudioSource>().enabled = true;
                    for (int i = 0; i < GameUI.ins.enemyObj.Length; i++)
                    {
                        GameUI.ins.enemyObj[i].GetComponent<AIDestinationSetter>().target = playerObj.transform;
                        GameUI.ins.enemyObj[i].GetComponent<AIPath>().maxSpeed = 8;                
                    }   
                    light2d.LightMaterial = materialRed;
                    GetComponent<AIPath>().enabled = false;
                    aiPath.maxSpeed = 0;
                    animator.SetBool("Run", false);
                    animator.SetBool("Idle", false);
                    animator.SetBool("Walk", false);
                    animator.SetBool("Attack", true);


                }
      
    
    }
}
