/*
 * Handles the main menu buttons: each mode button plays a staggered exit animation on the four
 * mode buttons, then records the chosen mode in GameState and moves to the shop screen with an
 * interstitial request. Escape and the exit button switch to the exit screen the same way, and two
 * buttons open store pages. Screen changes take effect through GameManager, which polls
 * Constant.GameScreen and the ad flag each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuButtonAnim : MonoBehaviour
{
    public Button _mArcde;
    public Button _mTime;
    public Button _mTarget;
    public Button _mExpert;
    public AudioSource mClick;

    // Update is called once per frame
    void Update()
    {
        // Checked every frame while this menu is active, so the back key acts as the exit button
        // does.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            mClick.Play();
            Constant.GameScreen = Constant.ExitScreen;
            Constant.is_InterstitalShow = true;
        }
    }

    public void ArcadeButton()
    {
        // The coroutine runs up to its first wait before this returns, so the first animation
        // starts before the click sound.
        StartCoroutine(RunAnimation(0));
        mClick.Play();
    }

    public void TimeButton()
    {
        StartCoroutine(RunAnimation(1));
        mClick.Play();
    }

    public void TargetButton()
    {
        StartCoroutine(RunAnimation(2));
        mClick.Play();
    }

    public void ExpertButton()
    {
        StartCoroutine(RunAnimation(3));
        mClick.Play();
    }

    public void MoreGames()
    {
        mClick.Play();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gamethree");
    }

    public void RateUs()
    {
        mClick.Play();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gamefour");
    }

    public void Exit()
    {
        mClick.Play();
        Constant.GameScreen = Constant.ExitScreen;
        Constant.is_InterstitalShow = true;
    }

    /// <summary>
    /// Sets each button's off parameter in turn with waits of 0.25, 0.27, 0.29 and 0.35 seconds, so
    /// the screen changes about 1.16 seconds after the tap; button numbers 0 to 3 select Arcade,
    /// TimeAttack, Target and Expert.
    /// </summary>
    IEnumerator RunAnimation(int buttonNo)
    {
        _mArcde.GetComponent<Animator>().SetBool("off", true);
        yield return new WaitForSeconds(0.25f);
        _mTime.GetComponent<Animator>().SetBool("off", true);
        yield return new WaitForSeconds(0.27f);
        _mTarget.GetComponent<Animator>().SetBool("off", true);
        yield return new WaitForSeconds(0.29f);
        _mExpert.GetComponent<Animator>().SetBool("off", true);
        yield return new WaitForSeconds(0.35f);

        switch (buttonNo)
        {
            case 0:
                Constant.GameScreen = Constant.ShopScreen;
                GameState.gamescreen = GameState.GameScreen.Arcade;
                Constant.is_InterstitalShow = true;
                break;

            case 1:
                Constant.GameScreen = Constant.ShopScreen;
                GameState.gamescreen = GameState.GameScreen.TimeAttack;
                Constant.is_InterstitalShow = true;
                break;

            case 2:
                Constant.GameScreen = Constant.ShopScreen;
                GameState.gamescreen = GameState.GameScreen.Target;
                Constant.is_InterstitalShow = true;
                break;

            case 3:
                Constant.GameScreen = Constant.ShopScreen;
                GameState.gamescreen = GameState.GameScreen.Expert;
                Constant.is_InterstitalShow = true;
                break;
        }
    }
}
