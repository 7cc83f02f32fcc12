using UnityEngine;

public class SetMessage : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnSet()
    {
        gameObject.BroadcastMessage("ReceiveBroadcastMessage", "");
    }
}
