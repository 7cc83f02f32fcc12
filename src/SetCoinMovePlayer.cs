/*
 * Moves this object toward the object tagged "player" at up to 100 units per second, starting half
 * a second after Update first runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SetCoinMovePlayer : MonoBehaviour
{
    int HighCoin;
    GameObject pos;
    // Start is called before the first frame update
    void Start()
    {  
     
        

    }

    // Update is called once per frame
    void Update()
    {

        // Starts a new coroutine every frame. Each one makes a single MoveTowards step 0.5 s later
        // and returns early if no player exists.
        StartCoroutine(Wait());
        
    }
    public void CionMove()
    {
        if (GameObject.FindGameObjectWithTag("player")==null)
        {
            return;
        }
        pos = GameObject.FindGameObjectWithTag("player");
        transform.position = Vector3.MoveTowards(transform.position,pos.transform.position,100 * Time.deltaTime);
    }
    IEnumerator Wait()
    {
        
        yield return new WaitForSeconds(0.5f);
        CionMove();
    }
}
