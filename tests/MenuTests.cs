/*
 * Drives the Menu scene through PlayTest, which clears PlayerPrefs, loads a scene by name with a
 * saved "Over" value, steps it with text commands, then reads back UI objects, saved prefs and
 * console lines. The "Over" value picks the first screen: 0 the logo, 1 the game-over screen and 2
 * the menu itself. ShowScreen switches screens afterwards by setting Constant.GameScreen. Promo
 * tests point the splash and exit addresses at the local Server, whose files hold an image address
 * and a link joined by "&". Ad handling is checked by counting the lines the game prints.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : PlayTest
{
    [Fact]
    public void MenuOpensOnTheScreenOverAsksForStepsBackAndServicesEachAdFlagOnce()
    {
        Open("Menu");
        Run("wait 0.02");
        Assert.NotNull(Find("Logo"));
        // Last returns the newest matching console line, so this checks the banner's final state
        // rather than any earlier message.
        Assert.Contains("banner hidden", Last("banner"));
        Open("Menu", over: 1);
        Run("wait 0.02");
        Assert.NotNull(Find("GameOver"));
        // The game-over screen is expected to reset the saved "Over" to 0, so a later load starts
        // at the logo again.
        Assert.Equal(0, PlayerPrefs.GetInt("Over"));
        Open("Menu", over: 2);
        Run("wait 0.02");
        Assert.NotNull(Find("Menu"));
        Assert.Contains("banner shown", Last("banner"));
        Run("click GameManager BackButton", "wait 0.02");
        Assert.NotNull(Find("Logo"));
        Assert.Null(Find("Menu"));
        // Both flags are set at once. A count of exactly 1 for each message below shows that each
        // flag is cleared once it is serviced, rather than handled every frame.
        Constant.is_InterstitalShow = Constant.is_RewardShow = true;
        Run("wait 0.1");
        Assert.Equal(1, Count("interstitial shown"));
        Assert.Equal(1, Count("no reward video"));
    }

    [Fact]
    public void LogoFillsItsBarThenShowsTheFetchedPromoWhoseTapOpensItsLink()
    {
        Constant.SPLASH_URL = Server + "s.txt";
        Open("Menu");
        Run("wait 1.5");
        // After 1.5 s the percent label must read 45 to 55, and by 3.1 s it must read 100. The bar
        // therefore fills in about 3 s, and the promo appears only after that.
        Assert.InRange(int.Parse(TextOf("LogoPercent")), 45, 55);
        Assert.Null(Find("Promo"));
        Run("wait 1.6");
        Assert.Equal("100", TextOf("LogoPercent"));
        // Width 2 matches the image Server serves as p.png, so the sprite is built from the
        // downloaded bytes.
        Assert.Equal(2, Find("Promo").GetComponent<Image>().sprite.texture.width);
        Assert.NotNull(Find("Close"));
        // Tapping the promo opens the link after the "&" in s.txt, and closing it moves on to the
        // menu.
        Run("click Logo OnSplashClick", "click Logo OnClickClosed", "wait 0.02");
        Assert.Contains("open URL: https://promo.test/splash", output.ToString());
        Assert.NotNull(Find("Menu"));
    }

    [Fact]
    public void ExitScreenTapOpensTheFetchedLink()
    {
        Constant.EXIT_URL = Server + "e.txt";
        Open("Menu", over: 2);
        // The exit screen needs a short wait after Exit is clicked before its promo can be tapped.
        Run("wait 0.02", "click Menu Exit", "wait 0.1", "click Exit OnExitClick");
        Assert.Contains("open URL: https://promo.test/exit", output.ToString());
    }

    /// <summary>
    /// Each file breaks a different step of the promo: the fetch, the link scheme, the image
    /// download or the image decode. Each failure must fall back to the offline address for both
    /// the splash tap and the exit tap.
    /// </summary>
    [Theory]
    [InlineData("missing.txt")] // the fetch fails
    [InlineData("ftp.txt")] // the link is not http(s)
    [InlineData("lost.txt")] // the image download fails
    [InlineData("text.txt")] // the image is not an image
    public void PromoTapOpensTheOfflineAddressWithoutAWebLink(string file)
    {
        Constant.SPLASH_URL = Constant.EXIT_URL = Server + file;
        Open("Menu");
        // 3.2 s lets the logo bar finish before the splash is tapped, and the same run then goes
        // through the menu to the exit screen.
        Run("wait 3.2", "click Logo OnSplashClick", "click Logo OnClickClosed", "wait 0.02", "click Menu Exit", "wait 0.1", "click Exit OnExitClick");
        Assert.Contains("open URL: " + Constant.OFFLINE_SPLASH_URL, output.ToString());
        Assert.Contains("open URL: " + Constant.OFFLINE_EXIT_URL, output.ToString());
    }

    [Fact]
    public void MenuModeButtonOpensTheShopAfterItsAnimationAndLinksAndExitWork()
    {
        Open("Menu", over: 2);
        // The mode button plays an animation first. After 1 s the menu is still up, and by 1.3 s
        // the shop is open with Target chosen as the mode.
        Run("wait 0.02", "click Menu TargetButton", "wait 1");
        Assert.NotNull(Find("Menu"));
        Run("wait 0.3");
        Assert.NotNull(Find("Shop"));
        Assert.Equal(GameState.GameScreen.Target, GameState.gamescreen);
        // MoreGames and RateUs each open a store page, and the two ids checked below tell them
        // apart.
        Run("click GameManager BackButton", "wait 0.02", "click Menu MoreGames", "click Menu RateUs", "click Menu Exit", "wait 0.02");
        Assert.Contains("id=com.example.gamethree", output.ToString());
        Assert.Contains("id=com.example.gamefour", output.ToString());
        Assert.NotNull(Find("Exit"));
        Open("Menu", over: 2);
        // Escape on the menu is expected to do what the Exit button does.
        Run("wait 0.02", "key Escape", "wait 0.02");
        Assert.NotNull(Find("Exit"));
    }

    [Fact]
    public void ShopShowsSavedCoinsGoesBackAndStartsTheRoundOnAnOwnedField()
    {
        // The coin label is read from the saved Total_Coin, which is set before the scene loads.
        PlayerPrefs.SetInt("Total_Coin", 40);
        Open("Menu", over: 2);
        ShowScreen(Constant.ShopScreen);
        Assert.Equal("40", TextOf("Coins"));
        Run("key Escape", "wait 0.02");
        Assert.NotNull(Find("Menu"));
        ShowScreen(Constant.ShopScreen);
        Run("click Shop BackButton", "wait 0.02");
        Assert.NotNull(Find("Menu"));
        ShowScreen(Constant.ShopScreen);
        // With no reward video ready, the request ends in a single "no reward video" line.
        Run("click Shop GetMoreCoin", "wait 0.02");
        Assert.Equal(1, Count("no reward video"));
        // Field 0 is selected and owned at the start, so Select starts a round in ShootWall.
        Run("click Shop SelectButton", "wait 0.02");
        Assert.Equal("ShootWall", Player.scene);
    }

    [Fact]
    public void ShopAlertsInsteadOfPlayingALockedFieldOrBuyingWithoutCoins()
    {
        PlayerPrefs.SetInt("Total_Coin", 100);
        Open("Menu", over: 2);
        ShowScreen(Constant.ShopScreen);
        // RightClick moves to field 1, which is locked at the start. Select therefore raises an
        // alert, and the scene stays on Menu.
        Run("click Shop RightClick", "click Shop SelectButton", "wait 0.02");
        Assert.Equal("Menu", Player.scene);
        Assert.Contains("popup Alert: Please Buy This World !", output.ToString());
        // "tap" presses a popup button by its label; this one asks for a reward video.
        Run("tap Watch video AD Get Coin", "wait 0.02");
        Assert.Equal(1, Count("no reward video"));
        // Price_1 is 2500 against 100 coins, so the purchase is refused and both the coins and the
        // price stay as they were.
        Run("click Shop Buy", "tap Canacle", "wait 0.02");
        Assert.Contains("popup Alert: You Don't Have Enough Coin", output.ToString());
        Assert.Equal(100, PlayerPrefs.GetInt("Total_Coin"));
        Assert.Equal(2500, PlayerPrefs.GetInt("Price_1"));
    }

    [Fact]
    public void FieldStorePicksAClampedFieldShowsItsPriceAndBuysIt()
    {
        PlayerPrefs.SetInt("Total_Coin", 3000);
        Open("Menu", over: 2);
        ShowScreen(Constant.ShopScreen);
        // LeftClick at field 0 stays at 0, the lower bound. Buy and PriceTag are hidden there
        // because field 0 is owned.
        Run("click Shop LeftClick", "wait 0.02");
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentView"));
        Assert.Null(Find("Buy"));
        Assert.Null(Find("PriceTag"));
        // Four RightClicks from 0 stop at 3, the upper bound, and only the chosen field's model is
        // shown.
        Run("click Shop RightClick", "click Shop RightClick", "click Shop RightClick", "click Shop RightClick", "wait 0.02");
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentView"));
        Assert.NotNull(Find("Field3"));
        Assert.Null(Find("Field2"));
        Assert.Equal("7500", TextOf("Price"));
        // Back on field 1 and bought: 3000 - 2500 leaves 500 coins. Price_1 drops to 0, which
        // marks the field owned and hides Buy.
        Run("click Shop LeftClick", "click Shop LeftClick", "wait 0.02", "click Shop Buy", "tap Yes", "wait 0.02");
        Assert.Equal(500, PlayerPrefs.GetInt("Total_Coin"));
        Assert.Equal(0, PlayerPrefs.GetInt("Price_1"));
        Assert.Null(Find("Buy"));
    }

    [Fact]
    public void GameOverShowsTheRoundAddsItsCoinsOnceAndLeads()
    {
        // The saved 10 coins plus the round's 5 give the shown total of 15.
        PlayerPrefs.SetInt("Total_Coin", 10);
        Constant.Current_Score = 25;
        Constant.Current_Coin = 5;
        Open("Menu", over: 1);
        Run("wait 0.1");
        Assert.Equal("25", TextOf("Score"));
        Assert.Equal("5", TextOf("Coin"));
        Assert.Equal("15", TextOf("Total"));
        // Going home from game over shows one interstitial.
        Run("click GameOver HomeButton", "wait 0.02");
        Assert.NotNull(Find("Menu"));
        Assert.Equal(1, Count("interstitial shown"));
        // Reopening the game-over screen must not add the round's coins again, so Total_Coin stays
        // 15, not 20.
        ShowScreen(Constant.GameOverScreen);
        Run("click GameOver ReplayButton", "wait 0.02");
        Assert.NotNull(Find("Shop"));
        Assert.Equal(15, PlayerPrefs.GetInt("Total_Coin"));
    }

    [Fact]
    public void LoadingScreenFillsThenLoadsTheSavedLevel()
    {
        // An empty entry lets the loading screen switch to FirstLevel without building anything.
        Player.scenes["FirstLevel"] = () => { };
        PlayerPrefs.SetInt("CurrentLevel", 1);
        Open("Menu", over: 2);
        ShowScreen(Constant.LoadingScreen);
        // At 1 s the bar is about half full and no scene has loaded. By 2.1 s the saved level 1
        // has loaded FirstLevel.
        Run("wait 1");
        Assert.Equal("Menu", Player.scene);
        Assert.InRange(int.Parse(TextOf("LoadingPercent")), 45, 55);
        Run("wait 1.1");
        Assert.Equal("FirstLevel", Player.scene);
    }

    [Fact]
    public void LoadingScreenWithAnUnknownLevelLoadsNothing()
    {
        Player.scenes["FirstLevel"] = () => { };
        // Level 11 has no scene, so the bar still reaches 100 but the scene stays Menu.
        PlayerPrefs.SetInt("CurrentLevel", 11);
        Open("Menu", over: 2);
        ShowScreen(Constant.LoadingScreen);
        Run("wait 2.5");
        Assert.Equal("Menu", Player.scene);
        Assert.Equal("100", TextOf("LoadingPercent"));
    }

    [Fact]
    public void MenuBallSpinsAtSpeedDegreesASecond()
    {
        Open("Menu", over: 2);
        // After about 10 s the ball's y angle must be close to 30, which is 3 degrees a second.
        Run("wait 0.02", "wait 10");
        Assert.InRange(Find("MenuBall").transform.rotation.eulerAngles.y, 29.9f, 30.1f);
    }
}
