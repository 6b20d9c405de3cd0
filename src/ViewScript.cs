/*
 * Lets the player browse four views, shows the price of the shown one and buys it with saved
 * coins. Prices and locks are seeded into PlayerPrefs on the first run and read back later; a
 * price of 0 marks a view as owned, which Shop.SelectButton also checks. The shown index is saved
 * under CurrentView for GameController and Shop to read.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ViewScript : MonoBehaviour
{
    public Button _mBuy;
    public Image[] mView;
    private int Current_View;
    public AudioSource mClick;
    public AudioSource mPurches;
    public Text _mPriseTxt;
    public Image mCoinBg;

    /// <summary>
    /// Index 0 is free and the others cost 2500, 5000 and 7500 coins; mView needs at least four
    /// images.
    /// </summary>
    int[] _Price = new int[4] { 0, 2500, 5000, 7500 };
    int[] _Lock = new int[4] { 0, 1, 1, 1 };

    // Use this for initialization
    void Start()
    {
        Current_View = 0;
        Constant.TotalCoin = PlayerPrefs.GetInt("Total_Coin");
        // FirstCheck is 0 until this block writes it, so the defaults are stored once and saved
        // purchases win afterwards.
        if (PlayerPrefs.GetInt("FirstCheck") == 0)
        {
            for (int i = 0; i < _Lock.Length; i++)
            {
                PlayerPrefs.SetInt("Price_" + i, _Price[i]);
                PlayerPrefs.SetInt("Lock_" + i, _Lock[i]);
            }
            PlayerPrefs.SetInt("FirstCheck", 1);
        }
        else
        {
            for (int i = 0; i < _Lock.Length; i++)
            {
                _Price[i] = PlayerPrefs.GetInt("Price_" + i);
                _Lock[i] = PlayerPrefs.GetInt("Lock_" + i);
            }
        }
        PlayerPrefs.SetInt("CurrentView", Current_View);
    }

    // Update is called once per frame
    void Update()
    {
        // Refreshed every frame, so a purchase hides the buy button and price on the next frame.
        if (_Price[Current_View] == 0)
        {
            _mBuy.gameObject.SetActive(false);
        }
        else
        {
            _mBuy.gameObject.SetActive(true);
        }

        for (int i = 0; i < _Lock.Length; i++)
        {
            if (i == Current_View)
                mView[i].gameObject.SetActive(true);
            else
                mView[i].gameObject.SetActive(false);
        }
        if (_Price[Current_View] != 0)
        {
            mCoinBg.gameObject.SetActive(true);
            _mPriseTxt.text = "" + _Price[Current_View];
        }
        else
        {
            mCoinBg.gameObject.SetActive(false);
        }
    }

    public void LeftClick()
    {
        Current_View--;
        // Clamped at 0, as RightClick clamps at 3, so there is no wrap-around.
        if (Current_View < 0)
        {
            Current_View = 0;
        }
        PlayerPrefs.SetInt("CurrentView", Current_View);
        mClick.Play();
    }

    public void RightClick()
    {
        Current_View++;
        if (Current_View > _Lock.Length - 1)
        {
            Current_View = _Lock.Length - 1;
        }
        PlayerPrefs.SetInt("CurrentView", Current_View);
        mClick.Play();
    }

    public void Buy()
    {
        // A price equal to the balance is enough, for example 2500 coins buys view 1 and leaves 0.
        if (Constant.TotalCoin >= _Price[Current_View])
        {
            MNPopup popup = new MNPopup("Alert", "Are Your Sure Want To Purches This Ball");

            popup.AddAction("Yes", () =>
            {
                // The price comes off Constant.TotalCoin, which Start loaded from Total_Coin, and
                // the new balance and a zero price are saved, for example 3000 minus 2500 leaves
                // 500.
                Constant.TotalCoin -= _Price[Current_View];
                _Price[Current_View] = 0;
                _Lock[Current_View] = 0;
                PlayerPrefs.SetInt("Total_Coin", Constant.TotalCoin);
                PlayerPrefs.SetInt("Price_" + Current_View, _Price[Current_View]);
                mPurches.Play();
            });
            popup.AddAction("No", () =>
            {
            });

            popup.AddDismissListener(() =>
            {
            });
            popup.Show();
        }
        else
        {
            MNPopup popup = new MNPopup("Alert", "You Don't Have Enough Coin To Purches This World");

            popup.AddAction("Watch video AD Get Coin", () =>
            {
                Constant.is_RewardShow = true;
            });
            popup.AddAction("Canacle", () =>
            {
            });

            popup.AddDismissListener(() =>
            {
                Debug.Log("dismiss listener");
            });

            popup.Show();
        }
    }
}
