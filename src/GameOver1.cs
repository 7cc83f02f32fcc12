/*
 * Counts 5 seconds on a slider, filling it from 0 to 1, then loads the "Main" scene; SetMain loads
 * it immediately. GetFuhuo sets the video id to 2 and shows a video. f_Change rotates m_image by i
 * turns, so 0.5 gives 180 degrees.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
public class GameOver1 : MonoBehaviour
{
    public Slider m_slider;
    public Image m_image;
    bool run = true;
    private float timeCounter;
    void Start()
    {
        // Overwritten on the first Update, which sets the slider to timeCounter / 5, starting at
        // 0.
        m_slider.value = 1;
    }

    public void f_Change(float i)
    {
        m_image.transform.eulerAngles = new Vector3(0, 0, i * 360);
    }

    void Update()
    {
        if (timeCounter < 5)
        {
            m_slider.value = timeCounter / 5;
            timeCounter += Time.deltaTime;

        }
        else
        {
            timeCounter = 0;
            m_slider.direction = Slider.Direction.LeftToRight;
            SceneManager.LoadScene("Main");
           
        }
    }
    public void SetMain()
    {
        SceneManager.LoadScene("Main");
    }
    public void GetFuhuo()
    {
        Android_Unity_Ads.ShiPin_Id = 2;
        Android_Unity_Ads.m_Android_Unity_Ads.ShiPinShow();
    }
}
