/*
 * Drives a tap-to-move 2D player. Clicks and single touches are raycast in FixedUpdate; the hit
 * tag picks the AIDestinationSetter target and whether Seeker path requests aim at the chosen
 * enemy or at startPos, while AILerp moves the body and the LineRenderer draws the latest path.
 * Trigger callbacks apply bullet damage, bank coins and keys in DataStorage and kill enemies on
 * contact. At zero HP, Die hides the player, drops loot and asks GameUI for win or game over;
 * SetPlayerFuHuo revives it.
 */
using System.Collections;
using System.Collections.Generic;
using Pathfinding;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PlayerAI : MonoBehaviour
{
    public Transform target;
    public SpriteRenderer tou;
    public SpriteRenderer zuo;
    public SpriteRenderer you;
    Seeker seeker;
    CharacterController controller;
    public float speed = 100;
    AILerp aiLerp;
    AIPath aiPath;
    public Path path;
    public Material meshRender;
    public int HP = 6;
    [HideInInspector] List<Vector3> positions = new List<Vector3>();
    LineRenderer lr;
    Animator animator;
    public Vector3[] vector3s;
    /// <summary>
    /// True while AILerp reports the end of the path; only then does touching a "qiang" collider
    /// spin the player.
    /// </summary>
    bool qiangJiaoDu;
    public GameObject quan;
    public GameObject diequan;
    public GameObject StartPlayerquan;
    /// <summary>
    /// Set in Awake, so it refers to the most recently awakened PlayerAI.
    /// </summary>
    public static PlayerAI ins;
    public GameObject MapObj;
    private Vector3 lastMousePosition = Vector3.zero;
    int currentWaypoint = 0;
    public GameObject DieObjPos;
    /// <summary>
    /// Destination used when no enemy is selected; picking an "Enemy" or "tou" collider moves it
    /// onto that collider, so the player stays there once the selection is cleared.
    /// </summary>
    public GameObject startPos;
    /// <summary>
    /// Gates path drawing in FixedUpdate; set by any target pick, SetStart or SetjiaoxueStart and
    /// never cleared in this class.
    /// </summary>
    bool StartGame;
    /// <summary>
    /// True while the path goal is the enemy object; false sends the player to startPos.
    /// </summary>
    bool enemyxuan;
    bool mouseUp;
    GameObject enemy;
    /// <summary>
    /// Coins picked up during the current life; Die spends 10 of them as a penalty and drops the
    /// rest, and SetPlayerFuHuo zeroes it.
    /// </summary>
    public int playerCoinAdd;
    Object coinObj;
    public GameObject JiaoxueShou;
    public GameObject JiaoxueShou1;
    public GameObject JiaoxueShou2;
    public int attackenemy;
    public GameObject jiaoxueEnemy;
    public GameObject jiaoxueEnemyTou;

    public SpriteRenderer[] playerUIMain;
    public Sprite[] playerUI;
    public Sprite[] playerUI1;
    public Sprite[] playerUI2;
    public Sprite[] playerUI3;
    public GameObject keyObj;

    /// <summary>
    /// Whether a key was picked up this life; Die returns it to the world and takes it off the
    /// stored count.
    /// </summary>
    bool key;
    public GameObject keyShengying;
    public void Awake()
    {
        ins = this;
    }
    public void Start()
    {
        key = false;
        attackenemy = 0;
        // Prefab dropped by Die, one instance per remaining collected coin.
        coinObj = Resources.Load("player/coinEnemy", typeof(GameObject));
        playerCoinAdd = 0;
        // SetWait yields before touching seeker, so seeker is assigned below before the coroutine
        // resumes 0.5 s later.
        StartCoroutine(SetWait());
        lr = GetComponent<LineRenderer>();
        seeker = GetComponent<Seeker>();
        controller = GetComponent<CharacterController>();
        aiLerp = GetComponent<AILerp>();
        animator = GetComponent<Animator>();
        lr.startWidth = 1.5f;
        lr.endWidth = 1.5f;
        // The stored character choice sets the three body sprites, path speed and HP; a value
        // other than 1 to 4 leaves the inspector sprites, the AILerp speed and HP 6 unchanged.
        switch (DataStorage.ins.GetDataPlayer())
        {
            case 1:
                playerUIMain[0].sprite = playerUI[0];
                playerUIMain[1].sprite = playerUI[1];
                playerUIMain[2].sprite = playerUI[2];
                aiLerp.speed = 12;
                HP = 5;
                break;
            case 2:
                playerUIMain[0].sprite = playerUI1[0];
                playerUIMain[1].sprite = playerUI1[1];
                playerUIMain[2].sprite = playerUI1[2];
                aiLerp.speed = 12;
                HP = 7;
                break;
            case 3:
                playerUIMain[0].sprite = playerUI2[0];
                playerUIMain[1].sprite = playerUI2[1];
                playerUIMain[2].sprite = playerUI2[2];
                aiLerp.speed = 15;
                HP = 5;
                break;
            case 4:
                playerUIMain[0].sprite = playerUI3[0];
                playerUIMain[1].sprite = playerUI3[1];
                playerUIMain[2].sprite = playerUI3[2];
                aiLerp.speed = 15;
                HP = 7;
                break;
        }
    }
    /// <summary>
    /// Only error-free paths replace the stored one, so a failed search keeps the previous path on
    /// screen.
    /// </summary>
    public void OnPathComplete(Path p)
    {
        if (!p.error)
        {
            path = p;
        }
    }

    private void OnDisable()
    {
        seeker.pathCallback -= OnPathComplete; // 移除回调方法
    }
    public void Update()
    {
        // A release is read in the frame it happens and kept for the next physics step.
        if (Input.GetMouseButtonUp(0))
        {
            mouseUp = true;
        }
        // Die deactivates this object, which stops Update, so Die is not re-run until
        // SetPlayerFuHuo reactivates it.
        if (HP <= 0)
        {
            Die();
        }
    }
    public void FixedUpdate()
    {
        
        //添加轨迹
        if (StartGame)
        {
            // Draws the latest path only after a target has been chosen or a start method ran.
            if (path != null && path.vectorPath != null)
            {
                lr.positionCount = path.vectorPath.Count;
                lr.SetPositions(path.vectorPath.ToArray());
            }
        }
        
        if (mouseUp)
        {
            mouseUp = false;
            // A zero-length ray returns the collider under the pointer, if any; the tag tests
            // below pick at most one branch, since a collider has one tag.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider != null && hit.collider.tag == "Map")
            {
                Debug.Log("Target Position: " + hit.collider.gameObject.name);
                GetComponent<AIDestinationSetter>().target = startPos.transform;
                enemyxuan = false;
            }
            // Same as a "tou" pick but also tells the enemy's EnemyAI it was selected, so the
            // collider needs that component.
            if (hit.collider != null && hit.collider.tag == "Enemy")
            {
                Debug.Log("Target Position: " + hit.collider.gameObject.name);
               
                StartGame= true;
                GetComponent<AIDestinationSetter>().target = hit.collider.transform;
                hit.collider.gameObject.GetComponent<EnemyAI>().SetQUna();
                enemy = hit.collider.gameObject;
                enemyxuan = true;
                startPos.gameObject.transform.position = hit.collider.transform.position;
            }
            if (hit.collider != null && hit.collider.tag == "tou")
            {
                Debug.Log("Target Position: " + hit.collider.gameObject.name);
                StartGame = true;
                GetComponent<AIDestinationSetter>().target = hit.collider.transform;
                enemy = hit.collider.gameObject;
                enemyxuan = true;
                startPos.gameObject.transform.position = hit.collider.transform.position;
            }
            if (hit.collider != null && hit.collider.tag == "jiaoxue")
            {
                Debug.Log("Target Position: " + hit.collider.gameObject.name);
                StartGame = true;
                GetComponent<AIDestinationSetter>().target = hit.collider.transform;
                enemy = hit.collider.gameObject;
                enemyxuan = true;
            }
        }
        // Touches repeat every physics step while one finger stays down, reading the point through
        // Input.mousePosition like the click path; the Map branch here does not log.
        if (Input.touchCount == 1)
        {
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider != null && hit.collider.tag == "Map")
            {
                GetComponent<AIDestinationSetter>().target = startPos.transform;
                enemyxuan = false;
            }
            if (hit.collider != null && hit.collider.tag == "Enemy")
            {
                Debug.Log("Target Position: " + hit.collider.gameObject.name);
                
                StartGame = true;
                GetComponent<AIDestinationSetter>().target = hit.collider.transform;
                hit.collider.gameObject.GetComponent<EnemyAI>().SetQUna();
                enemy = hit.collider.gameObject;
                enemyxuan = true;
                startPos.gameObject.transform.position = hit.collider.transform.position;
            }
            if (hit.collider != null && hit.collider.tag == "tou")
            {
                Debug.Log("Target Position: " + hit.collider.gameObject.name);
                
                StartGame = true;
                GetComponent<AIDestinationSetter>().target = hit.collider.transform;
                enemy = hit.collider.gameObject;
                enemyxuan = true;
                startPos.gameObject.transform.position = hit.collider.transform.position;
            }
            if (hit.collider != null && hit.collider.tag == "jiaoxue")
            {
                Debug.Log("Target Position: " + hit.collider.gameObject.name);
                StartGame = true;
                GetComponent<AIDestinationSetter>().target = hit.collider.transform;
                enemy = hit.collider.gameObject;
                enemyxuan = true;
            }
        }
        // At the end of the path a new search starts toward the enemy's current position or
        // startPos on each physics step; removing before adding keeps pathCallback to one
        // subscription.
        if (aiLerp.reachedEndOfPath)
        {
            if (enemyxuan)
            {
                seeker.pathCallback -= OnPathComplete;
                seeker.pathCallback += OnPathComplete;
                seeker.StartPath(this.transform.position, enemy.transform.position, OnPathComplete);
            }
            if (!enemyxuan)
            {
                seeker.pathCallback -= OnPathComplete;
                seeker.pathCallback += OnPathComplete;
                seeker.StartPath(this.transform.position, startPos.transform.position, OnPathComplete);
            }
            animator.SetBool("Run", false);
            animator.SetBool("Idle", true);
            qiangJiaoDu = true;
        }
        // While moving, the search is re-requested each step but pathCallback is only
        // unsubscribed; the result still reaches OnPathComplete through the callback argument.
        if (!aiLerp.reachedEndOfPath)
        {
            if (enemyxuan)
            {
                seeker.pathCallback -= OnPathComplete;
                seeker.StartPath(this.transform.position, enemy.transform.position, OnPathComplete);
            }
            if (!enemyxuan)
            {
                seeker.pathCallback -= OnPathComplete;
                seeker.StartPath(this.transform.position, startPos.transform.position, OnPathComplete);
            }
            animator.SetBool("Idle", false);
            animator.SetBool("Run", true);
            qiangJiaoDu = false;
        }

    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "qiang")
        {
            if (qiangJiaoDu)
            {
                 // Turns 500 degrees per second about z; with a 0.02 s physics step that is 10
                 // degrees per contact step.
                 this.transform.Rotate(0, 0, 500 * Time.deltaTime);
            }
        }
        // Every coin contact adds one to the stored total and to this life's count before the coin
        // is destroyed.
        if (collision.tag == "cion")
        {
            int coinDataAdd = DataStorage.ins.GetDataCoin();
            coinDataAdd++;
            playerCoinAdd++;
            DataStorage.ins.SaveDataCoin(coinDataAdd);
            Destroy(collision.gameObject);

        }
    }
    private void OnTriggerEnter2D(Collider2D collider)
    {
        // A bullet costs one HP, tints the body red until SetPlayerFuHuo resets it, pushes the
        // player 0.5 units along its local down axis and spawns the quan effect.
        if(collider.tag == "bullet")
        {
            HP--;
            tou.color = Color.red;
            zuo.color = Color.red;
            you.color = Color.red;
            transform.Translate(-Vector3.up * 0.5f);
            Instantiate(quan, transform.position, transform.rotation);
        }
        if (collider.tag == "tou")
        {
            int enemyAddData = DataStorage.ins.GetDataEnemy();
            enemyAddData++;
            DataStorage.ins.SaveDataEnemy(enemyAddData);
        }
        if (collider.tag == "Enemy")
        {
            // The named checks run tutorial steps; any Enemy-tagged collider except "123" is then
            // also killed by the block further down.
            if (collider.gameObject.name=="Enemy")
            {
                StartCoroutine(SetAud());
                // A non-null JiaoxueShou marks the tutorial stage, where an object named "Enemy
                // (1)" must exist for the Find below.
                if (JiaoxueShou != null)
                {
                    
                    EnemyAI.ins.SetAttcke = true;
                    EnemyAI.ins.Setjiaoxue = true;
                    GameObject.Find("Enemy (1)").GetComponent<EnemyAI>().Setjiaoxue = true;
                    JiaoxueShou.SetActive(false);
                }
                int enemyAddData = DataStorage.ins.GetDataEnemy();
                enemyAddData++;
                DataStorage.ins.SaveDataEnemy(enemyAddData);
            }
            if (collider.gameObject.name == "Enemy (1)")
            {
                StartCoroutine(SetAud());
                if (JiaoxueShou1 != null)
                {
                    
                    JiaoxueShou1.SetActive(false);
                    JiaoxueShou2.SetActive(false);
                   
                    
                }
                
            }
            if (collider.gameObject.name == "Enemy (2)")
            {
                if (JiaoxueShou1 != null)
                {
                    JiaoxueShou1.SetActive(false);
                    JiaoxueShou2.SetActive(true);
                }
                StartCoroutine(SetAud());
            }
                // "123" is a tutorial trigger rather than an enemy: it unlocks the tutorial
                // enemy's colliders, swaps the hint objects, hides itself and flags every enemy in
                // GameUI.ins.enemyObj; JiaoxueShou1 and JiaoxueShou2 must be assigned whenever
                // such an object exists.
                if (collider.gameObject.name =="123")
            {
                if (jiaoxueEnemy != null)
                {
                    jiaoxueEnemy.GetComponent<BoxCollider2D>().enabled = true;
                    jiaoxueEnemyTou.GetComponent<BoxCollider2D>().enabled = true;
                }
                JiaoxueShou1.SetActive(false);
                JiaoxueShou2.SetActive(true);
                collider.gameObject.SetActive(false);
                for (int i = 0; i < GameUI.ins.enemyObj.Length; i++)
                {
                    GameUI.ins.enemyObj[i].GetComponent<EnemyAI>().jiaoxueSet = true;
                }
            }
            // Kill on contact: audio plays until SetAud turns it off 0.5 s later, MapObj marks the
            // spot, the path goal returns to startPos, and the enemy's AIPath and capsule collider
            // are disabled before EnemyAI.Die so that capsule cannot trigger again.
            if (collider.gameObject.name != "123")
            {
                GetComponent<AudioSource>().enabled = true;
                MapObj.transform.position = collider.gameObject.transform.position;
                enemyxuan = false;
                collider.GetComponent<EnemyAI>().SetCoin();
                collider.GetComponent<AIPath>().enabled = false;
                Instantiate(DieObjPos, transform.position, transform.rotation);
                collider.GetComponent<CapsuleCollider2D>().enabled = false;
                collider.GetComponent<EnemyAI>().Die();
                attackenemy++;
                // Every active Enemy-tagged object is told of the kill through DieEnemySMS.
                GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Enemy");
                foreach (GameObject Enemy in gameObjects)
                {
                    Enemy.GetComponent<EnemyAI>().DieEnemySMS();
                }
                StartCoroutine(SetAud());
            }
        }
        // A key raises the stored key count, updates the UI and is remembered so Die can return
        // it; keyShengying shows only when DataStorage.ins.guanbi is false, and Setshengying hides
        // it 0.5 s later.
        if (collider.tag =="Key")
        {
            int keyDataAdd = DataStorage.ins.GetDataKey();
            keyDataAdd++;
            DataStorage.ins.SaveDataKey(keyDataAdd);
            GameUI.ins.SetKey();
            key = true;
            if (DataStorage.ins.guanbi)
            {
                keyShengying.SetActive(false);
            }
            else
            {
                keyShengying.SetActive(true);
            }
            
            StartCoroutine(Setshengying());
            Destroy(collider.gameObject);
        }
    }
    IEnumerator Setshengying()
    {
        yield return new WaitForSeconds(0.5f);
        keyShengying.SetActive(false);
    }
    IEnumerator SetAud()
    {
        yield return new WaitForSeconds(0.5f);
        GetComponent<AudioSource>().enabled = false;
    }
    /// <summary>
    /// Deactivating first stops Update from calling Die again; the "tou" tag lasts until
    /// SetPlayerFuHuo restores "player".
    /// </summary>
    public void Die()
    {
        gameObject.SetActive(false);
        // Takes a 10 coin penalty from this life's pickups: 13 collected drops 3 coins, while 4
        // gives -6 and drops none.
        playerCoinAdd -= 10;
        GetComponent<Transform>().tag = "tou";
        for (int i = 0; i < playerCoinAdd; i++)
        {
            Instantiate(coinObj, transform.position, transform.rotation);
        }
        // A held key is taken off the stored count and dropped as keyObj at the death spot.
        if (key)
        {
            int keyAddData = DataStorage.ins.GetDataKey();
            keyAddData--;
            DataStorage.ins.SaveDataKey(keyAddData);

            Instantiate(keyObj, transform.position, transform.rotation);
            key = false;
        }
            
        Instantiate(diequan, transform.position, transform.rotation);
        // Win only when no active Enemy-tagged object remains and HP is at or below zero; any
        // other call shows game over.
        if (GameObject.FindGameObjectWithTag("Enemy") == null && HP<=0)
        {
           
            GameUI.ins.SetWin();
        }
        else
        {
            GameUI.ins.SetGameOver();
        }
        
        EnemyAI.ins.RunWaitr();
        
    }
    /// <summary>
    /// Revival always restores HP to 6 and the player tag, whatever character Start applied, and
    /// clears the coin count and red tint before reactivating.
    /// </summary>
    public void SetPlayerFuHuo()
    {
        
        playerCoinAdd = 0;
        HP = 6;
        GetComponent<Transform>().tag = "player";
        tou.color = Color.white;
        zuo.color = Color.white;
        you.color = Color.white;


        gameObject.SetActive(true);
        
    }
    public void SetStart()
    {
        MapObj.SetActive(true);
        Instantiate(StartPlayerquan, transform.position, transform.rotation);
        StartGame = true;
    }
    /// <summary>
    /// Like SetStart, but MapObj is hidden again after a zero-second wait, which resumes on a later
    /// frame.
    /// </summary>
    public void SetjiaoxueStart()
    {
        MapObj.SetActive(true);
        Instantiate(StartPlayerquan, transform.position, transform.rotation);
        StartGame = true;
        StartCoroutine(setjiaoxue());
    }
    IEnumerator setjiaoxue()
    {
        yield return new WaitForSeconds(0f);
        MapObj.SetActive(false);
    }
    /// <summary>
    /// After 0.5 s enables AIPath and AILerp and subscribes OnPathComplete, then requests the first
    /// path toward target, which must be assigned by then.
    /// </summary>
    IEnumerator SetWait()
    {
        
        yield return new WaitForSeconds(0.5f);
        GetComponent<AIPath>().enabled = true;
        GetComponent<AILerp>().enabled = true;
        seeker.pathCallback += OnPathComplete;
        seeker.StartPath(this.transform.position, target.position, OnPathComplete);

    }
   
}
