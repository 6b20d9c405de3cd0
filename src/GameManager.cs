/*
 * Runs the menu scene as a screen state machine driven by the shared Constant.GameScreen value,
 * which other scripts set to switch panels. Each screen constant maps to one slot in the parallel
 * mCanvasObj and mObj arrays. Every frame Update activates that slot's pair, deactivates the rest,
 * and shows or hides the banner. Start picks the first screen from the Over preference left by the
 * gameplay scene. Update also serves ad requests that other scripts post through the interstitial
 * and reward flags in Constant.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public GameObject[] mCanvasObj;
    public GameObject[] mObj;
    private InterstitalAD mInterstital;
    private BannerAd mBannerAd;
    private RewardAD mReward;

    // Use this for initialization
    void Start()
    {
        Constant.isBannerShowOnce = false;
        Constant.isBannerHideOnce = false;
        mInterstital = GameObject.Find("Interstitial").GetComponent<InterstitalAD>();
        mBannerAd = GameObject.Find("Banner").GetComponent<BannerAd>();
        mReward = GameObject.Find("Reward").GetComponent<RewardAD>();

        // Both arrays use the same loop bound, so mObj must hold at least as many entries as
        // mCanvasObj.
        for (int i = 0; i < mCanvasObj.Length; i++)
        {
            mCanvasObj[i].gameObject.SetActive(false);
            mObj[i].gameObject.SetActive(false);
        }
        // Over is 1 after a finished round and 2 after leaving play with the back button; it is
        // reset to 0 so a later launch starts at the logo screen.
        if (PlayerPrefs.GetInt("Over") == 1)
        {
            Constant.GameScreen = Constant.GameOverScreen;
            PlayerPrefs.SetInt("Over", 0);
        }
        else
            if (PlayerPrefs.GetInt("Over") == 2)
        {
            Constant.GameScreen = Constant.MenuScreen;
            PlayerPrefs.SetInt("Over", 0);
        }
        else
        {
            Constant.GameScreen = Constant.LogoScreen;
        }
        // The banner shown here is hidden again in the first Update if the logo screen is active.
        mBannerAd.OnShow();
    }

    // Update is called once per frame 
    void Update()
    {
        // The interstitial flag is cleared after the call and the reward flag before it; either
        // way each request set by another script is served once.
        if (Constant.is_InterstitalShow)
        {
            mInterstital.ShowInterstitial();
            Constant.is_InterstitalShow = false;
        }
        if (Constant.is_RewardShow)
        {
            Constant.is_RewardShow = false;
            mReward.ShowRewardBasedVideo();
        }

        // Screen constant to slot: Logo 1 to 0, Menu 2 to 1, Shop 3 to 2, GameOver 4 to 3, Exit 5
        // to 4, Loading 6 to 5; the panel states and banner call repeat every frame while the
        // screen stays the same.
        switch (Constant.GameScreen)
        {
            case Constant.LogoScreen:
                for (int i = 0; i < mCanvasObj.Length; i++)
                {
                    if (i == 0)
                    {
                        mCanvasObj[i].gameObject.SetActive(true);
                        mObj[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        mCanvasObj[i].gameObject.SetActive(false);
                        mObj[i].gameObject.SetActive(false);
                    }
                }
                mBannerAd.OnHide();
                break;

            case Constant.MenuScreen:
                for (int i = 0; i < mCanvasObj.Length; i++)
                {
                    if (i == 1)
                    {
                        mCanvasObj[i].gameObject.SetActive(true);
                        mObj[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        mCanvasObj[i].gameObject.SetActive(false);
                        mObj[i].gameObject.SetActive(false);
                    }
                }
                mBannerAd.OnShow();
                break;

            case Constant.ShopScreen:
                for (int i = 0; i < mCanvasObj.Length; i++)
                {
                    if (i == 2)
                    {
                        mCanvasObj[i].gameObject.SetActive(true);
                        mObj[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        mCanvasObj[i].gameObject.SetActive(false);
                        mObj[i].gameObject.SetActive(false);
                    }
                }     
                mBannerAd.OnShow();
                break;

            // The loading screen leaves the banner in whatever state the previous screen set.
            case Constant.LoadingScreen:
                for (int i = 0; i < mCanvasObj.Length; i++)
                {
                    if (i == 5)
                    {
                        mCanvasObj[i].gameObject.SetActive(true);
                        mObj[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        mCanvasObj[i].gameObject.SetActive(false);
                        mObj[i].gameObject.SetActive(false);
                    }
                }
                break;

            case Constant.GameOverScreen:
                for (int i = 0; i < mCanvasObj.Length; i++)
                {
                    if (i == 3)
                    {
                        mCanvasObj[i].gameObject.SetActive(true);
                        mObj[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        mCanvasObj[i].gameObject.SetActive(false);
                        mObj[i].gameObject.SetActive(false);
                    }
                }
                mBannerAd.OnShow();
                break;

            case Constant.ExitScreen:
                for (int i = 0; i < mCanvasObj.Length; i++)
                {
                    if (i == 4)
                    {
                        mCanvasObj[i].gameObject.SetActive(true);
                        mObj[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        mCanvasObj[i].gameObject.SetActive(false);
                        mObj[i].gameObject.SetActive(false);
                    }
                    
                }
                mBannerAd.OnHide();
                break;
        }
    }

    public void OnDestroy()
    {
        mBannerAd.OnHide();
    }

    /// <summary>
    /// Steps back one screen constant, for example Shop 3 to Menu 2 or Menu 2 to Logo 1; from Logo
    /// 1 it gives 0, which matches no case, so the panels keep their last state.
    /// </summary>
    public void BackButton()
    {
        if (Constant.GameScreen != 0)
        {
            Constant.GameScreen = Constant.GameScreen -1;
        }
    }
}
