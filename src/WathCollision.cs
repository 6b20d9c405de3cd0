/*
 * Moves a target that bounces within fixed bounds and drives the round's feedback and ending. Each
 * frame Update consumes the shot flags other scripts set in Constant, plays the goal, level, combo
 * or miss animation, and ends the round when the balls run out outside TimeAttack, or when m._m
 * drops to zero or below in TimeAttack. Ending saves Over as 1 and loads the Menu scene, where
 * GameManager opens the game over screen. In TimeAttack a ball hit stops the target and adds five
 * seconds; Reset sends it out again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WathCollision : MonoBehaviour
{
    private Rigidbody _rigidBody;
    public Image _mGoalText, _mGreatText, _mMissText, _mLevelText;
    public GameObject mImg;
    [SerializeField]
    private float _speed;
    private float _moveX;
    private float _moveY;
    public ScoreManager m;
    private InterstitalAD mInterstital;

    // Use this for initialization
    void Start()
    {
        _rigidBody = gameObject.GetComponent<Rigidbody>();

        if (_rigidBody == null)
        {
            Debug.LogError("rigidbody is could not be found");
        }

        _moveX = 1.0f;
        _moveY = 1.0f;
        Instantiate(_mGoalText);

        // Clears stale flags from a previous round; isShoot is left as it is.
        Constant.isComboShoot = Constant.isLevelShoot = Constant.isMissShoot = Constant.isNetShoot = false;

        if (GameState.gamescreen == GameState.GameScreen.TimeAttack)
        {
            mImg.gameObject.SetActive(true);
        }
        else
        {
            mImg.gameObject.SetActive(false);
        }
        mInterstital = GameObject.Find("Interstitial").GetComponent<InterstitalAD>();
    }

    // Update is called once per frame
    void Update()
    {
        // The goal check runs before the miss check and clears isMissShoot, so a goal and a miss
        // flagged in the same frame show only the goal.
        if (Constant.isNetShoot && GameState.gamescreen != GameState.GameScreen.Target)
        {
            Constant.isNetShoot = false;
            Constant.isMissShoot = false;
            _mGoalText.gameObject.SetActive(true);
            _mGoalText.GetComponent<Animator>().SetBool("exit", false);
            _mGoalText.GetComponent<Animator>().SetBool("anim", true);
        }

        // Each miss takes one ball, so RemainingBall must be set before play starts or the round
        // ends at once.
        if (Constant.isMissShoot)
        {
            Constant.isMissShoot = false;
            Constant.RemainingBall--;
            _mMissText.gameObject.SetActive(true);
            _mMissText.GetComponent<Animator>().SetBool("exit", false);
            _mMissText.GetComponent<Animator>().SetBool("anim", true);
        }

        // In Target mode the goal, level and combo flags stay set, since each is cleared only
        // inside its mode test.
        if (Constant.isLevelShoot && GameState.gamescreen != GameState.GameScreen.Target)
        {
            Constant.isLevelShoot = false;
            _mLevelText.gameObject.SetActive(true);
            _mLevelText.GetComponent<Animator>().SetBool("exit", false);
            _mLevelText.GetComponent<Animator>().SetBool("anim", true);
        }

        if (Constant.isComboShoot && GameState.gamescreen != GameState.GameScreen.Target)
        {
            Constant.isComboShoot = false;
            _mGreatText.gameObject.SetActive(true);
            _mGreatText.GetComponent<Animator>().SetBool("exit", false);
            _mGreatText.GetComponent<Animator>().SetBool("anim", true);
        }
        if ((Constant.RemainingBall <= 0) && GameState.gamescreen != GameState.GameScreen.TimeAttack)
        {
            StartCoroutine(GameOver());
        }
        else
            if (m._m <= 0 && GameState.gamescreen == GameState.GameScreen.TimeAttack)
        {
            GameOver_1();
        }
    }

    void FixedUpdate()
    {
        if (_rigidBody != null && _speed != 0)
        {
            // In FixedUpdate Time.deltaTime equals the fixed step, so with speed 0.5 and a 0.02
            // step the target moves 0.01 units on each axis per step.
            Vector3 direction = new Vector3(_moveX, _moveY, 0.0f) * (Time.deltaTime * _speed);
            transform.Translate(direction);
        }
    }
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Net" || col.gameObject.tag == "ground")
        {
            // A contact only flips direction when the target is outside the band y 0.8 to 1.8 or x
            // -3 to 3 at that moment.
            if (transform.position.y > 1.8f || transform.position.y < 0.8f)
            {
                _moveY = _moveY * -1;
            }

            if (transform.position.x > 3.0f || transform.position.x < -3)
            {
                _moveX = _moveX * -1;
            }
        }

        if (col.gameObject.tag == "Ball" && !Constant.isShoot && GameState.gamescreen == GameState.GameScreen.TimeAttack)
        {
            mImg.gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
            _speed = 0f;
            Constant.Total_Time = Constant.Total_Time + 5;
        }
    }

    public void Reset()
    {
        // The integer overload of Random.Range excludes its upper bound, so x is one of -2, -1, 0,
        // 1 or 2.
        gameObject.transform.position = new Vector3(Random.Range(-2, 3), 1.34f, 0.97f);
        // Alpha 125 shows the target faded until a hit restores it to 255.
        mImg.gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 125);
        _speed = 0.5f;
        Constant.isShoot = false;
    }

    IEnumerator GameOver()
    {
        yield return new WaitForSeconds(0.2f);
        PlayerPrefs.SetInt("Over", 1);
        Application.LoadLevel("Menu");
        mInterstital.ShowInterstitial();
    }
    void GameOver_1()
    {
        PlayerPrefs.SetInt("Over", 1);
        Application.LoadLevel("Menu");
        mInterstital.ShowInterstitial();
    }

    public void BackButton()
    {
        Constant.GameScreen = Constant.MenuScreen;
        // Over 2 tells GameManager.Start to open the menu screen instead of the game over screen.
        PlayerPrefs.SetInt("Over", 2);
        Constant.is_InterstitalShow = true;
        Application.LoadLevel("Menu");
    }
}
