/*
 * Moves its own object to one of the first 8 entries of pos when SetEnemy is called and SetPos is
 * true; ins points at the last instance whose Awake ran.
 */
using UnityEngine;

public class EnemyPos : MonoBehaviour
{
    public static EnemyPos ins;
    public GameObject[] pos;
    public bool SetPos;
    public void Awake()
    {
        ins = this;
    }
    void Start()
    {

    }
    void Update()
    {

    }
    public void SetEnemy()
    {
        if (SetPos)
        {
            int num = Random.Range(0, 8);
            gameObject.transform.position = pos[num].transform.position;
        }
    }
}
