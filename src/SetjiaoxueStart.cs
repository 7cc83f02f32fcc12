using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SetjiaoxueStart : MonoBehaviour
{
    public BoxCollider2D obj;
    public BoxCollider2D obj1;
    public GameObject objEnemy;
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<BoxCollider2D>().enabled = false;
        StartCoroutine(wait());
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(9);
        GetComponent<BoxCollider2D>().enabled = true;
    }
}
