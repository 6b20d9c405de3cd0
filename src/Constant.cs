using UnityEngine;

/// <summary>
/// Process-wide static state shared between scenes and screens; values here survive scene loads
/// because they are static, not because this component exists.
/// </summary>
public class Constant : MonoBehaviour
{
    //Shoot All Time
    public static bool isShoot;

    public static bool isNetShoot;

    public static bool isMissShoot;

    public static bool isLevelShoot;

    public static bool isComboShoot;

    /// <summary>
    /// Starting ball counts per mode; a miss decrements RemainingBall and the round ends at zero
    /// outside the timed mode.
    /// </summary>
    public static int Arcade_Ball = 11;

    public static int Expert_Ball = 1;

    /// <summary>
    /// Seconds for the timed mode; a target hit adds 5 to this shared value.
    /// </summary>
    public static int Total_Time = 30;

    public static int Goal_Shoot = 0;

    public static int Combo_Shoot = 0;

    /// <summary>
    /// Screen ids used by GameManager's switch; the values are not in display order, and
    /// GameManager.BackButton steps the id down by one, so renumbering changes where Back leads.
    /// </summary>
    public const int LogoScreen = 1;

    public const int MenuScreen = 2;

    public const int ShopScreen = 3;

    public const int LoadingScreen = 6;

    public const int GameOverScreen = 4;

    public const int ExitScreen = 5;

    //Game Manager
    public static int GameScreen = 0;

    //Current Play Level Screen...
    public static int TotalCoin;

    public static int Current_Score;

    public static int Current_Coin;

    public static int RemainingBall;

    public static bool isTargetShoot;

    //AD Manager

    public static bool is_InterstitalShow;

    public static bool is_RewardShow;

    public static bool isBannerShowOnce;

    public static bool isBannerHideOnce;
    //AD Manager

    //Live spalash and EXIT...
    public static string SPLASH_URL = "http://promo.example/po/s.txt";

    public static string EXIT_URL = "http://promo.example/po/e.txt";

    public static string OFFLINE_SPLASH_URL = "https://play.google.com/store/apps/details?id=com.example.gameone";

    public static string OFFLINE_EXIT_URL = "https://play.google.com/store/apps/details?id=com.example.gametwo";
}
