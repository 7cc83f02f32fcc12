/*
 * Spawns two of Enemy[0] at random children of this object, and aims each one, via
 * AIDestinationSetter, at another random child.
 */
using System.Collections.Generic;
using UnityEngine;

public class AddEnemy : MonoBehaviour
{
    public GameObject[] Enemy;

    public Transform Target;
     List<Transform> posList=new List<Transform>();



    void Start()
    {
        foreach (Transform pos in transform)
        {
            posList.Add(pos);
        }

        for (int i = 0; i < 2; i++)
        {
            // Integer Random.Range excludes its upper bound, so j runs 0 to 6 and at least seven
            // children are needed.
            int j = Random.Range(0, 7);
            Target = posList[j];
            GameObject enemyObj= Instantiate(Enemy[0], Target.transform.position, Target.transform.rotation );
            int targetIndex = Random.Range(0, 7);
            enemyObj.GetComponent<Pathfinding.AIDestinationSetter>().target= posList[targetIndex];
        }
    }
    void Update()
    {

    }

}
