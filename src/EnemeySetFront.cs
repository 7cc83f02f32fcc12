/*
 * Turns enemy a quarter turn about its local z whenever this collider hits an object tagged qiang.
 */
using UnityEngine;

public class EnemeySetFront : MonoBehaviour
{
    public GameObject enemy;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "qiang")
        {
            // Integer Random.Range(1, 3) gives 1 or 2, so each direction has even odds.
            if(Random.Range(1,3)==1)
            {
                enemy.transform.Rotate(new Vector3(0, 0, 90), Space.Self);
            }
            else
            {
                enemy.transform.Rotate(new Vector3(0, 0, -90), Space.Self);
            }
        }
    }
}
