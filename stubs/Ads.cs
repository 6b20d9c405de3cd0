// Stand-in for the ad network's components, not the ad service: each prints what the network would show.
using UnityEngine;

public class InterstitalAD : MonoBehaviour
{
    public void ShowInterstitial() => Debug.Log("ad: interstitial shown");
}

public class BannerAd : MonoBehaviour
{
    bool shown;

    public void OnShow()
    {
        if (!shown)
        {
            Debug.Log("ad: banner shown");
        }
        shown = true;
    }

    public void OnHide()
    {
        if (shown)
        {
            Debug.Log("ad: banner hidden");
        }
        shown = false;
    }
}

public class RewardAD : MonoBehaviour
{
    /// <summary>
    /// There is no ad to show here, so no reward is granted.
    /// </summary>
    public void ShowRewardBasedVideo() => Debug.Log("ad: no reward video to show, nothing granted");
}
