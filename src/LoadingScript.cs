/*
 * Fills a progress bar over loadingTime seconds, mirrors it as a percentage, and once full loads
 * the gameplay scene chosen by the CurrentLevel preference.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingScript : MonoBehaviour
{
    public float loadingTime;
    public Image loadingBar;
    public Text percent;

    // Use this for initialization
    void Start()
    {
        loadingBar.fillAmount = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (loadingBar.fillAmount <= 1)
        {
            // Adds 1/loadingTime per second, so with loadingTime 2 the bar rises 0.5 a second;
            // Image clamps fillAmount to 1, which lets the equality test below become true.
            loadingBar.fillAmount += (1 / loadingTime) * Time.deltaTime;
        }

        if (loadingBar.fillAmount == 1)
        {
            // Level 10 loads the same scene as level 3, and any value outside 1 to 10 loads
            // nothing, leaving the bar full.
            switch (PlayerPrefs.GetInt("CurrentLevel"))
            {
                case 1:
                    Application.LoadLevel("FirstLevel");
                    break;
                case 2:
                    Application.LoadLevel("SecondLevel");
                    break;
                case 3:
                    Application.LoadLevel("ThirdLevel");
                    break;
                case 4:
                    Application.LoadLevel("foruthlevel");
                    break;
                case 5:
                    Application.LoadLevel("Fifth_Level");
                    break;
                case 6:
                    Application.LoadLevel("Six_Level");
                    break;
                case 7:
                    Application.LoadLevel("Seven_Level");
                    break;
                case 8:
                    Application.LoadLevel("eight_level");
                    break;
                case 9:
                    Application.LoadLevel("Nine_Level");
                    break;
                case 10:
                    Application.LoadLevel("ThirdLevel");
                    break;
            }
        }
        // Format f0 rounds to a whole number, so 0.456 shows as 46.
        percent.text = (loadingBar.fillAmount * 100).ToString("f0");
    }
}
