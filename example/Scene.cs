using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene Unity would load, built in code: the objects the scripts find by name, path or child
/// index, each with the components the scripts take from it and the inspector values they read.
/// Art and sounds are blank named placeholders. Also the physics reports the host sends.
/// </summary>
public static class Scene
{
    // Component letters of the UI tables below.
    static readonly Dictionary<char, Type> Kinds = new Dictionary<char, Type>
    {
        ['B'] = typeof(Button), ['D'] = typeof(DOTweenAnimation), ['T'] = typeof(Text), ['I'] = typeof(Image),
        ['S'] = typeof(Slider), ['G'] = typeof(Toggle), ['C'] = typeof(BoxCollider),
    };

    // The canvas's children in order: QuitPanel must be child 6 (BallCollider opens it by index).
    // Each entry: name, panel script, letters for the panel itself, its parts as "path:letters"
    // ("!" in front: starts inactive).
    static readonly (string name, Type script, string own, string parts)[] Panels =
    {
        ("StarPanel", typeof(StarPanel), "",
            "SignButton:BD, Giftbag/Giftbag:BI, Giftbag/Text:T, Shake:BD, Shake/Shake_1:B, logoImage:D, bg:B, rosImage:BD, " +
            "ShopButton:BD, !ShopButton/HongDian, RanhingButton:BD, RanhingButton/HongDianGame, jewelText:T, setImage:BD, " +
            "setImage/setImage_01, AudioImage:BD, AudioImage/AudioImage_01:B, !Guide:D, Guide/ShopButton:B, !Guide/ShopButton/shou:D, " +
            "Guide/RanhingButton:B, !Guide/RanhingButton/shou:D, Guide/RanhingButton/HongDianGame, LoginFacebook:B"),
        ("GamePanel", typeof(GamePanel), "",
            "IsStar:BD, IsStar/GuangGaoButton:B, IsStar/tipChongXinStarText, IsStar/num_Text:S, FailPanel/bg:D, FailPanel/WinSurf:D, " +
            "FailPanel/WinSurf/num_text:T, FailPanel/WinSurf/Image:D, FailPanel/WinSurf/Text (2)/Image:I, FailPanel/WinSurf/ContinueButton:B, " +
            "FailPanel/WinSurf/ReturnButton:B, WinPanel/bg:D, WinPanel/WinSurf:D, WinPanel/WinSurf/jinBi:D, WinPanel/WinSurf/ContinueButton:B, " +
            "WinPanel/WinSurf/ContinueButton_1:B, DaoJiShiFail/bg:D, DaoJiShiFail/WinSurf:D, DaoJiShiFail/WinSurf/Image, " +
            "DaoJiShiFail/WinSurf/Text (2)/Image:I, textMove, textMove/SpeBallImage:I, textMove/IsDoubleImage:I, textMove/IsDoubleText:T, " +
            "textMove/doubleNumText:T, Pause/BG_01:D, Pause/Pause_01:BD, Pause/Quit:BD, pauseButton:B, ScoreText:TC, bg, Slider:S, " +
            "NewBgGame:D, MissionTipText:TC, MissionShowText:T, !Guide_3:D, Guide_3/bg, Guide_3/shou:D, Guide_3/ContinueButton_1:B"),
        ("EndPanel", typeof(EndPanel), "",
            "Score:D, thisNumText:TD, Best:D, maxNumText:TD, PlayeBtn:BD, Shop:BD, Quit:BD"),
        ("ShopPanel", typeof(ShopPanel), "",
            "TopUp/Adblock:B, TopUp/Gold:B, TopUp/Challenge:B, TopUp/Recharge_1/Image:B, TopUp/Recharge_2/Image:B, Button/Balls:G, " +
            "Button/Themes:G, Button/TopUp:G, !TipPanel:D, TipPanel/BuyButton:B, TipPanel/NoBuyButton:B, !ShowPanel:D, " +
            "ShowPanel/ShowButton:B, ShowPanel/BallSprite:I, ShowPanel/ShowSlider:S, ShowPanel/tip:T, !TaskPanel:D, TaskPanel/TaskButton:B, " +
            "TaskPanel/RetuenButton:B, Exit:B, !TipNoPanel:D, TipNoPanel/RetuenButton:B, TipNoPanel/AdvertButton:B, " +
            "TipNoPanel/RechargeButton:B, !Guide_1:D, Guide_1/Ball_1:B, Guide_1/BallBuy_2:B, Balls/Prop_01/Model/levelModel, " +
            "Balls/Prop_01/Model/ShowModel, Balls/Prop_01/Model/missionModel, Balls/Prop_01/Model/levelText/Text:T, " +
            "Balls/Prop_01/Model/ShowText/Text:T, Balls/Prop_01/Model/missionText/Text:T, Themes/Prop_01/Model, JewelText:T"),
        ("RanhingPanel", typeof(RanhingPanel), "D",
            "level/Prop_01/Model, Daily:B, !Daily/Daily_01, Daily/Text:T, Daily/NumText:T, Daily/Time:T, !TipPanel:D, " +
            "TipPanel/PlayerButton:B, TipPanel/GiveButton:B, TipPanel/missionText:T, gemImage/jewelText:T, ReturnButton:B, " +
            "!Guide_4:D, Guide_4/bg, Guide_4/shou:D, Guide_4/levelItem:B"),
        ("SignInPanel", typeof(SignInPanel), "D", "ReturnButton:B, Sign/Prop_01/Model, gemImage/jewelText:T"),
        ("QuitPanel", typeof(QuitPanel), "", "QuitButton:BD, ReturnButton:BD"),
        ("RecordPanel", typeof(RecordPanel), "",
            "totalNumText:T, totalNumText/goalsNumText:T, totalNumText/hollowNumText:T, totalNumText/bankNumText:T, " +
            "totalNumText/flopNumText:T, totalNumText/buzzerNumText:T, totalNumText/doubleNumText:T, ReturmButton:B"),
    };

