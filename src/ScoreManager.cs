/*
 * Sets up per-mode round state and keeps the score display current. Start resets the shared score
 * and coins in Constant, sets the ball count for the current GameState mode, starts a 60-second
 * clock in TimeAttack and hides the keeper in Target mode. Update then runs every frame. It
 * derives coins from the score, shows the time, ball and target panels that suit the mode, and
 * writes the values to the text fields. GameState.gamescreen must be set before this component
 * starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour {
  public Text _mCurrent_Text;
  public Text _mCoin_Text;
  public Text _mLeft_Ball;
  public Text _mTime_Text;

  public GameObject mTime_Obj;
  public GameObject mBall_Obj;
  public GameObject mTarget_Obj;

  private float TimeCounter;
  private float CurrentElapsedTime;

  public GameObject mKeeper;
  /// <summary>
  /// Whole seconds since startup when a TimeAttack round began; it is set only in that mode.
  /// </summary>
  public int time;
  public int _m;

  // Use this for initialization
  void Start() {
    Constant.Current_Score = 0;
    Constant.Current_Coin  = 0;
    switch (GameState.gamescreen) {
      case GameState.GameScreen.Arcade:
        Constant.RemainingBall = Constant.Arcade_Ball;
        break;
      case GameState.GameScreen.Expert:
        Constant.RemainingBall = Constant.Expert_Ball;
        break;
      case GameState.GameScreen.Target:
        Constant.RemainingBall = 3;
        break;
      case GameState.GameScreen.TimeAttack:
        Constant.Total_Time = 60;
        time = (int)Time.realtimeSinceStartup;
        // A large ball count for TimeAttack, where the ball panel is hidden.
        Constant.RemainingBall = 10000;
        break;
    }
    if (GameState.gamescreen == GameState.GameScreen.Target) {
      mKeeper.gameObject.SetActive(false);
    }
  }


 void Update() {
    switch (GameState.gamescreen) {
      case GameState.GameScreen.Arcade:
        _mCurrent_Text.text = string.Empty + Constant.Current_Score;
        // Coins are the score divided by 5 with integer division, recomputed every frame, so a
        // score of 17 gives 3 coins.
        Constant.Current_Coin = Constant.Current_Score / 5;
        _mCoin_Text.text = string.Empty + Constant.Current_Coin;

        mTarget_Obj.gameObject.SetActive(false);
        mTime_Obj.gameObject.SetActive(false);
        mBall_Obj.gameObject.SetActive(true);

        _mLeft_Ball.text = string.Empty + Constant.RemainingBall;
        break;
      case GameState.GameScreen.TimeAttack:
        _mCurrent_Text.text = string.Empty + Constant.Current_Score;
        Constant.Current_Coin = Constant.Current_Score / 5;
        _mCoin_Text.text = string.Empty + Constant.Current_Coin;

        mTime_Obj.gameObject.SetActive(true);
        mBall_Obj.gameObject.SetActive(false);
        mTarget_Obj.gameObject.SetActive(false);

        // Seconds left are the total minus whole seconds elapsed since Start. If the round started
        // at 100 and the time is now 112.7, that truncates to 112, giving 60 - 12 = 48.
        _m = Constant.Total_Time - ((int)Time.realtimeSinceStartup - time);
        _mTime_Text.text = string.Empty + _m;
        break;
      case GameState.GameScreen.Target:
        _mCurrent_Text.text = string.Empty + Constant.Current_Score;
        Constant.Current_Coin = Constant.Current_Score / 5;
        _mCoin_Text.text = string.Empty + Constant.Current_Coin;

        mTime_Obj.gameObject.SetActive(false);
        mTarget_Obj.gameObject.SetActive(true);
        mBall_Obj.gameObject.SetActive(true);

        _mLeft_Ball.text = string.Empty + Constant.RemainingBall;
        break;
      case GameState.GameScreen.Expert:
        _mCurrent_Text.text = string.Empty + Constant.Current_Score;
        Constant.Current_Coin = Constant.Current_Score / 5;
        _mCoin_Text.text = string.Empty + Constant.Current_Coin;

        mTime_Obj.gameObject.SetActive(false);
        mBall_Obj.gameObject.SetActive(true);
        mTarget_Obj.gameObject.SetActive(false);
        _mLeft_Ball.text = string.Empty + Constant.RemainingBall;
        break;
    }
  }
}
