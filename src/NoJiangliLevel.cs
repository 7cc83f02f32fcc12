using UnityEngine;

public class NoJiangliLevel : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
        // Runs once each time this scene loads, before its first frame.
        DataStorage.ins.SaveDataFirst(2);
        DataStorage.ins.jiangliLevel = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