    static readonly string[] Effects =
    {
        "Eff_Dead_1", "Eff_DiMian", "Eff_Hui", "Eff_JiaJinBi", "Eff_LianJiBoWen", "Eff_LianJiBoWen_2", "Eff_TiaoZhanShiBai", "Eff_ZuiGaoFen",
    };

    // The shot-kind badges (GamePanel._newSprite: Chinese 0-3, others 4-7, plain 8) and the combo
    // badges (GamePanel._sprite: Chinese 0-1, others 2-3, none 4).
    public static readonly string[] ShotBadges =
    {
        "空心球", "擦板球", "高抛球", "压哨球", "Swish", "Bank shot", "High shot", "Buzzer", "Normal",
    };
    public static readonly string[] ComboBadges = { "超级连击", "连击", "Super combo", "Combo", "No combo" };

    /// <summary>
    /// Creates the whole scene silently, then starts it (Awake and OnEnable of every active
    /// component). The first Host.Frame runs the Starts: the ball goes onto the court and the
    /// canvas opens the main menu. Call Host.Reset first for a fresh launch.
    /// </summary>
    public static void Build()
    {
        Host.BeginScene();
        GameCofig config = Resources.Load<GameCofig>("GameConfig");

        GameObject camera = Make("Main Camera", null, typeof(Camera), typeof(BloomEffect));
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 6, -10);
        ColorConfig colors = Make("ColorConfig", null, typeof(ColorConfig)).GetComponent<ColorConfig>();

        GameObject background = Make("bg", null, typeof(MeshRenderer), typeof(BGControlColorController));
        background.transform.position = new Vector3(0, 6, 20);
        Make("Graffiti", background.transform, typeof(MeshRenderer), typeof(DOTweenAnimation));
        Make("Eff_ShanGuang", background.transform).SetActive(false);

        GameObject floor = Make("group", null, typeof(BoxCollider), typeof(MyTransForm));
        floor.tag = "group";
        floor.transform.position = new Vector3(0, -1, 9);

        GameObject right = Hoop("BasketRight", 11, true, -15);
        GameObject left = Hoop("BasketLeft", -19, false, 15);

        GameObject court = Make("BlallPanrt", null, typeof(BlallPanrtControer));
        court.transform.position = new Vector3(0, 0, 9);
        // Child 0 the shadow; AddGame brings the chosen ball in as child 1.
        Make("yingzi", court.transform, typeof(SpriteRenderer), typeof(YingZiMove)).SetActive(false);

