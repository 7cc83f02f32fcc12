using System.Collections.Generic;
using UnityEngine;

public class SetHuaXian : MonoBehaviour
{
     Ray ray;
     RaycastHit hit;
    GameObject line;
    private LineRenderer wire;//脚线    
    public Material mline;

    private List<Vector3> p;
    private List<List<Vector3>> pos;//所有线的坐标      
    private int index;//线索引    
    // Start is called before the first frame update
    void Start()
    {
        //获取敌人图层        
        int hitLayer = LayerMask.NameToLayer("Enemy");
        pos = new List<List<Vector3>>();      
    }

    // Update is called once per frame
    void Update()
    {
       

    }
}
