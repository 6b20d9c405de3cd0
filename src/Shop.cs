/*
 * Shows the saved coin total on the selection screen and starts a round only when the chosen ball
 * and view are both owned, otherwise offering a reward video through the shared reward flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shop : MonoBehaviour
{
    public Text mTotal_Text;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        mTotal_Text.text = "" + PlayerPrefs.GetInt("Total_Coin");

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            BackButton();
        }
    }

    public void BackButton()
    {
        Constant.GameScreen = Constant.MenuScreen;
        Constant.is_InterstitalShow = true;
    }

    public void SelectButton()
    {
        int _currentBallNo = PlayerPrefs.GetInt("CurrentBall");
        int _currentView = PlayerPrefs.GetInt("CurrentView");
        // A stored price of 0 means owned, and PlayerPrefs.GetInt returns 0 for a missing key, so
        // an unsaved entry also counts as owned.
        int ballLock = PlayerPrefs.GetInt("PriceBall_" + _currentBallNo);
        int viewLock = PlayerPrefs.GetInt("Price_" + _currentView);

        if (ballLock == 0 && viewLock == 0)
        {
            Application.LoadLevel("ShootWall");
        }
        else
            if (ballLock != 0)
        {
            // The ball is checked first, so when both are locked only the ball message appears.
            MNPopup popup = new MNPopup("Alert", "Please Buy This Ball !");

            // Selecting the video only sets the flag; GameManager plays the ad on its next Update.
            popup.AddAction("Watch video AD Get Coin", () =>
            {
                Constant.is_RewardShow = true;
            });
            popup.AddAction("Cancle", () =>
            {
            });

            popup.AddDismissListener(() =>
            {
            });
            popup.Show();
        }
        else
        {
            MNPopup popup = new MNPopup("Alert", "Please Buy This World !");

            popup.AddAction("Watch video AD Get Coin", () =>
            {
                Constant.is_RewardShow = true;
            });
            popup.AddAction("Cancle", () =>
            {
            });

            popup.AddDismissListener(() =>
            {
            });

            popup.Show();
        }
    }

    public void GetMoreCoin()
    {
        Constant.is_RewardShow = true;
    }
}
