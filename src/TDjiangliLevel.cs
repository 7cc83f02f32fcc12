using UnityEngine;

public class TDjiangliLevel : MonoBehaviour
{
    public int num;
    // Start is called before the first frame update
    void Start()
    {
        DataStorage.ins.jiangliLevel = true;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OnSet(string missionId, string cause, string custom, int Level)
    {
       
    }
}