        GameObject shelf = Make("PrefabsBall", null);
        shelf.transform.position = new Vector3(0, 0, 9);
        var balls = new List<GameObject>();
        foreach (BallData data in config.ballList)
        {
            balls.Add(MakeBall(data.BallName, shelf.transform));
            data.sprite = new Sprite { name = data.BallName };
        }

        // GameControer's own Start puts the saved ball on the court; its FixedUpdate runs the clock.
        Make("GameControer", null, typeof(GameControer));

        GameObject effects = Make("Eff_parnt", null, typeof(AudioSource), typeof(EffMessage));
        foreach (string name in Effects)
        {
            Make(name, effects.transform).SetActive(false);
        }

        GameObject audio = Make("AudioMessae", null, typeof(AudioSource), typeof(AudioChipMessage));
        var clips = new List<string> { "whistle", "click", "gameover", "xu1" };
        for (int i = 1; i <= 4; i++)
        {
            clips.AddRange(new[] { "cheer" + i, "lanwang_" + i, "boom_0" + i, "bounce" + i });
        }
        audio.GetComponent<AudioChipMessage>().game_audioChip = clips.ConvertAll(name => new AudioClip { name = name }).ToArray();

        // Child 0 and 1: the hazards of the death levels.
        GameObject hazards = Make("jianCi", null);
        foreach (string name in new[] { "upDown", "leftRight" })
        {
            GameObject spikes = Make(name, hazards.transform, typeof(BoxCollider));
            spikes.tag = "JianCi";
            spikes.SetActive(false);
        }

        Make("WindForceSdk", null);
        GameObject jewel = Make("jewel", null, typeof(SpriteRenderer), typeof(SphereCollider), typeof(AudioSource), typeof(JewelMove));
        jewel.transform.position = new Vector3(0, 9, 9);
        Make("IxlaTorSdk", null, typeof(Purchaser), typeof(TestAndroidCall));

        // Followers that keep under each backboard.
        foreach (GameObject hoop in new[] { right, left })
        {
            BallBan follower = Make(hoop == right ? "BanRight" : "BanLeft", null, typeof(BallBan)).GetComponent<BallBan>();
            follower.lanBan = hoop;
        }

        GameObject canvas = Make("Canvas", null, typeof(Canvas), typeof(UiContro));
        // The game screen is left open in the scene, so its GameControer.Awake finds "jewel" while it
        // is still shown (StarPanel: it must be active when Awake runs); the canvas's Start closes it.
        foreach (var panel in Panels)
        {
            GameObject root = Ui(canvas.transform, (panel.name == "GamePanel" ? "" : "!") + panel.name + ":" + panel.own, panel.script);
            foreach (string part in panel.parts.Split(", "))
            {
                Ui(root.transform, part);
            }
        }
        Ui(canvas.transform, "!AdvertisementTip:T");
        Panel("StarPanel").GetComponent<StarPanel>().everyAudiosour = new[]
        {
            audio.GetComponent<AudioSource>(), effects.GetComponent<AudioSource>(), right.GetComponent<AudioSource>(),
            left.GetComponent<AudioSource>(), jewel.GetComponent<AudioSource>(),
        };

        GameObject game = Panel("GamePanel");
        GamePanel gamePanel = game.GetComponent<GamePanel>();
        gamePanel._newSprite = Array.ConvertAll(ShotBadges, name => new Sprite { name = name });
        gamePanel._sprite = Array.ConvertAll(ComboBadges, name => new Sprite { name = name });
        game.transform.Find("IsStar/num_Text").GetComponent<Slider>().maxValue = 10;
        game.transform.Find("textMove").gameObject.AddComponent<TextMove>();
        game.transform.Find("textMove").localPosition = new Vector3(1200, 582, 0);

