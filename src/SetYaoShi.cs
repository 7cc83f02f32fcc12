/*
 * Each frame it sets two slots from the GetDataKey value: 1 hides both sprites and shows both
 * images, 2 shows only the first sprite, and 3 shows both sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetYaoShi : MonoBehaviour
{
    public GameObject[] sprites;
    public GameObject[] image;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        switch (DataStorage.ins.GetDataKey())
        {
            case 1:
                 sprites[0].SetActive(false);
                image[0].SetActive(true);
                 sprites[1].SetActive(false);
                image[1].SetActive(true);
                break;
            case 2:
                 sprites[0].SetActive(true);
                image[0].SetActive(false);
                 sprites[1].SetActive(false);
                image[1].SetActive(true);
                break;
            case 3:
                 sprites[0].SetActive(true);
                image[0].SetActive(false);
                 sprites[1].SetActive(true);
                image[1].SetActive(false);
                break;
            // Any other value leaves every object as last set. Both arrays need at least two
            // entries.
            default:
                break;

        }
    }
}
