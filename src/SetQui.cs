using UnityEngine;
using UnityEngine.UI;

public class SetQui : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(SetTuiChu);
    }

    // Update is called once per frame
    void Update()
    {
        
        
    }
    public void SetTuiChu()
    {
        Debug.Log("1111");
        Application.Quit();    
    }
    public void Diyici()
    {
        DataStorage.ins.SaveDataFirst(2);
    }
}