        Transform shop = Panel("ShopPanel").transform;
        shop.Find("ShowPanel").gameObject.AddComponent<ShowPanel>();
        shop.Find("Button/Balls").GetComponent<Toggle>().isOn = true;
        string[] ballModels = { "levelModel", "ShowModel", "missionModel" };
        for (int i = 0; i < balls.Count; i++)
        {
            string model = "Balls/Prop_01/Model/" + ballModels[i < 24 ? 0 : i < 33 ? 1 : 2];
            Item(shop.Find(model), "BallItem" + (i + 1) + ":GB", typeof(BallItem), "BallSprite:I, !Lock, NumText:T");
        }
        for (int i = 0; i < config.themeList.Count; i++)
        {
            Item(shop.Find("Themes/Prop_01/Model"), "ThemeItem" + (i + 1) + ":GB", typeof(ThemeItem), "ThemeSprite:I, !Lock, NumText:T");
        }
        for (int i = 0; i < config.levelList.Count; i++)
        {
            Item(Panel("RanhingPanel").transform.Find("level/Prop_01/Model"), "MissionItem" + (i + 1) + ":B", typeof(MissionItem), "NameText:T, Slider:S, NumText:T");
        }
        Panel("RanhingPanel").transform.Find("Daily").gameObject.AddComponent<DailyRandom>();
        for (int i = 0; i < config.signData_list.Count; i++)
        {
            Item(Panel("SignInPanel").transform.Find("Sign/Prop_01/Model"), "SignItem" + (i + 1) + ":B", typeof(SignItem), "NumText:T, !Signed, !Lock");
        }

        // Colours per ball: 0 background in combo, 1 graffiti glow, 2 ball glow at combo 6, 3 bloom.
        colors.ColorCount = new ColorConfig.intColor[balls.Count];
        for (int i = 0; i < balls.Count; i++)
        {
            float hue = (float)i / balls.Count;
            colors.ColorCount[i] = new ColorConfig.intColor { color = new[] { Hue(hue, 0.6f), Hue(hue, 0.8f), Hue(hue, 1f), Hue(hue, 0.9f) } };
        }
        colors.Game_bject = balls.ToArray();
        colors.BallSprite = balls.ConvertAll(ball => new Sprite { name = ball.name }).ToArray();
        colors.ranhingSptrte = config.themeList.ConvertAll(theme => new Sprite { name = theme.ThemesName }).ToArray();
        colors.BasketryGlow = config.themeList.ConvertAll(theme => Hue(theme.ThemesId / 7f, 1f)).ToArray();

