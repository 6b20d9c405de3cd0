/*
 * Shows the finished round's score and coins, adds those coins to the saved total, and sends the
 * player to the menu or the shop screen with an interstitial request.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour
{
    public Text mTex_Score;
    public Text mTex_Coin;
    public Text mTex_Total;
    public AudioSource mClick;

    // Use this for initialization
    void Start()
    {
        mTex_Score.text = "" + Constant.Current_Score;
        mTex_Coin.text = "" + Constant.Current_Coin;
        // Start runs once per component, adding the round's coins once, for example 100 saved plus
        // 20 earned saves 120.
        PlayerPrefs.SetInt("Total_Coin", PlayerPrefs.GetInt("Total_Coin") + Constant.Current_Coin);
        mTex_Total.text = PlayerPrefs.GetInt("Total_Coin") + "";
    }

    // Update is called once per frame
    void Update()
    {
        mTex_Total.text = PlayerPrefs.GetInt("Total_Coin") + "";
    }

    public void HomeButton()
    {
        mClick.Play();
        Constant.GameScreen = Constant.MenuScreen;
        Constant.is_InterstitalShow = true;
    }

    public void ReplayButton()
    {
        mClick.Play();
        Constant.GameScreen = Constant.ShopScreen;
        Constant.is_InterstitalShow = true;
    }
}
