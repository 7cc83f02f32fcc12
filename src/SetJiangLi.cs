using UnityEngine;

public class SetJiangLi : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Destroy(gameObject,1.5f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