        Host.StartScene();
    }

    // A child of the canvas (a panel or the no-ad notice), active or not.
    public static GameObject Panel(string name)
    {
        return GameObject.Find("Canvas").transform.Find(name).gameObject;
    }

    /// <summary>The ball on the court (child 1 of BlallPanrt), null while it is in the shop.</summary>
    public static GameObject Ball()
    {
        Transform court = GameObject.Find("BlallPanrt").transform;
        return court.childCount > 1 ? court.GetChild(1).gameObject : null;
    }

    /// <summary>The hoop whose colliders are live: the one the ball has to go through next.</summary>
    public static GameObject ActiveHoop()
    {
        GameObject right = GameObject.Find("BasketRight");
        return right.transform.Find("Collder").gameObject.activeSelf ? right : GameObject.Find("BasketLeft");
    }

    /// <summary>A collider of a hoop: Trigger1, Trigger2, Board (tag Table) or Rim (tag Net).</summary>
    public static Collider Part(GameObject hoop, string name)
    {
        return hoop.transform.Find("Collder/" + name).GetComponent<Collider>();
    }

    /// <summary>The ball drops through the hoop as physics reports it: into the upper trigger, into
    /// the lower one while still in the upper, then out of both.</summary>
    public static void Pass(GameObject hoop)
    {
        GameObject ball = Ball();
        Host.Send(ball, "OnTriggerEnter", Part(hoop, "Trigger1"));
        Host.Send(ball, "OnTriggerEnter", Part(hoop, "Trigger2"));
        Host.Send(ball, "OnTriggerExit", Part(hoop, "Trigger1"));
        Host.Send(ball, "OnTriggerStay", Part(hoop, "Trigger2"));
        Host.Send(ball, "OnTriggerExit", Part(hoop, "Trigger2"));
    }

    /// <summary>The ball hits a collider (a hoop's Board or Rim, the floor "group").</summary>
    public static void Hit(Collider other)
    {
        Host.Send(Ball(), "OnCollisionEnter", new Collision(other));
    }

    /// <summary>Clicks the button at a path such as "Canvas/StarPanel/bg".</summary>
    public static void Click(string path)
    {
        GameObject.Find(path).GetComponent<Button>().onClick.Invoke();
    }

    /// <summary>What the Text at a path shows, null when it is not on screen.</summary>
    public static string Read(string path)
    {
        GameObject text = GameObject.Find(path);
        return text == null ? null : text.GetComponent<Text>().text;
    }

    public static GameObject Make(string name, Transform parent, params Type[] components)
    {
        var made = new GameObject(name, components);
        if (parent != null)
        {
            made.transform.SetParent(parent, false);
        }
        return made;
    }

    // "a/b/c:BT" makes a/b/c under root (and any missing step) and gives c the lettered components.
    static GameObject Ui(Transform root, string spec, params Type[] more)
    {
        string[] parts = spec.TrimStart('!').Split(':');
        Transform node = root;
        foreach (string step in parts[0].Split('/'))
        {
            node = node.Find(step) ?? Make(step, node, typeof(RectTransform)).transform;
        }
        foreach (Type type in more)
        {
            node.gameObject.AddComponent(type);
        }
        foreach (char kind in parts.Length > 1 ? parts[1] : "")
        {
            node.gameObject.AddComponent(Kinds[kind]);
        }
        if (spec.StartsWith("!"))
        {
            node.gameObject.SetActive(false);
        }
        return node.gameObject;
    }

    // A list entry with its script and named parts.
    static void Item(Transform list, string spec, Type script, string parts)
    {
        GameObject item = Ui(list, spec, script);
        foreach (string part in parts.Split(", "))
        {
            Ui(item.transform, part);
        }
    }

    static GameObject Hoop(string name, float x, bool live, float lift)
    {
        GameObject hoop = Make(name, null, typeof(MeshRenderer), typeof(AudioSource), typeof(ControlColorController), typeof(RotateBasket));
        hoop.transform.position = new Vector3(x, 6, 9);
        GameObject net = Make("BaskeNet", hoop.transform);
        Make("Quad", net.transform, typeof(MeshRenderer));
        Make("frame", net.transform, typeof(MeshRenderer));
        Make("Plane", net.transform, typeof(SkinnedMeshRenderer), typeof(Cloth)).transform.localPosition = new Vector3(0, -0.5f, 0);
        Make("Glow", net.transform, typeof(MeshRenderer));
        Make("ray", hoop.transform);
        // The colliders of the hoop in play; the other hoop's are off.
        GameObject colliders = Make("Collder", hoop.transform);
        var parts = new[] { ("Trigger1", "Trigger1", 0.3f), ("Trigger2", "Trigger2", -0.3f), ("Board", "Table", 1.5f), ("Rim", "Net", 0f) };
        foreach (var (part, tag, y) in parts)
        {
            GameObject collider = Make(part, colliders.transform, typeof(BoxCollider));
            collider.tag = tag;
            collider.transform.localPosition = new Vector3(part == "Board" ? Math.Sign(x) * 1.2f : 0, y, 0);
        }
        colliders.SetActive(live);
        ControlColorController glow = hoop.GetComponent<ControlColorController>();
        glow.ballLocatpos = new Vector3(0, -0.5f, 0);
        glow.radius = 1.5f;
        RotateBasket wobble = hoop.GetComponent<RotateBasket>();
        wobble.NetTransFrom = net.transform;
        wobble.BlsdketTransfrom = hoop.transform;
        wobble.rightLift = new Vector3(0, 0, lift);
        return hoop;
    }

    static GameObject MakeBall(string name, Transform shelf)
    {
        GameObject ball = Make(name, shelf, typeof(Rigidbody), typeof(SphereCollider), typeof(MeshRenderer), typeof(BallMove), typeof(BallCollider));
        ball.tag = "Ball";
        BallMove move = ball.GetComponent<BallMove>();
        move.upMove = 600;
        move.rightMove = 150;
        move.totque_float = 100;
        move.rightVector = new Vector2(15, 0);
        move.leftVector = new Vector2(-15, 0);
        for (int i = 1; i <= 4; i++)
        {
            Make("Eff_TuoWei_" + i, ball.transform).SetActive(false);
        }
        ball.SetActive(false);
        return ball;
    }

    static Color Hue(float hue, float light)
    {
        float Channel(float shift) => light * (0.5f + 0.5f * (float)Math.Cos(2 * Math.PI * (hue - shift)));
        return new Color(Channel(0), Channel(1 / 3f), Channel(2 / 3f), 1);
    }
}
