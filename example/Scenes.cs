// The project's scenes, built as their scene files would build them: the objects, their components and the
// public fields and buttons that the scripts need. The level's content stands where the missing level data would
// put it.
using System;
using EZCameraShake;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// LoadScene accepts only these keys; each value is a builder run on the next frame, after the
    /// old non-kept roots are removed.
    /// </summary>
    public static void Register()
    {
        Engine.scenes["main"] = MainScene;
        Engine.scenes["ExampleGift"] = Gift;
        Engine.scenes["ExamplePay"] = Pay;
        Engine.scenes["ExampleAD"] = Ad;
        Engine.scenes["Game"] = Game;
    }

    /// <summary>
    /// A new GameObject first registers as a root; assigning the parent then moves it from the
    /// roots into the parent's children.
    /// </summary>
    private static GameObject Object(string name, Transform parent = null, bool active = true)
    {
        var o = new GameObject(name);
        o.transform.parent = parent;
        // An inactive object is skipped by Find and by the frame loop, so its behaviours stay
        // unawoken and its buttons cannot be clicked until it is activated.
        o.SetActive(active);
        return o;
    }

    private static T Add<T>(string name, Transform parent = null) where T : Component, new() =>
        Object(name, parent).AddComponent<T>();

    private static Button Button(string name, Transform parent, Action onClick)
    {
        var button = Add<Button>(name, parent);
        button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// The field's text lives in its child Text, so textComponent must be set before the "type"
    /// command or any text access.
    /// </summary>
    private static InputField Input(string name, Transform parent)
    {
        var input = Add<InputField>(name, parent);
        input.textComponent = Add<Text>("Text", input.transform);
        return input;
    }

    /// <summary>
    /// The button gets no listener here; the Back component sits on the same root object.
    /// </summary>
    private static void Back() => Add<Button>("Back").gameObject.AddComponent<Back>();

    private static void MainScene()
    {
        var login = Add<ExampleLogin>("Login");
        Button("LoginBtn", login.transform, login.login);
        // The three menu buttons get no listener here; they are only handed to the sceneManager
        // component.
        var menu = Add<sceneManager>("Menu");
        menu.Giftbtn = Add<Button>("Giftbtn", menu.transform);
        menu.Paybtn = Add<Button>("Paybtn", menu.transform);
        menu.ADbtn = Add<Button>("ADbtn", menu.transform);
        var quit = Add<ExampleQuit>("Quit");
        quit.Quitbtn = Add<Button>("Quitbtn", quit.transform);
        var query = Add<ExamplequeryGameDate>("Query");
        var url = Input("UrlField", query.transform);
        // The lambda reads url.text when clicked, so text typed after the scene is built is what
        // gets queried.
        Button("QueryBtn", query.transform, () => query.queryGameDate(url.text));
    }

    private static void Gift()
    {
        var gift = Add<ExampleGift>("Gift");
        gift.InputField = Input("InputField", gift.transform);
        gift.textmsg = Add<Text>("textmsg", gift.transform);
        Button("GetGiftBtn", gift.transform, gift.GetGift);
        Back();
    }

    private static void Pay()
    {
        var pay = Add<ExamplePay>("Pay");
        pay.text = Add<Text>("text", pay.transform);
        Button("PayBtn", pay.transform, pay.Pay);
        Back();
    }

    private static void Ad()
    {
        var ad = Add<ExampleAd>("AD");
        Button("BannerBtn", ad.transform, ad.ShowBanner);
        Button("HideBannerBtn", ad.transform, ad.HideBanner);
        Button("SplashBtn", ad.transform, ad.ShowSplash);
        Button("RewardBtn", ad.transform, ad.ShowReward);
        Button("InterBtn", ad.transform, ad.Showinter);
        Back();
    }

    private static void Game()
    {
        var game = Add<GameManager>("GameManager");
        var ui = game.uiManager = Add<UIManager>("UIManager");
        // Only the touch panel and the menu start active; the continue, restart and end-game
        // panels start hidden, so their buttons cannot be found until the game shows them.
        ui.panels = new UIManager.Panels
        {
            pnl_touch = Button("TouchPanel", ui.transform, game.startGame).gameObject,
            pnl_menu = Object("Menu", ui.transform),
            pnl_continue = Object("ContinuePanel", ui.transform, false),
            pnl_restart = Object("RestartPanel", ui.transform, false),
            pnl_endGame = Object("EndGamePanel", ui.transform, false),
        };
        Button("ContinueBtn", ui.panels.pnl_continue.transform, game.OnContinueButtonClick);
        // Declining the continue offer calls closeContinuePanel with false.
        Button("NoThanksBtn", ui.panels.pnl_continue.transform, () => ui.closeContinuePanel(false));
        Button("RestartBtn", ui.panels.pnl_restart.transform, game.RestartButtonOnClick);
        ui.txts = new UIManager.Texts { successRate = Add<Text>("SuccessRate", ui.transform) };
        // The success-rate text starts hidden and the bar starts empty.
        ui.txts.successRate.gameObject.SetActive(false);
        ui.imgs = new UIManager.Images { img_bar = Add<Image>("Bar", ui.transform) };
        ui.imgs.img_bar.fillAmount = 0;
        ui.handAnimation = Object("HandAnimation", ui.transform);

        // The video button is a root object that starts hidden.
        game.VideoBtn = Button("VideoBtn", null, game.ClickNativeAd).gameObject;
        game.VideoBtn.SetActive(false);
        game.OppoVideoBtn = Object("OppoVideoBtn");
        game.LianXi = Object("LianXi");
        var clickObject = Add<ClickObject>("ClickObject");
        clickObject.uiManager = ui;
        Button("MoreGameBtn", clickObject.transform, clickObject.OpenMoreGame);
        Button("ExitBtn", clickObject.transform, clickObject.Exit);

        // The camera object carries both the camera controller and the shaker.
        game.cameraController = Add<CameraController>("Main Camera");
        game.cameraController.gameObject.AddComponent<CameraShaker>();
        Add<FPSIndicator>("FPS");
        Add<FirebaseManager>("FirebaseManager");
        game.rateManager = Add<RateManager>("RateManager");
        game.endLevelParticle = Add<ParticleSystem>("EndLevelParticle");

        var player = Object("Player");
        player.tag = "Player";
        // The player's body is fully frozen with mass 1000; TouchController's Awake later picks up
        // this Rigidbody.
        var body = player.AddComponent<Rigidbody>();
        body.constraints = RigidbodyConstraints.FreezeAll;
        body.mass = 1000;
        player.AddComponent<MeshRenderer>().material = new Material { color = new Color(1f, 0.8f, 0f, 1f) };
        var playerController = player.AddComponent<PlayerController>();
        playerController.touchController = player.AddComponent<TouchController>();
        playerController.glowMaterial = new Material();

        var level = game.levelGenerator = Add<LevelGenerator>("LevelGenerator");
        level.playerController = playerController;
        // Sets the row count that PlayerController uses for the best height: hitting an enemy in
        // row 3 gives a game-over line of 4 and a best height of at least 10 - 4 = 6.
        level.data_column_length = 10;
        var fracturedGlass = Object("FracturedGlass");
        // Removing the template from the roots hides it from Find, the frame loop and show, while
        // its two glass parts stay attached to it, ready to be copied.
        Engine.roots.Remove(fracturedGlass.transform);
        Add<Rigidbody>("GlassPart1", fracturedGlass.transform);
        Add<Rigidbody>("GlassPart2", fracturedGlass.transform);
        level.fracturedObstacles = new[] { fracturedGlass };

        var glass = Add<Glass>("Glass", level.transform);
        glass.glassType = 0;
        glass.transform.localPosition = new Vector3(1f, 0f, 2f);
        // The hole's two walls start inactive; SetAppearance is called while the scene is built,
        // before the hole's Awake has run.
        var hole = Add<Hole>("5", level.transform);
        hole.leftWall = Object("LeftWall", hole.transform, false).transform;
        hole.rightWall = Object("RightWall", hole.transform, false).transform;
        hole.leftHalfCircle = Object("LeftHalfCircle", hole.transform).transform;
        hole.rightHalfCircle = Object("RightHalfCircle", hole.transform).transform;
        hole.bridge = Object("Bridge", hole.transform).transform;
        hole.layerChanger = Object("LayerChanger", hole.transform).transform;
        Add<HoleTrigger>("HoleTrigger", hole.transform);
        hole.SetAppearance(new Vector3(30f, 10f, 10f), new Vector3(0f, 0f, 5f), 0);
        // The enemy's parent name is parsed as its row number, so row objects must have integer
        // names.
        var row = Object("3", level.transform);
        Object("Enemy", row.transform).tag = "Enemy";
        var finish = Object("Finish", level.transform);
        finish.tag = "Finish";
        // These four are what destroyLevel removes; the fractured-glass template is not among
        // them.
        level.allObstacles.AddRange(new[] { glass.gameObject, hole.gameObject, row, finish });
    }
}
