/*
 * Each frame, reads a stored count, shows it as "n/50" and maps it onto a slider in steps. Once
 * the count reaches 50, it subtracts 50, saves the remainder, swaps obj[0] for obj[1] and shows
 * the remaining count.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameJiangLiUI : MonoBehaviour
{
    public Slider slider;
    public Text text;
    public GameObject[] obj;
    public GameObject objText;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        int num = DataStorage.ins.GetDataPlayergangtiexia();
        text.text = num+ "/50";
        objText.GetComponent<Text>().text = num.ToString();
        // These checks cascade and the last matching one wins. For example, 25 passes 1, 3, 5, 10
        // and 20, leaving the slider at 0.5.
        if (num <= 0)
        {
            slider.value = 0;
            text.text = num + "/50";
        }
        if (num >= 1)
        {
            slider.value = 0.1f;
            text.text = num + "/50";
        }
        if (num >= 3)
        {
            slider.value = 0.2f;
            text.text = num + "/50";
        }
        if (num >= 5)
        {
            slider.value = 0.3f;
            text.text = num + "/50";
        }
        if (num >= 10)
        {
            slider.value = 0.4f;
            text.text = num + "/50";
        }
        if (num >= 20)
        {
            slider.value = 0.5f;
            text.text = num + "/50";
        }
        if (num >= 30)
        {
            slider.value = 0.6f;
            text.text = num + "/50";
        }
        if (num >= 40)
        {
            slider.value = 0.8f;
            text.text = num + "/50";
        }
        // For example, 57 saves 7 and shows 7 in objText. Because this runs every frame, the next
        // frame reads 7 and the slider falls back to 0.4.
        if (num >= 50)
        {
            slider.value = 1f;
            text.text = num + "/50";

            int remaining = DataStorage.ins.GetDataPlayergangtiexia();
            remaining = remaining - 50;

            obj[0].SetActive(false);
            obj[1].SetActive(true);
            objText.SetActive(true);

            DataStorage.ins.SaveDataPlayergangtiexia(remaining);
            objText.GetComponent<Text>().text = remaining.ToString();

        }
    }

    public void Setjiesuo()
    {

    }

}
