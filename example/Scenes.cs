/*
 * Builds the game's scenes in code on the stub engine. Register maps each scene name to a builder,
 * which Player.Load runs after destroying the previous scene's objects, so each load starts from
 * fresh objects. Each builder creates GameObjects, which join Player.objects as they are
 * constructed, adds components through the helpers and then wires the public fields together.
 * AddComponent runs Awake at once, so Awake sees these fields still unset; Start runs in the first
 * frame, after all the wiring, in the order the objects were created here.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the two scenes in code, as the editor would have saved them: the objects the scripts find by
/// name and every field they use. Missing art is blank.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Player.scenes["Menu"] = Menu;
        Player.scenes["ShootWall"] = ShootWall;
    }

    /// <summary>
    /// An object kept out of the scene, as a prefab is.
    /// </summary>
    public static GameObject Prefab(string name)
    {
        // The constructor adds the object to the scene, so removing it keeps it out of Find, Show
        // and the frame loop; copies made by Instantiate do enter the scene.
        GameObject prefab = new GameObject(name);
        Player.objects.Remove(prefab);
        return prefab;
    }

    static GameObject Obj(string name, Component parent = null)
    {
        GameObject gameObject = new GameObject(name);
        // A parent only passes on its active state, so hiding a parent hides its children from
        // Find and Show.
        gameObject.transform.parent = parent?.transform;
        return gameObject;
    }

    /// <summary>
    /// The component's Awake runs inside AddComponent, before the caller sets any field.
    /// </summary>
    static T Add<T>(string name, Component parent = null) where T : Component, new() => Obj(name, parent).AddComponent<T>();

    static T Animated<T>(string name, Component parent = null) where T : Component, new()
    {
        T component = Add<T>(name, parent);
        // Adds an Animator, so GetComponent<Animator> finds one on the same object.
        component.gameObject.AddComponent<Animator>();
        return component;
    }

    static Image Banner(string name)
    {
        Image banner = Animated<Image>(name);
        // Starts inactive, so Find and Show skip it until something activates it.
        banner.gameObject.SetActive(false);
        return banner;
    }

    static void Menu()
    {
        Add<Camera>("Main Camera");
        Add<InterstitalAD>("Interstitial");
        Add<BannerAd>("Banner");
        Add<RewardAD>("Reward");
        GameManager manager = Add<GameManager>("GameManager");
        // A single AudioSource serves as the click sound for the menu, the shop view and the game
        // over screen.
        AudioSource click = Add<AudioSource>("Click");

        SplashLoading splash = Add<SplashLoading>("Logo");
        splash.loadingTime = 3;
        splash.loadingBar = Add<Image>("LogoBar", splash);
        splash.percent = Add<Text>("LogoPercent", splash);
        splash.mFront = splash.gameObject.AddComponent<ReadText>();
        splash.mImg_Ad = Add<Image>("Promo", splash);
        // Shows in Show as "sprite 1x1".
        splash.mImg_Ad.sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0, 0));
        splash.mImg_exit = Add<Image>("Close", splash);

        MenuButtonAnim menu = Add<MenuButtonAnim>("Menu");
        menu._mArcde = Animated<Button>("Arcade", menu);
        menu._mTime = Animated<Button>("Time", menu);
        menu._mTarget = Animated<Button>("Target", menu);
        menu._mExpert = Animated<Button>("Expert", menu);
        menu.mClick = click;

        Shop shop = Add<Shop>("Shop");
        shop.mTotal_Text = Add<Text>("Coins", shop);
        ViewScript view = shop.gameObject.AddComponent<ViewScript>();
        view._mBuy = Add<Button>("Buy", shop);
        view.mView = Enumerable.Range(0, 4).Select(i => Add<Image>("Field" + i, shop)).ToArray();
        view.mClick = click;
        view.mPurches = Add<AudioSource>("Purchase");
        view.mCoinBg = Add<Image>("PriceTag", shop);
        // Parented to PriceTag, so it is hidden along with it.
        view._mPriseTxt = Add<Text>("Price", view.mCoinBg);

        GameOver over = Add<GameOver>("GameOver");
        over.mTex_Score = Add<Text>("Score", over);
        over.mTex_Coin = Add<Text>("Coin", over);
        over.mTex_Total = Add<Text>("Total", over);
        over.mClick = click;

        ReadTextExit exit = Add<ReadTextExit>("Exit");

        LoadingScript loading = Add<LoadingScript>("Loading");
        loading.loadingTime = 2;
        loading.loadingBar = Add<Image>("LoadingBar", loading);
        loading.percent = Add<Text>("LoadingPercent", loading);

        // Both arrays have six entries in the same order: splash, menu, shop, game over, exit and
        // loading.
        manager.mCanvasObj = new[] { splash.gameObject, menu.gameObject, shop.gameObject, over.gameObject, exit.gameObject, loading.gameObject };
        // Written as a lambda, because Obj's optional parameter keeps it from converting to a
        // Func<string, GameObject>.
        manager.mObj = new[] { "LogoScene", "MenuBall", "ShopScene", "GameOverScene", "ExitScene", "LoadingScene" }.Select(n => Obj(n)).ToArray();
        manager.mObj[1].AddComponent<PlayerRotation>();
    }

    static void ShootWall()
    {
        Add<Camera>("Main Camera").transform.position = new Vector3(0, 1, -10);
        Add<InterstitalAD>("Interstitial");
        // The four field objects are prefabs, kept out of the scene.
        Add<GameController>("GameController").mView_Obj = Enumerable.Range(0, 4).Select(i => Prefab("Field" + i)).ToArray();

        ScoreManager score = Add<ScoreManager>("ScoreManager");
        score._mCurrent_Text = Add<Text>("Score", score);
        score._mCoin_Text = Add<Text>("Coins", score);
        // Each panel parents its text, so deactivating the panel also hides that text.
        score.mBall_Obj = Obj("BallPanel", score);
        score._mLeft_Ball = Add<Text>("Balls", score.mBall_Obj.transform);
        score.mTime_Obj = Obj("TimePanel", score);
        score._mTime_Text = Add<Text>("Time", score.mTime_Obj.transform);
        score.mTarget_Obj = Obj("TargetPanel", score);
        score.mKeeper = Add<GoalKeeper>("GoalKeeper").gameObject;

        Add<GoalDetermine>("GoalDetermine");
        // The single source sits at index 0, the value of SOUND_NAME.Ball_Hit_Bar.
        Add<SoundManager>("SoundManager").mSounds = new[] { Add<AudioSource>("BallHitBarSound") };
        // The posts stand 7.32 apart, centred at half the crossbar's height of 2.44.
        Post("LeftPost", Area.LeftPole, new Vector3(-3.66f, 1.22f, 0));
        Post("RightPost", Area.RightPole, new Vector3(3.66f, 1.22f, 0));
        Post("CrossBar", Area.CrossBar, new Vector3(0, 2.44f, 0));

        WathCollision target = Add<WathCollision>("Target");
        target.gameObject.AddComponent<Rigidbody>();
        target.transform.position = new Vector3(0, 1.34f, 0.97f);
        target._mGoalText = Banner("GoalText");
        target._mGreatText = Banner("GreatText");
        target._mMissText = Banner("MissText");
        target._mLevelText = Banner("LevelText");
        target.mImg = Add<SpriteRenderer>("TargetImage", target).gameObject;
        // Alpha 125 becomes 125/255, so Show prints the colour as RGBA(1.000, 1.000, 1.000,
        // 0.490).
        target.mImg.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 125);
        // The target reports to the same ScoreManager built above.
        target.m = score;
        // _speed is a serialized private field, set as the inspector would.
        typeof(WathCollision).GetField("_speed", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, 0.5f);
    }

    static void Post(string name, Area area, Vector3 position)
    {
        Pole pole = Add<Pole>(name);
        pole._myPole = area;
        pole.transform.position = position;
    }
}
