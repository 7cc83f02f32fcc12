/*
 * Drives one enemy's patrol, alert and chase behaviour on top of A* pathfinding, where AIPath
 * moves toward whatever target the AIDestinationSetter holds and maxSpeed also selects the
 * animation. Start disables the look-at, audio and colliders, loads light materials and prefabs
 * from Resources, and subscribes to a 2D light's field-of-view events. onEnter then switches this
 * agent to attacking in place and sends the listed enemies after the player, while onExit resumes
 * the chase and starts a 5 second countdown that ends in RunWaitr. Update runs a tutorial flow on
 * level 1 and, on other levels, steers all enemies listed in GameUI toward a spawned
 * "EnemyDiePos(Clone)" marker. FixedUpdate idles and spins the agent at reached destinations and
 * reassigns random patrol points every 2 seconds.
 */
using System.Collections;
using UnityEngine;
using Pathfinding;

public class EnemyAI : MonoBehaviour
{
    private AIPath aiPath;
    private Animator animator;
    public GameObject objHit;
    public GameObject ranPos;
    private bool pengzhuang;
    private bool pengzhuang1;
    /// <summary>
    /// Set in Awake, so with several enemies in a scene it refers only to the last one whose Awake
    /// ran.
    /// </summary>
    public static EnemyAI ins;
    public GameObject obj;
    public GameObject objAnimator;
    /// <summary>
    /// True while attacking in place; FixedUpdate skips all patrol and animation logic while it is
    /// set.
    /// </summary>
    public bool SetAttcke;
    private GameObject playerObj;
    public GameObject bullet;
    public GameObject bullet1;
    public Transform bulletPos;
    public bool SetAttack;
    /// <summary>
    /// Seconds left after the player leaves view before RunWaitr runs; reset to 5 in onExit and
    /// counted down in FixedUpdate only while SetTime is true.
    /// </summary>
    public float timer = 5;
    public GameObject enemyDieQuan;
    public GameObject light2dName;
    public Object enemyObj;
    public Object enemyObjtanhao;
    public DynamicLight2D.DynamicLight light2d;
    private GameObject player;
    /// <summary>
    /// Patrol points picked with Random.Range(0, 8), so the array needs at least 8 entries.
    /// </summary>
    public GameObject[] pos;
    public GameObject EnemyPos;
    private GameObject enemyPosObj;
    private Object coinObj;
    private bool SetTime;
    /// <summary>
    /// Seconds the agent idles at a reached destination before SeppdPos hands out new patrol
    /// points.
    /// </summary>
    public float wiatTime = 2;
    public GameObject JiaoxueObj;
    public bool Setjiaoxue;
    public bool jiaoxueSet;
    private Vector3 error;
    private Quaternion originRotation;
    /// <summary>
    /// Keeps the tutorial spin going until jiaoxueWait clears it.
    /// </summary>
    private bool Setxuanzhuan = true;
    public AudioClip[] audios;

    public Material materialTouMing;
    public Material materialRed;
    public void Awake()
    {
        ins = this;
    }

    /// <summary>
    /// Set by EnemyDiePos; when wiatTime runs out while it is set, FixedUpdate clears it instead of
    /// assigning new patrol points.
    /// </summary>
    private bool EnemyDieBool;
    private int setPos;

    void Start()
    {
        // Look2D stays off until the player enters the light's view in onEnter.
        GetComponent<Look2D>().enabled = false;
        materialRed = (Material)Resources.Load("UI/LightMaterialred", typeof(Material));
        materialTouMing = (Material)Resources.Load("UI/LightMaterialYellow", typeof(Material));
        GetComponent<AudioSource>().enabled = false;
        GetComponent<BoxCollider2D>().enabled = false;
        GetComponent<BoxCollider2D>().isTrigger = true;
        GetComponent<CapsuleCollider2D>().enabled = false;
        coinObj = Resources.Load("player/coinEnemy", typeof(GameObject));
        enemyObj = Resources.Load("Enemy/wenhao", typeof(GameObject));
        enemyObjtanhao = Resources.Load("Enemy/tanhao", typeof(GameObject));
        playerObj = GameObject.FindGameObjectWithTag("player");
        aiPath = GetComponent<AIPath>();

        // The Animator may live on a child object; otherwise it is taken from this object.
        if (objAnimator != null)
        {
            animator = objAnimator.GetComponent<Animator>();
        }
        else
        {
            animator = GetComponent<Animator>();
        }

        // The coroutine's code before its yield runs at once inside StartCoroutine, so the light
        // events are subscribed during Start.
        StartCoroutine(wait());
        player = GameObject.Find("Player1");

    }

