using UnityEngine;

public class SetMeng : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void SetPlayerQuan()
    {
       
            if (DataStorage.ins.GetDataLevel()==1)
            {
            PlayerAI.ins.SetjiaoxueStart();
            }
            else
            {
            PlayerAI.ins.SetStart();            
            }
    
       
    }
}
