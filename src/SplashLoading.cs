/*
 * Fills a progress bar over loadingTime seconds, then reveals the ad image and its close button,
 * using the sprite downloaded by ReadText when one is ready; closing moves to the menu screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class SplashLoading : MonoBehaviour
{
    public float loadingTime;
    public Image loadingBar;
    public Text percent;
    public ReadText mFront;
    public Image mImg_Ad;
    public Image mImg_exit;

    // Use this for initialization
    void Start()
    {
        loadingBar.fillAmount = 0;
        mImg_Ad.gameObject.SetActive(false);
        mImg_exit.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (loadingBar.fillAmount <= 1)
        {
            loadingBar.fillAmount += (1 / loadingTime) * Time.deltaTime;
        }
        if (loadingBar.fillAmount == 1)
        {
            // While LoadImage returns null the image keeps its current sprite; the check repeats
            // each frame, so a later download still replaces it.
            if (mFront.LoadImage() != null)
            {
                mImg_Ad.sprite = mFront.LoadImage();
            }
            mImg_Ad.gameObject.SetActive(true);
            mImg_exit.gameObject.SetActive(true);
        }
        percent.text = (loadingBar.fillAmount * 100).ToString("f0");
    }

    public void OnClickClosed()
    {
        Constant.GameScreen = Constant.MenuScreen;
    }
}
