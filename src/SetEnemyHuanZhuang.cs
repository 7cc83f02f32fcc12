using UnityEngine;

public class SetEnemyHuanZhuang : MonoBehaviour
{
    public SpriteRenderer[] sprites;
    public Sprite[] Eenemysprotes;
    // Start is called before the first frame update
    void Start()
    {
        sprites[0].sprite = Eenemysprotes[0];
        sprites[1].sprite = Eenemysprotes[1];
        sprites[2].sprite = Eenemysprotes[2];
        sprites[3].sprite = Eenemysprotes[3];
        sprites[4].sprite = Eenemysprotes[4];
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