    void Update()
    {

        int level = DataStorage.ins.GetDataLevel();
        // While jiangliLevel is set, the chase target is forced back to the player every frame.
        if (DataStorage.ins.jiangliLevel)
        {
            GetComponent<AIDestinationSetter>().target = playerObj.transform;
        }
        if (level == 1)
        {
            // On level 1 the object named "Enemy" is held still and idle every frame.
            if (this.gameObject.name == "Enemy")
            {
                aiPath.maxSpeed = 0;
                animator.SetBool("Run", false);
                animator.SetBool("Idle", true);

            }

            // Tutorial flow: "Enemy (1)" runs at speed 8 while EnemyPos is kept on ranPos; on
            // arrival it shows the hint unless jiaoxueSet is true, plays idle and spins at 20
            // degrees per second.
            if (Setjiaoxue)
            {
                if (this.gameObject.name == "Enemy (1)")
                {
                    if (aiPath.reachedEndOfPath)
                    {

                        if (jiaoxueSet == false)
                        {
                            PlayerAI.ins.JiaoxueShou1.SetActive(true);
                        } 

                        animator.SetBool("Run", false);
                        animator.SetBool("Idle", true);
                        if (Setxuanzhuan)
                        {
                            transform.Rotate(0, 0, 20 * Time.deltaTime);
                            // A new coroutine starts on every frame while Setxuanzhuan is true,
                            // and the first one to finish clears it, so the spin lasts about 2
                            // seconds from the first arrival frame.
                            StartCoroutine(jiaoxueWait());
                        }
                    }
                    else
                    {
                        aiPath.maxSpeed = 8;
                        EnemyPos.transform.position = ranPos.transform.position;
                        animator.SetBool("Run", true);
                        animator.SetBool("Idle", false);
                    }
                }
            }
            else
            {
                aiPath.maxSpeed = 0;
                animator.SetBool("Run", false);
                animator.SetBool("Idle", true);
            }
        }
        // When "Player1" cannot be found, PlayerDie runs every frame and sends this agent to
        // ranPos.
        if (player == null)
        {
            PlayerDie();
        }
        if (level != 1)
        {
            // The marker is looked up by name every frame; its presence is what triggers the
            // converge behaviour below.
            enemyPosObj = GameObject.Find("EnemyDiePos(Clone)");

            if (enemyPosObj != null)
            {
                // While the marker exists, the lost-player countdown is cancelled. EnemyDiePos
                // then sets EnemyDieBool back to true and the speed to 8 on every frame.
                SetTime = false;
                EnemyDieBool = false;
                EnemyDiePos();

                // On arrival the speed drops to 3 and EnemyPos jumps to one of the first 8 patrol
                // points.
                if (aiPath.reachedEndOfPath)
                {
                    aiPath.maxSpeed = 3;
                    EnemyDieBool = false;
                    int num = Random.Range(0, 8);

                    EnemyPos.transform.position = pos[num].transform.position;
                }
            }
        }
    }
    IEnumerator jiaoxueWait()
    {
        yield return new WaitForSeconds(2f);
        Setxuanzhuan = false;
    }
    void FixedUpdate()
    {
        // The player reference is refreshed each physics step, which is what the null check in
        // Update reads.
        player = GameObject.Find("Player1");
        if (DataStorage.ins.GetDataLevel() != 1)
        {
            if (SetAttcke == false)
            {
                // Arrived and not attacking: stop, play idle, spin at 10 degrees per second and
                // count wiatTime down.
                if (aiPath.reachedEndOfPath)
                {

                    aiPath.maxSpeed = 0;
                    animator.SetBool("Run", false);
                    animator.SetBool("Idle", true);
                    animator.SetBool("Walk", false);
                    transform.Rotate(0, 0, 10 * Time.deltaTime);

                    wiatTime -= Time.deltaTime;

                    if (wiatTime <= 0)
                    {
                        // When wiatTime expires with EnemyDieBool set, only the flag is cleared.
                        // wiatTime stays at or below 0, so the next step at the destination calls
                        // SeppdPos.
                        if (EnemyDieBool)
                        {

                            EnemyDieBool = false;
                        }
                        else
                        {
                            SeppdPos();
                            wiatTime = 2f;
                        }
                    }
                }
                else if (aiPath.maxSpeed == 8)
                {
                    // A speed of exactly 8, as set by onExit, RunWaitr, EnemyDiePos or onEnter,
                    // keeps the Walk animation. The else branch forces any other speed, such as 5
                    // from Run, to 3 with Run.
                    aiPath.maxSpeed = 8;
                    animator.SetBool("Run", false);
                    animator.SetBool("Idle", false);
                    animator.SetBool("Walk", true);
                }
                else
                {
                    aiPath.maxSpeed = 3;
                    animator.SetBool("Run", true);
                    animator.SetBool("Idle", false);
                    animator.SetBool("Walk", false);
                }
            }
            // Lost-player countdown started by onExit; after 5 seconds RunWaitr sends the agent to
            // ranPos.
            if (SetTime)
            {
                timer -= Time.deltaTime;
                if (timer <= 0)
                {
                    SetTime = false;
                    RunWaitr();
                }
            }
        }
    }
    /// <summary>
    /// Gives every enemy in GameUI.ins.enemyObj its own random patrol point from pos, so each needs
    /// an AIDestinationSetter. It then restarts the 2 second idle wait.
    /// </summary>
    public void SeppdPos()
    {

        for (int i = 0; i < GameUI.ins.enemyObj.Length; i++)
        {
            int num = Random.Range(0, 8);
            GameUI.ins.enemyObj[i].GetComponent<AIDestinationSetter>().target = pos[num].transform;
        }
        wiatTime = 2f;
    }


