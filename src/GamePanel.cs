/*
 * Runs the in-game HUD and the end-of-round screens. Each frame it reads shared static state on
 * GameControer and turns it into score text, a time bar, combo and shot-type banners, and win,
 * fail, countdown-fail and revive panels. OnEnable finds every child object by path, hides the
 * result panels and picks which widgets show for the current level type. Start, which runs after
 * the first OnEnable, builds the time-bar pulse tween and wires the buttons, so it depends on
 * fields OnEnable filled. Update handles the one-shot flags Is_Udate and Is_jianCi, which are set
 * elsewhere, and clears each one after use.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏画面UI类
/// </summary>
public class GamePanel : UiContro
{
    public static GamePanel instans_gamePanel;

    /// <summary>
    /// Indexed by ComboDisplay: 0 and 1 for Chinese system languages, 2 and 3 for other languages,
    /// and 4 for both when the combo is below 2. The array needs at least five entries.
    /// </summary>
    public Sprite[] _sprite;//显示几连击图片

    /// <summary>
    /// Indexed by BallTypeName: 0-3 are the special shots for Chinese system languages, 4-7 the
    /// same shots for other languages, and 8 is used for none and commonly. The array needs at
    /// least nine entries.
    /// </summary>
    public Sprite[] _newSprite;//正常

    private Slider timesSlider;//时间进度条

    /// <summary>
    /// Captured once in OnEnable so pausing can shrink the score text's BoxCollider to zero and
    /// resuming can give back its original size.
    /// </summary>
    private Vector3 ScoretTextColliderSize;//正常击球获得的分数的碰撞器

    private Vector3 missTextColliderSize;//关卡描述文本的碰撞器

    private Button timeScaleButton;//暂停按钮

    private Text socreText;//正常击球获得的分数

    /// <summary>
    /// 是否连击显示文本
    /// </summary>
    private Text doubleText;

    /// <summary>
    /// 连击倍数
    /// </summary>
    private Text double_numText;

    /// <summary>
    /// The sliding banner that holds the combo and shot-type images. Update plays one slide for
    /// each scoring event.
    /// </summary>
    private RectTransform textMoveTransform;//小球移动的距离

    private GameObject bgGameObject;//遮罩背景

    private GameObject New_BgGame;//背景

    private GameObject Graffiti_game;//涂鸦背景

    private GameObject Bg_ONEGame;//弹出背景

    /// <summary>
    /// 新手引导
    /// </summary>
    private GameObject Novite_Game;

    /// <summary>
    /// The banner's local x as it was in OnEnable before any slide. Each slide leaves toward the
    /// negation of this value and then snaps back to it.
    /// </summary>
    private float textTrandfromX;

    /// <summary>
    /// 暂停页面继续游戏按钮
    /// </summary>
    private Button FalsePauseButton;

    /// <summary>
    /// 暂停页面返回按钮
    /// </summary>
    private Button Return_StarButton;


    private RectTransform bgStarRectTransform;//背景

    /// <summary>
    /// 背景UI
    /// </summary>
    private UiContro uico;

    /// <summary>
    /// An endless yoyo scale pulse on the time bar. It is kept alive and paused so Game_slider can
    /// switch it on and off many times.
    /// </summary>
    private Tweener filltweenwe; //滑动条滑动

    private DOTweenAnimation pauseAnimation; //暂停二次确认框

    private DOTweenAnimation quitAnimation; //继续按钮

    private DOTweenAnimation bgAnimaotion;//三个动画中间的背景 DOtween

    private DOTweenAnimation GraffitiAnmation;//涂鸦文本背景动画

    private DOTweenAnimation pauseBgAnmation;//暂停背景

    private DOTweenAnimation failPanelDoTweenAnimation; //连击错误页面右滑

    private DOTweenAnimation winPanelDoTweenAnimation;//胜利页面右滑

    private DOTweenAnimation isStarGameDoTweenAnimation;//复活页面DOTWEENANIMATION

    private DOTweenAnimation winBg_DO;//胜利页面背景动画

    private DOTweenAnimation failBg_Do;//失败页面背景动画

    private DOTweenAnimation DaoJishiBg_Do;//倒计时页面背景动画

    private DOTweenAnimation DaoJishiWinSurf_Do;//倒计时页面面板动画

    private Text mission_tipText;//关卡的描述文本

    private Text mission_showText;//显示通关状态的文本

    private GameObject missionPanel; //关卡任务失败页面

    private GameObject winPanel;//关卡任务成功页面

    private GameObject DaoJiShiOverPanel;//倒计时结束页面

    private Button winPanelButton;//胜利状态 返回按钮

    private Button WinLookGuangGaoButton;//胜利状态看广告双倍返回

    private Button continueButton;//失败页面继续按钮

    private Button ReturnMissionButton; //失败界面返回按钮

    private Button LookGuangGaoButton;//新手引导 看广告返回按钮

    /// <summary>
    /// 倒计时结束页面关卡失败文本
    /// </summary>
    private Text FailWinText;

    private GameObject isStartGame;//复活页面

    /// <summary>
    /// Fill progress for the failure bars. FixedUpdate raises it at 4 per second, so a bar fills
    /// from 0 to 1 in about 0.25 s.
    /// </summary>
    private float ShiBai_float;//击结束条参数

    /// <summary>
    /// Set by TeXiaoPlayer or TeXiaoPlayerTwo to start the bar fill. FixedUpdate clears it once the
    /// fill is complete.
    /// </summary>
    private bool Is_ShiBai;//击结束条

    private Button IsStatButton;//复活页面看广告复活按钮

    private Button isStatReturnButton;//复活页面返回按钮

    /// <summary>
    /// 倒计时进度条
    /// </summary>
    private Slider daojishiSlider;

    /// <summary>
    /// 特殊小球显示文本
    /// </summary>
    private Image speBallImage;

    /// <summary>
    /// 是否连击显示文本
    /// </summary>
    private Image IsDoubleImage;

    /// <summary>
    /// 复活重新开始
    /// </summary>
    private GameObject tipChongXinStarText;

    private DOTweenAnimation Guide_Do;//新手引导击球次数

    private DOTweenAnimation shou_Do;//新手引导小手

    private DOTweenAnimation jinBi_do;//胜利页面金币的动画

    private DOTweenAnimation JinBiShiBai_do; //失败页面金币动画

    private DailyRandom daily_Rabdom;

    /// <summary>
    /// Cooldown in seconds that Update counts up while GameControer.Is_PauesButton is false. A
    /// pause click that uses the flag resets it to 0.
    /// </summary>
    private float pauseButtonTime;


    /// <summary>
    /// True while the first-win guide is showing. While it is true, Update counts
    /// NewPlayerGuangGaoTime down.
    /// </summary>
    private bool Is_lookGuangGaotIime;//新手引导


    /// <summary>
    /// While true, Update runs the revive countdown on daojishiNum. isReturnButtonOnclick, the
    /// countdown reaching zero and daoJishiChongZhi all clear it.
    /// </summary>
    public bool Is_daojishi;//是否是倒计时

    /// <summary>
    /// 小球类型
    /// </summary>
    private string ballName;

    /// <summary>
    /// 是否双重反弹
    /// </summary>
    private string Double_String;

    /// <summary>
    /// 次数
    /// </summary>
    private string Double_numberString;

    /// <summary>
    /// 是否是通过广告进来的复活按钮
    /// </summary>
    private bool IsPlayer_GuangGao;

    /// <summary>
    /// 新手引导看广告时间
    /// </summary>
    private float NewPlayerGuangGaoTime = 3;


    /// <summary>
    /// 倒计时，数字
    /// </summary>
    public float daojishiNum = 10;

    /// <summary>
    /// Time.deltaTime inside FixedUpdate returns the fixed step in scaled time. While
    /// Time.timeScale is 0, FixedUpdate is not called, so the fill stops moving.
    /// </summary>
    private void FixedUpdate()
    {

        if (Is_ShiBai)
        {
            ShiBai_float += 4 * Time.deltaTime;

            // Both failure bars get the same value, so whichever panel is active shows the fill.
            missionPanel.transform.Find("WinSurf/Text (2)/Image").GetComponent<Image>().fillAmount = ShiBai_float;

            DaoJiShiOverPanel.transform.Find("WinSurf/Text (2)/Image").GetComponent<Image>().fillAmount = ShiBai_float;

            // Clearing the flag stops the fill, and the next failure fills again from 0.
            // fillAmount clamps values above 1, so overshooting on the last step does no harm.
            if (ShiBai_float >= 1)
            {
                // Clearing both values together stops the fill and makes the next failure start
                // again from an empty bar.
                Is_ShiBai = false;
                ShiBai_float = 0;

            }

        }
    }
    /// <summary>
    /// 初始化小球页面
    /// </summary>
    private void OnEnable()
    {
        // Looks up a sibling panel under the parent. The daily-mode win branch in Update calls
        // countNumThree on it.
        daily_Rabdom = gameObject.transform.parent.Find("RanhingPanel/Daily").GetComponent<DailyRandom>();

        //是否是复活页面
        isStartGame = getChildGame(transform, "IsStar");
        // The revive panel starts hidden. is_startPanelTrue shows it later.
        isStartGame.SetActive(false);
        IsStatButton = getChildGame(isStartGame.transform, "GuangGaoButton").GetComponent<Button>();
        tipChongXinStarText = getChildGame(isStartGame.transform, "tipChongXinStarText");
        tipChongXinStarText.SetActive(false);
        isStatReturnButton = isStartGame.GetComponent<Button>();
        isStarGameDoTweenAnimation = isStartGame.GetComponent<DOTweenAnimation>();
        daojishiSlider = getChildGame(isStartGame.transform, "num_Text").GetComponent<Slider>();
        // The revive panel's own Button is its return action. It stays disabled until Update's
        // countdown reaches 8.
        isStatReturnButton.interactable = false;
        // Both flags are raised each time the panel is enabled. OnDisable lowers Is_pauseGame but
        // not Is_jieShu; Return_StarButtonOnclick clears Is_jieShu.
        GameControer.Is_pauseGame = true;
        GameControer.Is_jieShu = true;
        //任务结束的状态页面显示
        missionPanel = getChildGame(transform, "FailPanel");

        // This text sits under the fail panel. Update writes the count/target progress into it on
        // the non-daily failure path.
        FailWinText = missionPanel.transform.Find("WinSurf/num_text").GetComponent<Text>();

        winPanel = getChildGame(transform, "WinPanel");

        DaoJiShiOverPanel = getChildGame(transform, "DaoJiShiFail");

        DaoJishiBg_Do = DaoJiShiOverPanel.transform.Find("bg").GetComponent<DOTweenAnimation>();
        DaoJishiWinSurf_Do = DaoJiShiOverPanel.transform.Find("WinSurf").GetComponent<DOTweenAnimation>();


        winPanelDoTweenAnimation = getChildGame(winPanel.transform, "WinSurf").GetComponent<DOTweenAnimation>();
        failPanelDoTweenAnimation = getChildGame(missionPanel.transform, "WinSurf").GetComponent<DOTweenAnimation>();

        JinBiShiBai_do = missionPanel.transform.Find("WinSurf/Image").GetComponent<DOTweenAnimation>();

        // GetChild(0) expects each result panel's background to be its first child.
        winBg_DO = winPanel.transform.GetChild(0).GetComponent<DOTweenAnimation>();
        failBg_Do = missionPanel.transform.GetChild(0).GetComponent<DOTweenAnimation>();

        jinBi_do = winPanel.transform.Find("WinSurf/jinBi").GetComponent<DOTweenAnimation>();

        // Hiding all three result panels on every enable stops panels from an earlier round from
        // showing at the start of a new one.
        missionPanel.SetActive(false);
        winPanel.SetActive(false);
        DaoJiShiOverPanel.SetActive(false);
        //==任务结束状态页面显示
        missionPanel.transform.Find("WinSurf/Text (2)/Image").GetComponent<Image>().fillAmount = 0;

        DaoJiShiOverPanel.transform.Find("WinSurf/Text (2)/Image").GetComponent<Image>().fillAmount = 0;

        // 任务结束页面 确认按钮
        winPanelButton = winPanel.transform.Find("WinSurf/ContinueButton").GetComponent<Button>();
        continueButton = missionPanel.transform.Find("WinSurf/ContinueButton").GetComponent<Button>();
        ReturnMissionButton = missionPanel.transform.Find("WinSurf/ReturnButton").GetComponent<Button>();
        textMoveTransform = getChildGame(transform, "textMove").GetComponent<RectTransform>();
        speBallImage = getChildGame(textMoveTransform, "SpeBallImage").GetComponent<Image>();
        IsDoubleImage = getChildGame(textMoveTransform, "IsDoubleImage").GetComponent<Image>();
        bgStarRectTransform = getChildGame(transform, "Pause").GetComponent<RectTransform>();
        timeScaleButton = getChildGame(transform, "pauseButton").GetComponent<Button>();
        socreText = getChildGame(transform, "ScoreText").GetComponent<Text>();
        socreText.text = 0.ToString();
        doubleText = getChildGame(textMoveTransform, "IsDoubleText").GetComponent<Text>();
        double_numText = getChildGame(textMoveTransform, "doubleNumText").GetComponent<Text>();
        bgGameObject = getChildGame(transform, "bg");
        FalsePauseButton = getChildGame(bgStarRectTransform, "Pause_01").GetComponent<Button>();
        Return_StarButton = getChildGame(bgStarRectTransform, "Quit").GetComponent<Button>();

        timesSlider = getChildGame(transform, "Slider").GetComponent<Slider>();
        New_BgGame = getChildGame(transform, "NewBgGame");
        Bg_ONEGame = getChildGame(bgStarRectTransform, "BG_01");
        pauseBgAnmation = getChildGame(bgStarRectTransform, "BG_01").GetComponent<DOTweenAnimation>();
        Bg_ONEGame.SetActive(false);
        pauseAnimation = getChildGame(bgStarRectTransform, "Pause_01").GetComponent<DOTweenAnimation>();
        quitAnimation = getChildGame(bgStarRectTransform, "Quit").GetComponent<DOTweenAnimation>();
        bgAnimaotion = New_BgGame.GetComponent<DOTweenAnimation>();
        // Graffiti is found by a scene-wide path, not under this panel. Its tween restarts each
        // time the panel is enabled.
        Graffiti_game = GameObject.Find("bg/Graffiti");
        GraffitiAnmation = Graffiti_game.GetComponent<DOTweenAnimation>();
        GraffitiAnmation.DORestart(true);
        GraffitiAnmation.DOPlayForward();
        // The background tween is sent backwards before its object is hidden. Pause later restarts
        // it and plays it forward.
        bgAnimaotion.DOPlayBackwards();
        New_BgGame.SetActive(false);
        // The shared UiContro on the object named Canvas. It handles panel switching, game over,
        // the pause coroutine and the sortingOrder changes made here.
        uico = GameObject.Find("Canvas").GetComponent<UiContro>();


        // Must be read before any slide runs, because Update later moves the banner away from this
        // x.
        textTrandfromX = textMoveTransform.localPosition.x;

        WinLookGuangGaoButton = winPanel.transform.Find("WinSurf/ContinueButton_1").GetComponent<Button>();



        mission_tipText = getChildGame(transform, "MissionTipText").GetComponent<Text>();
        mission_showText = getChildGame(transform, "MissionShowText").GetComponent<Text>();

        // Both collider sizes are captured before anything sets them to zero, so later restores
        // bring back the real sizes.
        ScoretTextColliderSize = socreText.gameObject.GetComponent<BoxCollider>().size;

        missTextColliderSize = mission_tipText.gameObject.GetComponent<BoxCollider>().size;

        // The progress text has the form count/target. For example, it reads 3/10 when MissType
        // returns 3 and missionShowInt is 10.
        mission_showText.text = MissType(GameControer.game_levelBallType) + "/" + GameControer.missionShowInt;
        // The time bar shows for none, TimeLimit and Insane, and hides for death and SpecialBall.
        // This matches the level types for which Update calls Game_slider. Mission texts show for
        // every type except none.
        switch (GameControer.game_levelType)
        {
            case LevelType.none:
                timesSlider.gameObject.SetActive(true);

                break;
            case LevelType.TimeLimit:
                timesSlider.gameObject.SetActive(true);

                mission_tipText.gameObject.SetActive(true);
                mission_showText.gameObject.SetActive(true);
                break;
            case LevelType.death:
                timesSlider.gameObject.SetActive(false);

                mission_tipText.gameObject.SetActive(true);
                mission_showText.gameObject.SetActive(true);

                break;
            case LevelType.Insane:
                timesSlider.gameObject.SetActive(true);

                mission_tipText.gameObject.SetActive(true);
                mission_showText.gameObject.SetActive(true);

                break;
            case LevelType.SpecialBall:
                timesSlider.gameObject.SetActive(false);
                mission_tipText.gameObject.SetActive(true);
                mission_showText.gameObject.SetActive(true);
                break;
            default:
                break;
        }

        // Mission levels show the level name instead of the score text. Plain mode (none) shows
        // only the score.
        if (GameControer.game_levelType != LevelType.none)
        {
            mission_tipText.text = GameControer.levelName;
            socreText.gameObject.SetActive(false);

        }
        else
        {
            socreText.gameObject.SetActive(true);

        }


        // The revive countdown goes back to 10 on each enable. Update's threshold at 8 assumes it
        // starts from this value.
        daojishiNum = 10;

        // InItGame has to run here because Start reads Novite_Game, and OnEnable always runs
        // before Start.
        InItGame();
        // Brings back the coin images that TeXiaoPlayer and TeXiaoPlayerTwo hid during the
        // previous failure.
        JinBiShiBai_do.gameObject.SetActive(true);
        DaoJishiWinSurf_Do.transform.Find("Image").gameObject.SetActive(true);

        // Returns the Canvas to order 0. Pause and the result events raise it to 10.
        uico.GetComponent<Canvas>().sortingOrder = 0;
    }


    /// <summary>
    /// Caches the guide panel and its tweens, with the hand animation taken from child 1, and hides
    /// the panel. Update shows it after the first non-daily win.
    /// </summary>
    public void InItGame()
    {
        Novite_Game = getChildGame(transform, "Guide_3");
        Guide_Do = Novite_Game.GetComponent<DOTweenAnimation>();
        shou_Do = Novite_Game.transform.GetChild(1).GetComponent<DOTweenAnimation>();
        Novite_Game.SetActive(false);
    }
    /// <summary>
    /// 看广告复活按钮
    /// </summary>
    public void lookGuangGaoButtonOnclick()
    {
        // Closes the guide, asks for the double-reward video, and stores TiaoZhanKanGuanGaoKey.
        // Once the key exists, Update no longer shows the guide after a win.
        Novite_Game.SetActive(false);
        LookGuangTwoJiangli();
        PlayerPrefs.SetInt(TiaoZhanKanGuanGaoKey, 1);
        GameControer.jianCi_Game.transform.GetChild(0).gameObject.SetActive(false);

    }

    //当脚本关闭回调
    private void OnDisable()
    {
        // Undoes what OnEnable turned on: it clears the pause flag and hides the time bar and
        // mission texts.
        GameControer.Is_pauseGame = false;

        timesSlider.gameObject.SetActive(false);
        mission_tipText.gameObject.SetActive(false);

        mission_showText.gameObject.SetActive(false);

        // The early return skips only the Graffiti repositioning, because that is the last step.
        if (Graffiti_game == null)
        {
            return;
        }

        Graffiti_game.transform.localPosition = new Vector3(0.8f, 0.15f, -1);

    }
    /// <summary>
    /// 暂停二次确认框，返回按钮  DO_Twen 
    /// </summary>
    public void Return_StarButtonOnclick()
    {
        GameControer.Is_jieShu = false;
        Bg_ONEGame.SetActive(false);
        New_BgGame.SetActive(true);
        pauseAnimation.DOPlayBackwards();
        quitAnimation.DOPlayBackwards();
        bgAnimaotion.DOPlayForward();


        // Time must run again before the Invoke calls below, because Invoke counts scaled time.
        // With timeScale still 0, the 1.5 s delays would never end.
        Time.timeScale = 1;
        GameControer.Is_quit = true;
        // Restores the collider sizes that pausing set to zero.
        socreText.gameObject.GetComponent<BoxCollider>().size = ScoretTextColliderSize;
        mission_tipText.gameObject.GetComponent<BoxCollider>().size = missTextColliderSize;
        GameControer.everyJewelnum = 0;
        mission_zero();
        GameControer.game_levelBallType = levelBallType.none;
        StringMessage.instans.dateTimeSatr(System.DateTime.Now, 2);
        if(GameControer.game_levelType!= LevelType.none)
        {
            // The win counter is cleared only for mission levels. The plain mode leaves it as it
            // is.
            UiContro.win_Int = 0;
        }
        // The 1.5 s delay lets the backward tweens finish before returnOnclick switches panels and
        // IsChuShiHua sets Is_PlayerStar.
        Invoke("returnOnclick", 1.5f);
        Invoke("IsChuShiHua", 1.5f);

    }

    /// <summary>
    /// 暂停按钮点击回调
    /// </summary>
    public void timeScaleButtonOnclick()
    {
        // If the cooldown flag is set, this click uses it and restarts the 20 s count that Update
        // keeps.
        if(GameControer.Is_PauesButton)
        {
            Debug.Log("发送成功");

            pauseButtonTime = 0;
            GameControer.Is_PauesButton = false;
        }
        Bg_ONEGame.SetActive(true);

        bgAnimaotion.DORestart(true);

        pauseBgAnmation.DORestart(true);
        //暂停按钮点击缩放动画在next
        pauseAnimation.DOPlayForward();


        pauseAnimation.DOPlayForward();
        quitAnimation.DOPlayForward();
        pauseAnimation.DOPlayForward();

        GameControer.Is_quit = false;
        // Colliders are set to zero while paused. FaleePauseOnclick and Return_StarButtonOnclick
        // restore them from the sizes saved in OnEnable.
        socreText.gameObject.GetComponent<BoxCollider>().size = Vector3.zero;
        mission_tipText.gameObject.GetComponent<BoxCollider>().size = Vector3.zero;
        // Freezes scaled time. Anything timed by Invoke or WaitForSeconds stops until a resume or
        // quit sets the scale back to 1.
        Time.timeScale = 0;

        bgAnimaotion.DOPlayForward();

        // Raises the Canvas order while paused. FaleePauseOnclick puts it back to 0.
        uico.GetComponent<Canvas>().sortingOrder = 10;


    }

    /// <summary>
    /// 过关页面显示
    /// </summary>
    public void winButtonOnclick()
    {
        GameControer.Is_pauseGame = false;
        winPanel.SetActive(true);
        Time.timeScale = 0;
        winPanelDoTweenAnimation.DORestart(true);
        winBg_DO.DORestart(true);
        winBg_DO.DOPlayForward();
        winPanelDoTweenAnimation.DOPlayForward();
        jinBi_do.DORestart(true);
        jinBi_do.DOPlayForward();

        GameControer.jianCi_Game.transform.GetChild(0).gameObject.SetActive(false);

        Debug.Log("执行了");
    }


    /// <summary>
    /// Runs once, after the first OnEnable. Every button listener is attached here, once for the
    /// lifetime of this object.
    /// </summary>
    private void Start()
    {
        // For a 1125x2436 screen, the bar is shrunk to 0.8 in x first, and the pulse peaks at 0.9
        // in x instead of 1.1.
        if(Screen.width == 1125&&Screen.height == 2436)
        {
            timesSlider.transform.localScale = new Vector3(0.8f, 1, 1);


            // SetLoops(-1, Yoyo) repeats forever, taking 0.1 s out and 0.1 s back.
            filltweenwe = timesSlider.transform.DOScale(new Vector3(0.9f, 1.1f, 1.05f), 0.1f).SetLoops(-1, LoopType.Yoyo);

            Debug.Log("更改了");
        }
        else
        {
            filltweenwe = timesSlider.transform.DOScale(new Vector3(1.1f, 1.1f, 1.05f), 0.1f).SetLoops(-1, LoopType.Yoyo);

        }



        // Turning auto-kill off keeps the tween usable after it is paused. Without it, a finished
        // or killed tween could not be played again by Game_slider.
        filltweenwe.SetAutoKill(false);
        filltweenwe.Pause();
       
        Graffiti_game = GameObject.Find("bg/Graffiti");
        GraffitiAnmation = Graffiti_game.GetComponent<DOTweenAnimation>();
        // Depends on Novite_Game, which InItGame set during OnEnable.
        LookGuangGaoButton = getChildGame(Novite_Game.transform, "ContinueButton_1").GetComponent<Button>();
        // The revive panel's ad button leads to LookGuangGaoReturn. Its background button leads to
        // isReturnButtonOnclick, which ends the game.
        IsStatButton.onClick.AddListener(LookGuangGaoReturn);
        isStatReturnButton.onClick.AddListener(isReturnButtonOnclick);



        winPanelButton.onClick.AddListener(winPanelButtonOnclick);
        WinLookGuangGaoButton.onClick.AddListener(LookGuangTwoJiangli);


        ReturnMissionButton.onClick.AddListener(returnMissionButtonOnclick);
        continueButton.onClick.AddListener(continueButtonOnclick);



        timeScaleButton.onClick.AddListener(timeScaleButtonOnclick);
        FalsePauseButton.onClick.AddListener(FaleePauseOnclick);
        Return_StarButton.onClick.AddListener(Return_StarButtonOnclick);


        LookGuangGaoButton.onClick.AddListener(lookGuangGaoButtonOnclick);



    }


    /// <summary>
    /// 预播放一次广告
    /// </summary>
    public void textGuanggao()
    {
        IsPlayerGuangGao();
    }
    /// <summary>
    ///回到开始status
    /// 
    /// </summary>
    public void returnOnclick()
    {
        uico.PanelPoP("StarPanel");
        GameControer.IsStar = false;
        GameControer.game_levelType = LevelType.none;
        GameControer.jianCi_Game.transform.Find("upDown").gameObject.SetActive(false);
        GameControer.jianCi_Game.transform.Find("leftRight").gameObject.SetActive(false);
    }

    /// <summary>
    /// Called through Invoke with different delays from the quit, win-guide and failure paths. It
    /// only sets GameControer.Is_PlayerStar.
    /// </summary>
    public void IsChuShiHua()
    {
        GameControer.Is_PlayerStar = true;
    }
    /// <summary>
    /// 初始化玩家
    /// </summary>
    public void CHUSHIHUA()
    {
        JinBiShiBai_do.gameObject.SetActive(true);
        GameControer.BlallPanrt.transform.GetChild(1).gameObject.SetActive(true);
        missionPanel.transform.Find("WinSurf/Text (2)/Image").GetComponent<Image>().fillAmount = 0;

        GameControer.right_gameLan.transform.position = new Vector3(11, 6, 9);
        GameControer.left_gameLan.transform.position = new Vector3(-19, 6, 9);





    }
    /// <summary>
    /// 暂停按钮二次确认框返回游戏
    /// </summary>
    public void FaleePauseOnclick()
    {
        // WaitForSeconds counts scaled time. Setting timeScale back to 1 in this same call lets
        // the 0.3 s hide run while the backward tweens play.
        StartCoroutine(game_objFlase(Bg_ONEGame, 0.3f));
        pauseAnimation.DOPlayBackwards();
        quitAnimation.DOPlayBackwards();
        pauseBgAnmation.DOPlayBackwards();
        Time.timeScale = 1;
        socreText.gameObject.GetComponent<BoxCollider>().size = ScoretTextColliderSize;
        mission_tipText.gameObject.GetComponent<BoxCollider>().size = missTextColliderSize;
        GameControer.Is_quit = true;
        // Undoes the sortingOrder 10 set by timeScaleButtonOnclick.
        uico.GetComponent<Canvas>().sortingOrder = 0;
        StartCoroutine(uico.pauseCavas(0));
    }

    /// <summary>
    /// 更改游戏进度条
    /// </summary>
    public void Game_slider()
    {
        timesSlider.value = GameControer.gameTimes / GameControer.gameTimesMax;
        if (GameControer.gameTimes <= (GameControer.gameTimesMax * 0.5f))
        {
            // Play is called only when Is_return is set, and the flag is cleared at once. Going
            // above half again pauses the pulse.
            if (GameControer.Is_return)
            {
                filltweenwe.Play();
                GameControer.Is_return = false;

            }
        }
        else
        {

            filltweenwe.Pause();
        }
    }


    /// <summary>
    /// Deactivates obj after times seconds of scaled time.
    /// </summary>
    private IEnumerator game_objFlase(GameObject obj, float times)
    {
        yield return new WaitForSeconds(times);
        obj.SetActive(false);
    }

   

    /// <summary>
    /// 一直执行
    /// </summary>
    private void Update()
    {
      
       
        // GAME_TIME grows by scaled frame time only while the counting flag is set.
        if (GameControer.Is_tongJiTime)
        {
            GameControer.GAME_TIME += Time.deltaTime;
        }

        GuangGao_ReturnTime();


        // Only the level types whose time bar OnEnable shows refresh it here.
        switch (GameControer.game_levelType)
        {
            case LevelType.none:
                Game_slider();
                break;
            case LevelType.TimeLimit:
                Game_slider();

                break;
            case LevelType.death:

                break;
            case LevelType.Insane:
                Game_slider();

                break;
            case LevelType.SpecialBall:

                break;
            default:
                break;
        }

        if (Is_lookGuangGaotIime)
        {
            // This counts down by 0.02 per frame, not by elapsed time. Starting from 3 it lasts
            // 150 frames, which is 2.5 s at 60 fps.
            NewPlayerGuangGaoTime -= 0.02f;
            if (NewPlayerGuangGaoTime <= 0)
            {
                Debug.Log("123456789");
                shou_Do.DOPlayBackwards();
                Guide_Do.DOPlayBackwards();
                Novite_Game.SetActive(false);
                // Saves the key so that later wins skip the guide.
                PlayerPrefs.SetInt(TiaoZhanKanGuanGaoKey, 1);
                Is_lookGuangGaotIime = false;

            }
        }
        // One scoring event per set flag. The flag is cleared at the end of this block, so the
        // banner and score animation run once for each event.
        if (GameControer.Is_Udate)
        {
            // Puts the banner at x -1200 before it slides in, so every event starts from the same
            // place.
            textMoveTransform.localPosition = new Vector3(-1200, 582, 0);

            BallTypeName();

            socreText.text = GameControer.scoreNum.ToString();

            ComboDisplay();

            double_numText.text = Double_Number();

            // A punch on the score: it scales to 2x in 0.05 s, then back to 1 in 0.05 s.
            socreText.transform.DOScale(new Vector3(2, 2, 1), 0.05f).OnComplete(delegate
            {
                socreText.transform.DOScale(Vector3.one, 0.05f);
            });

            // The banner slides to x 0 in 0.2 s, waits 0.8 s, leaves to -textTrandfromX in 0.2 s,
            // and then snaps back to textTrandfromX.
            textMoveTransform.DOLocalMoveX(0, 0.2f).OnComplete(delegate
            {
                textMoveTransform.DOLocalMoveX(-textTrandfromX, 0.2f).SetDelay(0.8f).OnComplete(delegate
                {
                    textMoveTransform.localPosition = new Vector3(textTrandfromX, textMoveTransform.localPosition.y, textMoveTransform.localPosition.z);


                });

            });

            if (GameControer.game_levelType != LevelType.none)
            {
                mission_tipText.text = GameControer.levelName;
                mission_showText.text = MissType(GameControer.game_levelBallType) + "/" + GameControer.missionShowInt;
                // The mission is complete once MissType reaches missionShowInt. For example, 10/10
                // triggers the win.
                if (MissType(GameControer.game_levelBallType) >= GameControer.missionShowInt)
                {
                    uico.GetComponent<Canvas>().sortingOrder = 10;
                  
                    // Daily mode (1) counts the win in the saved ranking value, level_TypeInt[0]
                    // and the daily panel. Normal mode (0) records the level through StringMessage
                    // and shows the guide only while TiaoZhanKanGuanGaoKey is missing.
                    if (UiContro.daily_staticInt == 1)
                    {
                        winButtonOnclick();
                        mission_zero();

                        GameControer.Ranhing_num += 1;

                        PlayerPrefs.SetInt(ranhingKey, GameControer.Ranhing_num);
                       
                        GameControer._GameCofig.level_TypeInt[0] += 1;
                        daily_Rabdom.countNumThree();
                    }
                    else if (UiContro.daily_staticInt == 0)
                    {
                        winButtonOnclick();
                        StringMessage.instans.addLevelNum(GameControer.game_levelType);
                        if (!PlayerPrefs.HasKey(TiaoZhanKanGuanGaoKey))
                        {
                            Novite_Game.SetActive(true);
                            Guide_Do.DORestart(true);
                            shou_Do.DORestart(true);
                            shou_Do.DOPlayForward();
                            Guide_Do.DOPlayForward();
                            Is_lookGuangGaotIime = true;
                        }
                        else
                        {
                            Novite_Game.SetActive(false);
                        }
                        mission_zero();
                    }
                }

            }
            GameControer.Is_Udate = false;
        }

        // One failure event per set flag. The flag is cleared at the end of this block, so the
        // failure panels and their timers start only once.
        if (GameControer.Is_jianCi)
        {
            uico.GetComponent<Canvas>().sortingOrder = 10;


            UiContro.win_Int = 0;
            if (UiContro.daily_staticInt == 1)
            {
                // Daily failure: the countdown-fail panel plays its effect at 0.6 s, its tweens
                // reverse at 2 s, and RanhingPanel opens at 3 s.
                DaoJiShiOverPanel.SetActive(true);

                DaoJishiBg_Do.DORestart(true);
                DaoJishiBg_Do.DOPlayForward();
                DaoJishiWinSurf_Do.DORestart(true);
                DaoJishiWinSurf_Do.DOPlayForward();

                Invoke("TeXiaoPlayerTwo", 0.6f);
                Invoke("DaojishiPanelDoBreak", 2f);
                StartCoroutine(uico.panelPopIEtor(3f, "RanhingPanel"));
                mission_zero();

            }
            else if (UiContro.daily_staticInt == 0)
            {
                deathGame();
                // The progress text is written before mission_zero is called for this failure.
                FailWinText.text = MissType(GameControer.game_levelBallType) + "/" + GameControer.missionShowInt;

                mission_zero();
                Invoke("IsChuShiHua", 1f);

            }



            GameControer.Is_jianCi = false;
        }
        //游戏时间结束
        if (GameControer.gameTimes <= 0)
        {
            bgGameObject.SetActive(true);//显示遮罩
            socreText.gameObject.GetComponent<BoxCollider>().size = Vector3.zero;
            mission_tipText.gameObject.GetComponent<BoxCollider>().size = Vector3.zero;
        

        }
        else
        {
            bgGameObject.SetActive(false);
        }


       
        //倒计时
        if (Is_daojishi)
        {

            // Counts down in scaled seconds. Starting from 10, the return button unlocks at 8,
            // which is 2 s in.
            daojishiNum -= Time.deltaTime;

            if (daojishiNum <= 8)
            {
                isStatReturnButton.interactable = true;

                tipChongXinStarText.SetActive(true);
            }

            daojishiSlider.value = daojishiNum;
            // At zero the countdown stops itself before starting UiContro.GameOver, so GameOver
            // starts only once.
            if (daojishiNum <= 0)
            {
                Is_daojishi = false;
                StartCoroutine(uico.GameOver());
            }
        }

        if (!GameControer.Is_PauesButton)
        {
            pauseButtonTime += Time.deltaTime;
            // After 20 s of scaled time the cooldown flag is set again, and the next pause click
            // uses it.
            if (pauseButtonTime >=20)
            {
                GameControer.Is_PauesButton = true;
            }
        }

    }


    /// <summary>
    /// 新手引导、、
    /// </summary>
    /// <returns></returns>
    private IEnumerator NewGamefalse()
    {
        GameControer.jianCi_Game.transform.GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSeconds(3f);
        shou_Do.DOPlayBackwards();
        Guide_Do.DOPlayBackwards();
        yield return new WaitForSeconds(1f);
        Novite_Game.SetActive(false);
        PlayerPrefs.SetInt(TiaoZhanKanGuanGaoKey, 1);
    }

    /// <summary>
    /// Invoked 2 s after the countdown-fail panel appears. It reverses that panel's background and
    /// surface tweens.
    /// </summary>
    public void DaojishiPanelDoBreak()
    {
        DaoJishiBg_Do.DOPlayBackwards();
        DaoJishiWinSurf_Do.DOPlayBackwards();
    }
    /// <summary>
    /// 连击显示
    /// </summary>
    private void ComboDisplay()
    {
        if (Application.systemLanguage == SystemLanguage.ChineseSimplified
           || Application.systemLanguage == SystemLanguage.ChineseTraditional || Application.systemLanguage == SystemLanguage.Chinese)
        {
            if (GameControer.doubleHitNum >= 3)
            {
                IsDoubleImage.sprite = _sprite[0];
            }
            else if (GameControer.doubleHitNum >= 2)
            {
                IsDoubleImage.sprite = _sprite[1];
            }
            else if (GameControer.doubleHitNum >= 0)
            {
                IsDoubleImage.sprite = _sprite[4];
            }
        }
        else
        {
            if (GameControer.doubleHitNum >= 3)
            {
                IsDoubleImage.sprite = _sprite[2];
            }
            else if (GameControer.doubleHitNum >= 2)
            {
                IsDoubleImage.sprite = _sprite[3];
            }
            else if (GameControer.doubleHitNum >= 0)
            {
                IsDoubleImage.sprite = _sprite[4];
            }
        }
    }

    /// <summary>
    /// Picks the shot-type banner image from GameControer.ballType. For example, BankShot gives
    /// _newSprite[1] on a Chinese system and _newSprite[5] on any other. Any other BallType value
    /// keeps the previous image.
    /// </summary>
    private void BallTypeName()
    {
        if (Application.systemLanguage == SystemLanguage.ChineseSimplified
           || Application.systemLanguage == SystemLanguage.ChineseTraditional || Application.systemLanguage == SystemLanguage.Chinese)
        {
            switch (GameControer.ballType)
            {
                case BallType.none:
                    speBallImage.sprite = _newSprite[8];
                    break;
                case BallType.commonly:
                    speBallImage.sprite = _newSprite[8];
                    break;
                case BallType.HollowBall:
                    speBallImage.sprite = _newSprite[0];
                    break;
                case BallType.BankShot:
                    speBallImage.sprite = _newSprite[1];
                    break;
                case BallType.flopShot:
                    speBallImage.sprite = _newSprite[2];
                    break;
                case BallType.Buzzer:
                    speBallImage.sprite = _newSprite[3];
                    break;
                default:
                    break;
            }
        }
        else
        {
            switch (GameControer.ballType)
            {
                case BallType.none:
                    speBallImage.sprite = _newSprite[8];
                    break;
                case BallType.commonly:
                    speBallImage.sprite = _newSprite[8];
                    break;
                case BallType.HollowBall:
                    speBallImage.sprite = _newSprite[4];
                    break;
                case BallType.BankShot:
                    speBallImage.sprite = _newSprite[5];
                    break;
                case BallType.flopShot:
                    speBallImage.sprite = _newSprite[6];
                    break;
                case BallType.Buzzer:
                    speBallImage.sprite = _newSprite[7];
                    break;
                default:
                    break;
            }
        }
    }



    /// <summary>
    /// For example, doubleHitNum 3 gives "X  3". A count of 1 or less gives an empty string, so no
    /// multiplier is shown.
    /// </summary>
    private string Double_Number()
    {

        if (GameControer.doubleHitNum > 1)
        {
            Double_numberString = "X" + "  " + GameControer.doubleHitNum;
        }
        else
        {
            Double_numberString = string.Empty;
        }
        return Double_numberString;
    }


    /// <summary>
    /// 在页面下
    /// </summary>
    public void TeXiaoPlayer()
    {
        JinBiShiBai_do.gameObject.SetActive(false);
        GameControer.eff_gamePanrt.GetComponent<EffMessage>().efflistPlayer("Eff_TiaoZhanShiBai", JinBiShiBai_do.transform.position);
      
            Is_ShiBai = true;
       

    }
    /// <summary>
    /// 在页面上
    /// </summary>
    public void TeXiaoPlayerTwo()
    {
        // Same as TeXiaoPlayer but for the countdown-fail panel. It is invoked 0.6 s after that
        // panel appears.
        GameObject coinImage = DaoJishiWinSurf_Do.transform.Find("Image").gameObject;
        coinImage.SetActive(false);
        GameControer.eff_gamePanrt.GetComponent<EffMessage>().efflistPlayer("Eff_TiaoZhanShiBai", coinImage.transform.position);
       
            Is_ShiBai = true;
        

    }
    /// <summary>
    /// 游戏失败页面出现
    /// </summary>
    private void deathGame()
    {

        GameControer.Is_pauseGame = false;
        JinBiShiBai_do.DORestart(true);
        JinBiShiBai_do.DOPlayForward();
        missionPanel.SetActive(true);
        failPanelDoTweenAnimation.DORestart(true);
        failBg_Do.DORestart(true);
        failBg_Do.DOPlayForward();
        failPanelDoTweenAnimation.DOPlayForward();
        mission_tipText.gameObject.GetComponent<BoxCollider>().size = Vector3.zero;
        Invoke("IsChuShiHua", 0.3f);
        Invoke("TeXiaoPlayer", 0.5f);

        GameControer.jianCi_Game.transform.GetChild(0).gameObject.SetActive(false);
        Debug.Log("播放动画");
    }

    /// <summary>
    /// 过关页面按钮确认
    /// </summary>
    private void winPanelButtonOnclick()
    {
        // Time.timeScale goes back to 1 before the coroutine starts, because winButtonOnclick
        // froze time and WaitForSeconds would otherwise never end.
        winPanelDoTweenAnimation.DOPlayBackwards();
        winBg_DO.DOPlayBackwards();
        Time.timeScale = 1;

        GameControer.jianCi_Game.transform.GetChild(0).gameObject.SetActive(false);


        StartCoroutine(panelPopAfter(1, "RanhingPanel"));
        // This confirm gives everyJewelnum 100. The double-reward path sets 200.
        GameControer.everyJewelnum = 100;
        UiContro.win_Int = 1;

    }
    //过关双倍奖励按钮
    public void winPanelButtonTwoOnclick()
    {

        // Time must run again so the 0.5 s panelPopAfter delay can end.
        if (Time.timeScale != 1)
        {
            Time.timeScale = 1f;
        }


        winPanelDoTweenAnimation.DOPlayBackwards();
        GameControer.jianCi_Game.transform.GetChild(0).gameObject.SetActive(false);



        StartCoroutine(panelPopAfter(0.5f, "RanhingPanel"));
        GameControer.everyJewelnum = 200;
        UiContro.win_Int = 1;


    }
    /// <summary>
    /// 延迟关闭
    /// </summary>
    /// <param name="times"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    private IEnumerator panelPopAfter(float times, string name)
    {
        yield return new WaitForSeconds(times);
        uico.PanelPoP(name);
        GameControer.Is_PlayerStar = true;
    }

    /// <summary>
    /// 失败返回按钮
    /// </summary>
    private void returnMissionButtonOnclick()
    {
        // Leaves the fail panel for RanhingPanel after 1 s. It puts ball child 1 back at (0, 3,
        // 0), clears rewards and the win counter, and empties the fail bar.
        failPanelDoTweenAnimation.DOPlayBackwards();
        failBg_Do.DOPlayBackwards();

        GameControer.Is_PlayerStar = true;
        StartCoroutine(panelPopAfter(1f, "RanhingPanel"));

        GameControer.BlallPanrt.transform.GetChild(1).localPosition = new Vector3(0, 3, 0);
        GameControer.BlallPanrt.transform.GetChild(1).gameObject.SetActive(true);
        GameControer.everyJewelnum = 0;
        StartCoroutine(uico.pauseCavas(10));

        UiContro.win_Int = 0;

        missionPanel.transform.Find("WinSurf/Text (2)/Image").GetComponent<Image>().fillAmount = 0;
    }
    /// <summary>
    /// 继续游戏按钮
    /// </summary>
    private void continueButtonOnclick()
    {
        // Retries the level. The fail panel hides after 0.3 s, the progress text goes back to
        // 0/target, and CHUSHIHUA runs 0.6 s later.
        failPanelDoTweenAnimation.DOPlayBackwards();

        StartCoroutine(gameFlase(missionPanel, 0.3f, false));
        GameControer.BlallPanrt.transform.GetChild(1).localPosition = new Vector3(0, 3, 0);
        GameControer.BlallPanrt.transform.GetChild(1).gameObject.SetActive(true);

        mission_showText.text = 0 + "/" + GameControer.missionShowInt;

        GameControer.everyJewelnum = 0;
        UiContro.win_Int = 0;
        StartCoroutine(uico.pauseCavas(10));
        Invoke("CHUSHIHUA", 0.6f);
        mission_tipText.gameObject.GetComponent<BoxCollider>().size = missTextColliderSize;
        // Only death levels turn back on child 0 of jianCi_Game, which the failure path hid.
        if (GameControer.game_levelType == LevelType.death)
        {

            GameControer.jianCi_Game.transform.GetChild(0).gameObject.SetActive(true);
        }
    }

    public void LookGuangGaoReturn()
    { 
            // Marks the video as the game-over revive and asks for a reward video. If
            // isRewardReady is false, it calls uico.Advertisement_DoPlayer(true) and ends the game
            // through isReturnButtonOnclick 1 s later.
            TestAndroidCall.vidoType = VidoType.GameOver;
            TipMessage.Instance.testAndroidCall.PlayerReward();
        if (!Polymer.PolyBaseApi.isRewardReady())
        {
            uico.Advertisement_DoPlayer(true);

            Invoke("isReturnButtonOnclick",1);
        }
    }


    public void LookGuangTwoJiangli()
    {
        // Marks the video as the double reward and asks for it. When no reward is ready, it only
        // calls uico.Advertisement_DoPlayer(true), and no other action follows.
        TestAndroidCall.vidoType = VidoType.GameTwo;
        TipMessage.Instance.testAndroidCall.PlayerReward();
        if (!Polymer.PolyBaseApi.isRewardReady())
        {
            uico.Advertisement_DoPlayer(true);
        }
        
    }
    /// <summary>
    /// 看广告复活
    /// </summary>
    public void IsPlayerGuangGao()
    {
        // Revive: time runs again, gameTimes goes back to 60, Is_playrStartwo is set, and the
        // revive panel tweens backwards and hides after 0.2 s.
        if (Time.timeScale != 1)
        {
            Time.timeScale = 1;
        }
   
        GameControer.gameTimes = 60;
        Debug.Log(GameControer.gameTimes);
        GameControer.Is_playrStartwo = true;

        StartCoroutine(uico.pauseCavas(10));


        StartCoroutine(gameFlase(isStartGame, 0.2f, false));
        isStarGameDoTweenAnimation.DOPlayBackwards();

    }
    /// <summary>
    /// Only makes sure Time.timeScale is 1.
    /// </summary>
    public void isStartGuangGaoButtonOnclickTWO()
    {
        if (Time.timeScale != 1)
        {
            Time.timeScale = 1;
           

        }
      
    }
    /// <summary>
    /// 已经看过广告就在此点
    /// </summary>
    public void isStartGuangGaoButtonOnclick()
    {
        // Unfreezes time first, then starts UiContro.GameOver.
        if (Time.timeScale != 1)
        {
            Time.timeScale = 1;
          

        }
        StartCoroutine(uico.GameOver());
    }

    public void isReturnButtonOnclick()
    {
        // Stopping the countdown first keeps Update from starting a second GameOver when
        // daojishiNum reaches zero.
        Is_daojishi = false;
        isStartGame.SetActive(false);

        StartCoroutine(uico.GameOver());
    }

    /// <summary>
    /// Shows the revive panel and plays its entry tween. The revive countdown itself starts only
    /// when Is_daojishi is set.
    /// </summary>
    public void is_startPanelTrue()
    {
        StartCoroutine(uico.pauseCavas(10));
        isStartGame.SetActive(true);
        isStarGameDoTweenAnimation.DORestart(true);
        isStarGameDoTweenAnimation.DOPlayForward();
    }

    /// <summary>
    /// Resets the countdown to its starting 10 and stops it.
    /// </summary>
    public void daoJishiChongZhi()
    {
        daojishiNum = 10;
        Is_daojishi = false;
    }
}
