/*
 * Loads the ShootWall round in each game mode and checks it through UI objects, shared Constant
 * fields and console lines. Tests set the Constant flags a shot would set, such as a net, level,
 * combo or miss hit, then step frames so the round reacts. "hit" commands report a collision
 * between two named objects, and "click" commands call a named method on a named object. A round
 * ends by loading Menu, which opens the game-over screen.
 */
using UnityEngine;
using Xunit;

public class RoundTests : PlayTest
{
    /// <summary>
    /// Each mode starts with its own counter: Arcade 11 balls, Expert 1, Target 3 and TimeAttack a
    /// 60 s clock. Only Target has no goalkeeper.
    /// </summary>
    [Theory]
    [InlineData(GameState.GameScreen.Arcade, "Balls", "11")]
    [InlineData(GameState.GameScreen.Expert, "Balls", "1")]
    [InlineData(GameState.GameScreen.Target, "Balls", "3")]
    [InlineData(GameState.GameScreen.TimeAttack, "Time", "60")]
    public void RoundSpawnsTheChosenFieldAndShowsTheHudOfItsMode(GameState.GameScreen mode, string counter, string shown)
    {
        GameState.gamescreen = mode;
        // CurrentView 2 picks the field, so a Field2 clone is spawned.
        PlayerPrefs.SetInt("CurrentView", 2);
        Open("ShootWall");
        Run("wait 0.02");
        Assert.Equal(shown, TextOf(counter));
        Assert.NotNull(Find("Field2(Clone)"));
        Assert.Equal(mode != GameState.GameScreen.Target, Find("GoalKeeper") != null);
        // The HUD follows Constant.Current_Score from frame to frame; with 14 points the test
        // expects 2 coins.
        Constant.Current_Score = 14;
        Run("wait 0.02");
        Assert.Equal("14", TextOf("Score"));
        Assert.Equal("2", TextOf("Coins"));
    }

    [Fact]
    public void RoundShowsHitBannersAndEndsOnItsLastMissedBall()
    {
        GameState.gamescreen = GameState.GameScreen.Expert;
        Open("ShootWall");
        Run("wait 0.02");
        // Three hit flags set at once must each start their own banner's "anim" animation.
        Constant.isNetShoot = Constant.isLevelShoot = Constant.isComboShoot = true;
        Run("wait 0.02");
        foreach (string banner in new[] { "GoalText", "LevelText", "GreatText" })
        {
            Assert.True(Find(banner).GetComponent<Animator>().GetBool("anim"));
        }
        // Expert has one ball, so a miss leaves 0 and ends the round. By 0.3 s Menu is loaded with
        // one interstitial, and one frame later the game-over screen is up.
        Constant.isMissShoot = true;
        Run("wait 0.02");
        Assert.NotNull(Find("MissText"));
        Assert.Equal(0, Constant.RemainingBall);
        Run("wait 0.3");
        Assert.Equal("Menu", Player.scene);
        Assert.Equal(1, Count("interstitial shown"));
        Run("wait 0.02");
        Assert.NotNull(Find("GameOver"));
    }

    [Fact]
    public void TargetModeShowsNoHitBannersButCountsAMiss()
    {
        GameState.gamescreen = GameState.GameScreen.Target;
        Open("ShootWall");
        Run("wait 0.02");
        // In Target mode the hit banners stay hidden, but the miss still uses up a ball, so 3
        // becomes 2.
        Constant.isNetShoot = Constant.isLevelShoot = Constant.isComboShoot = Constant.isMissShoot = true;
        Run("wait 0.02");
        Assert.Null(Find("GoalText"));
        Assert.Null(Find("LevelText"));
        Assert.Null(Find("GreatText"));
        Assert.NotNull(Find("MissText"));
        Assert.Equal(2, Constant.RemainingBall);
    }