    /// <summary>
    /// After 2 seconds, moves EnemyPos to one of the first 8 patrol points.
    /// </summary>
    IEnumerator EnemyTime()
    {
        yield return new WaitForSeconds(2f);
        int num = Random.Range(0, 8);
        EnemyPos.transform.position = pos[num].transform.position;

    }





    /// <summary>
    /// Points every enemy in GameUI.ins.enemyObj at enemyPosObj, so the marker must already have
    /// been found. It also raises this agent's speed to 8 and sets EnemyDieBool.
    /// </summary>
    public void EnemyDiePos()
    {
        EnemyDieBool = true;
        aiPath.maxSpeed = 8;
        for (int i = 0; i < GameUI.ins.enemyObj.Length; i++)
        {
            int num = Random.Range(0, 8);
            GameUI.ins.enemyObj[i].GetComponent<AIDestinationSetter>().target = enemyPosObj.transform;
        }
    }

    /// <summary>
    /// Spawns the enemyDieQuan effect here and hides obj.
    /// </summary>
    public void Die()
    {
        Instantiate(enemyDieQuan, transform.position, transform.rotation);
        obj.SetActive(false);
    }

    /// <summary>
    /// Spawns 25 coinEnemy copies at the same position and rotation.
    /// </summary>
    public void SetCoin()
    {
        for (int i = 0; i < 25; i++)
        {
            Instantiate(coinObj, transform.position, transform.rotation);
        }
    }
    /// <summary>
    /// Disables the destination setter so nothing retargets the agent while it attacks; Run turns
    /// it back on.
    /// </summary>
    public void Attack()
    {
        GetComponent<AIDestinationSetter>().enabled = false;
        aiPath.maxSpeed = 0;
        SetAttcke = true;
        animator.SetBool("Run", false);
        animator.SetBool("Idle", false);
        animator.SetBool("Attack", true);
        animator.SetBool("Walk", false);

    }
    /// <summary>
    /// Resumes the chase at speed 5 with the Walk animation, targeting the player.
    /// </summary>
    public void Run()
    {
        aiPath.maxSpeed = 5;
        SetAttcke = false;
        animator.SetBool("Run", false);
        animator.SetBool("Idle", false);
        animator.SetBool("Attack", false);
        animator.SetBool("Walk", true);
        GetComponent<AIDestinationSetter>().enabled = true;
        GetComponent<AIDestinationSetter>().target = playerObj.transform;
    }
    /// <summary>
    /// Sends the agent to ranPos at speed 3 with the Run animation.
    /// </summary>
    public void PlayerDie()
    {
        aiPath.maxSpeed = 3;
        SetAttcke = false;
        animator.SetBool("Run", true);
        animator.SetBool("Idle", false);
        animator.SetBool("Attack", false);
        animator.SetBool("Walk", false);
        GetComponent<AIDestinationSetter>().target = ranPos.transform;
    }
    /// <summary>
    /// On hitting an object tagged "qiang", pengzhuang is set to the current value of pengzhuang1.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "qiang")
        {
            if (pengzhuang1 == false)
            {
                pengzhuang = false;
            }
            if (pengzhuang1 == true)
            {
                pengzhuang = true;
            }
        }
    }
    /// <summary>
    /// Called when the lost-player timer expires: heads for ranPos at speed 8.
    /// </summary>
    public void RunWaitr()
    {
        GetComponent<AIDestinationSetter>().target = ranPos.transform;
        aiPath.maxSpeed = 8;


    }

    /// <summary>
    /// Spawns the bullet prefab at bulletPos with its rotation.
    /// </summary>
    public void OnFire()
    {
        Instantiate(this.bullet, bulletPos.transform.position, bulletPos.transform.rotation);
    }
    public void NoFire()
    {

    }
    /// <summary>
    /// The light is found by the name of the object in light2dName, so the first scene object with
    /// that name is the one used.
    /// </summary>
    IEnumerator wait()
    {
        light2d = GameObject.Find(light2dName.name).GetComponent<DynamicLight2D.DynamicLight>();
        light2d.OnEnterFieldOfView += onEnter;
        light2d.OnExitFieldOfView += onExit;
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Audio is switched off for any object leaving the light; the rest runs only for the player.
    /// </summary>
    private void onExit(GameObject g, DynamicLight2D.DynamicLight light)
    {
        GetComponent<AudioSource>().enabled = false;
        if (g.tag == "player")
        {
            SetAttcke = false;
            Debug.Log("离开敌人视线");
            light2d.LightMaterial = materialTouMing;
            GetComponent<Look2D>().enabled = false;
            // Restarting timer and setting SetTime starts the 5 second countdown in FixedUpdate; a
            // later onEnter clears SetTime and cancels it.
            timer = 5;
            aiPath.maxSpeed = 8;
            animator.SetBool("Walk", true);
            animator.SetBool("Run", false);
            animator.SetBool("Idle", false);
            animator.SetBool("Attack", false);
            GetComponent<AIPath>().enabled = true;
            GetComponent<AIDestinationSetter>().target = playerObj.transform;
            SetTime = true;
        }
    }
    /// <summary>
    /// Audio is switched on for any object entering the light. When it is the player, the marker is
    /// destroyed, all listed enemies chase at speed 8, and this agent stops to attack.
    /// </summary>
    private void onEnter(GameObject g, DynamicLight2D.DynamicLight light)
    {
        GetComponent<AudioSource>().enabled = true;
        if (g.tag == "player")
        {
            if (enemyPosObj != null)
            {
                Destroy(enemyPosObj);
            }

            Debug.Log("进入敌人视线");
            SetTime = false;
            SetAttcke = true;
            GetComponent<Look2D>().enabled = true;
            for (int i = 0; i < GameUI.ins.enemyObj.Length; i++)
            {
                GameUI.ins.enemyObj[i].GetComponent<AIDestinationSetter>().target = playerObj.transform;
                GameUI.ins.enemyObj[i].GetComponent<AIPath>().maxSpeed = 8;
            }
            light2d.LightMaterial = materialRed;
            // Disabling AIPath holds this agent in place while the others converge; onExit enables
            // it again.
            GetComponent<AIPath>().enabled = false;
            aiPath.maxSpeed = 0;
            animator.SetBool("Run", false);
            animator.SetBool("Idle", false);
            animator.SetBool("Walk", false);
            animator.SetBool("Attack", true);


        }
    }

    public void SetQUna()
    {
        Instantiate(enemyDieQuan, transform.position, transform.rotation);
    }

    public void DieEnemySMS()
    {
        Instantiate(enemyObj, transform.position, transform.rotation);
    }
    /// <summary>
    /// Spawns the exclamation prefab only once, because the reference is cleared after use.
    /// </summary>
    public void EnemySMS()
    {

        if (enemyObjtanhao != null)
        {
            Instantiate(enemyObjtanhao, transform.position, transform.rotation);
            enemyObjtanhao = null;
        }
    }
    /// <summary>
    /// Each time the agent enters another "Enemy" trigger, it is nudged up in world space by 5
    /// times the frame's deltaTime.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.tag == "Enemy")
        {
            gameObject.transform.Translate(0, 5 * Time.deltaTime, 0, Space.World);
        }

    }
}
