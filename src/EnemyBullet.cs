/*
 * Moves a bullet along its own up axis at 20 units per second. It is destroyed after 2.5 seconds,
 * or sooner when it touches an object tagged "player" by trigger or by collision.
 */
using UnityEngine;

public class EnemyBullet : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Destroy(this.gameObject, 2.5f);

    }

    void Update()
    {
        transform.Translate(Vector3.up * 20 * Time.deltaTime, Space.Self);
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "player")
        {
            Destroy(this.gameObject);
        }
    }
    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "player")
        {
            Destroy(this.gameObject);
        }
    }
}