    [Fact]
    public void TimeAttackEndsWhenTheClockRunsOutOnGameOverWithTheScore()
    {
        GameState.gamescreen = GameState.GameScreen.TimeAttack;
        Open("ShootWall");
        Run("wait 0.02");
        Constant.Current_Score = 25;
        // The clock starts at 60. At about 58 s the round is still running, and by about 61 s it
        // has ended on game over showing the score.
        Run("wait 58");
        Assert.Equal("ShootWall", Player.scene);
        Run("wait 3");
        Assert.Equal("Menu", Player.scene);
        Run("wait 0.02");
        Assert.Equal("25", TextOf("Score"));
    }

    [Fact]
    public void TargetMovesTurnsBackStopsWhenHitInTimeAttackAndResets()
    {
        GameState.gamescreen = GameState.GameScreen.TimeAttack;
        Open("ShootWall");
        // After 1 s the target has moved to y 1.84.
        Run("wait 1");
        Transform target = Find("Target").transform;
        Assert.Equal(1.84f, target.position.y, 2);
        // A net hit turns the target: one second later y is 1.34, so it moves 0.5 a second.
        Run("hit Target Net", "wait 1");
        Assert.Equal(1.34f, target.position.y, 2);
        Assert.Equal(1f, target.position.x, 2);
        // In TimeAttack a ball hit stops the target where it is and makes its image opaque, and
        // the clock is expected to read 65.
        Run("hit Target Ball", "wait 1");
        Assert.Equal(1f, target.position.x, 2);
        Assert.Equal(1f, Find("TargetImage").GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(65, Constant.Total_Time);
        // Reset keeps y at 1.34 and puts the image alpha back to 125/255.
        Run("click Target Reset");
        Assert.Equal(1.34f, target.position.y, 2);
        Assert.Equal(125 / 255f, Find("TargetImage").GetComponent<SpriteRenderer>().color.a, 3);
        Run("wait 0.2");
        Assert.Equal(1.24f, target.position.y, 2); // moving again, still downward since the turn
    }

    [Fact]
    public void PoleReportsABallHitPlaysTheBarSoundAndClearsTheKeeperTouch()
    {
        Open("ShootWall");
        Run("wait 0.02");
        // The touch flag is set first so the test can see which hit clears it.
        GoalKeeper.share._isTouchedTheBall = 1;
        // A Net collision leaves the flag as it was. Only a Ball collision records the crossbar
        // and a hit point at y 2.44.
        Run("hit CrossBar Net");
        Assert.Equal(1, GoalKeeper.share._isTouchedTheBall);
        Run("hit CrossBar Ball");
        Assert.Equal(Area.CrossBar, GoalDetermine.share._hitPole);
        Assert.Equal(2.44f, GoalDetermine.share._hitPoint.y);
        Assert.True(Find("BallHitBarSound").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0, GoalKeeper.share._isTouchedTheBall);
    }

    [Fact]
    public void RisingTextShowsThePointsRisesAndFadesOverTheGivenTime()
    {
        Open("ShootWall");
        GameObject points = new GameObject("Points");
        points.AddComponent<TextMesh>();
        points.AddComponent<Renderer>();
        // With setup(7, 2, 3), after 1 s the text reads 7, the object is at y 3 and half faded.
        // After just over 2 s it is destroyed.
        points.AddComponent<RisingText>().setup(7, 2, 3);
        Run("wait 1");
        Assert.Equal("7", points.GetComponent<TextMesh>().text);
        Assert.Equal(3f, points.transform.position.y, 1);
        Assert.Equal(0.5f, points.GetComponent<Renderer>().material.color.a, 1);
        Run("wait 1.02");
        Assert.Null(Find("Points"));
    }

    [Fact]
    public void BackFromARoundOpensTheMenuScreenWithOneInterstitial()
    {
        Open("ShootWall");
        // The round's BackButton loads Menu, opens the menu screen and shows one interstitial.
        Run("wait 0.1", "click Target BackButton", "wait 0.04");
        Assert.Equal("Menu", Player.scene);
        Assert.NotNull(Find("Menu"));
        Assert.Equal(1, Count("interstitial shown"));
    }
}
