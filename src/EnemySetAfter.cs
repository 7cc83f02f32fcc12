using UnityEngine;

public class EnemySetAfter : MonoBehaviour
{
    public GameObject enemyObj;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "qiang")
        {
            int num = Random.Range(1, 3);
            if (num == 1)
            {
                enemyObj.transform.Rotate(new Vector3(0, 0, 90), Space.World);
            }
            else
            {
                enemyObj.transform.Rotate(new Vector3(0, 0, -90), Space.World);
            }
        }
    }
}
