/*
 * Runs the start menu. On each enable it finds its child buttons, rewinds and plays the intro
 * tweens, and uses four time records from StringMessage to switch red dots, the sign button and
 * the gift bag cooldown. InitStar then shows at most one guide hint. The unlocked-ball count is
 * compared with the value saved on the previous enable to decide ShopHongDian_Game. Start, which
 * Unity runs once after the first OnEnable, adds listeners to the objects OnEnable found; several
 * handlers play the tweens backwards and pop another panel 0.3 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using System.Globalization;
using DG.Tweening.Plugins.Options;

public class StarPanel : UiContro
{

    private UiContro uicon;
    private Button starButton;

    private Button recordButton;
    private Button shopButton;
    private Button ranHingButton;
    private Button AuidoButton;
    private Button openAudioButton;
    private Button SignButton;
    private Button shakeButton;
    private Button NoShakeButton;
    private Button LiBaoButton;
    private Button NoveitShouButton;
    private Button NoveiteTaskButton;

    private Button setButton;
    private Button audioButton;
    private Button restoreButton;
    private Button loginButton;
    private GameObject jewelGame;
    private GameObject logoImage;
    private Text jewelText;
    private DOTweenAnimation shopButtonTweener;
    private DOTweenAnimation raningButtonTweener;
    private DOTweenAnimation logoDotweenAnimation;

    private GameObject setImage_game;
    private GameObject setimage_game1;
    private GameObject audioImage_game;
    private GameObject rosImage_game;
    private GameObject sign_game;

    private GameObject shake_game;
    private Text LiBaoText;
    private GameObject HongDianGame;
    //新手引导

    private GameObject Novite_Game;
    private GameObject ShopNovite_Game;
    private GameObject TaskNoveite_Game;
    private GameObject shopShouGame;
    private GameObject tiaoZhanShouGame;


    private DOTweenAnimation setImage_game_Do;
    private DOTweenAnimation setImage_game1_Do;
    private DOTweenAnimation auidoImage_game_Do;
    private DOTweenAnimation rosImage_game_Do;
    private DOTweenAnimation shake_game_Do;
    private DOTweenAnimation sign_game_Do;
    private DOTweenAnimation Guide_Do;
    private DOTweenAnimation ShopShou_Do;
    private DOTweenAnimation TiaoZhanShou_do;

    private GameObject ShopHongDian_Game;
    private GameObject XinShouTiao_HongDian_game;
    private bool Is_NoDouble;
    /// <summary>
    /// Gates the gift bag wobble in Update. LiBaoUpdate and the countdown set it true only once the
    /// cooldown has run out.
    /// </summary>
    private bool Is_LiBaoRotate = true;
    /// <summary>
    /// The audio button mutes these sources; the other audio button restores them from the
    /// GameConfig volume list, matched by index.
    /// </summary>
    public AudioSource[] everyAudiosour;
    private DateTime last_DataTime;
    private DateTime this_dataTime;
    private DateTime Spin_DateTime;
    private DateTime TiaoZhan_dateTime;
    private DataTimeData timeDate;
    private DataTimeData spinTimeDate;
    private DataTimeData tiaoZhanDate;
    private DateTime uicoLastDateTime;
    private DataTimeData uicoDateTime;
    private int day_num;
    private int timeLiBao;
    private int BallIsUnclok_Int;
    private Tween libaoTween;
    /// <summary>
    /// Gift bag cooldown in seconds: 60*60*4 = 14400, counted from time record 3.
    /// </summary>
    public static int uicoTimeDaoJishi = 60*60*4;
    public Delegate dele;
    private Action action;
    private Func<int> fun;
    private string ballIsUnclokKey = "ballIsUnclokKey";
    /// <summary>
    /// Phase timers for Update. giftBagTime is the still phase (1 s at first, 2 s after each
    /// cycle); gigtBagTimeTwo is the 1 s wobble phase.
    /// </summary>
    private float giftBagTime = 1f;
    private float gigtBagTimeTwo = 1f;
    /// <summary>
    /// Cached once, because GameObject.Find only finds active objects; WaitDotween later activates
    /// jewel through this reference.
    /// </summary>
    private void Awake()
    {
        jewelGame = GameObject.Find("jewel");
    }
    /// <summary>
    /// Activates g after the given delay; used to show a guide hand 0.6 s after its guide starts
    /// playing.
    /// </summary>
    public IEnumerator shouGameTrue(GameObject g,float times)
    {
        yield return new WaitForSeconds(times);
        g.SetActive(true);
    }
    /// <summary>
    /// Checks three guide conditions in order and shows the first that is met, returning at once so
    /// later checks cannot hide it. A condition is skipped, and its hint hidden, once its
    /// PlayerPrefs key exists. Example: GouMaiBallKey absent with 3500 jewels shows the shop hint,
    /// and the task hint stays off.
    /// </summary>
    public void InitStar()
    {
        Novite_Game = getChildGame(transform, "Guide");
        ShopNovite_Game= getChildGame(Novite_Game.transform, "ShopButton");
        TaskNoveite_Game= getChildGame(Novite_Game.transform, "RanhingButton");
        NoveitShouButton= ShopNovite_Game.GetComponent<Button>();
        NoveiteTaskButton= TaskNoveite_Game.GetComponent<Button>();

     shopShouGame= ShopNovite_Game.transform.GetChild(0).gameObject;
        tiaoZhanShouGame = TaskNoveite_Game.transform.GetChild(0).gameObject;
        Guide_Do = Novite_Game.GetComponent<DOTweenAnimation>();
        ShopShou_Do = shopShouGame.GetComponent<DOTweenAnimation>();
        TiaoZhanShou_do = tiaoZhanShouGame.GetComponent<DOTweenAnimation>();
        // Shop hint while GouMaiBallKey is unset and the player holds at least 3000 jewels.
        if (!PlayerPrefs.HasKey(GouMaiBallKey)){
            if (PlayerPrefs.GetInt(jewelNumKey) >= 3000){
                Novite_Game.SetActive(true);
                ShopNovite_Game.SetActive(true);
                TaskNoveite_Game.SetActive(false);
                StartCoroutine(shouGameTrue(shopShouGame, 0.6f));
                Guide_Do.DORestart(true);
                ShopShou_Do.DORestart(true);
                Guide_Do.DOPlayForward();
                ShopShou_Do.DOPlayForward();
                return;
            }
            else
            {
                Novite_Game.SetActive(false);
            }
        }
        else
        {
            Novite_Game.SetActive(false);
            ShopNovite_Game.SetActive(false);
        }

        // Task hint while TiaoZhanYinDaoKey is unset and gameNumKey is at least 5; WaitDotween
        // raises gameNumKey on each game start.
        if (!PlayerPrefs.HasKey(TiaoZhanYinDaoKey)){
            if (PlayerPrefs.GetInt(gameNumKey) >= 5){
                Debug.Log("执行了+管卡");
                Novite_Game.SetActive(true);
                TaskNoveite_Game.SetActive(true);
                ShopNovite_Game.SetActive(false);
                StartCoroutine(shouGameTrue(tiaoZhanShouGame, 0.6f));
                Guide_Do.DORestart(true);
                TiaoZhanShou_do.DORestart(true);
                Guide_Do.DOPlayForward();
                TiaoZhanShou_do.DOPlayForward();
                return;
            }
            else
            {
                Novite_Game.SetActive(false);
            }
        }
        else
        {
            Novite_Game.SetActive(false);
            TaskNoveite_Game.SetActive(false);
        }
        // Shop hint again while ballIntKEY is unset and maxScortKey is at least 20.
        if (!PlayerPrefs.HasKey(ballIntKEY)){
            if (PlayerPrefs.GetInt(maxScortKey) >= 20){
                Debug.Log("执行啦");
                Novite_Game.SetActive(true);
                ShopNovite_Game.SetActive(true);
                TaskNoveite_Game.SetActive(false);
                StartCoroutine(shouGameTrue(shopShouGame, 0.6f));
                Guide_Do.DORestart(true);
                ShopShou_Do.DORestart(true);
                Guide_Do.DOPlayForward();
                ShopShou_Do.DOPlayForward();
                return;
            }
            else
            {
                Novite_Game.SetActive(false);
                TaskNoveite_Game.SetActive(false);
            }
        }
        else {
            Novite_Game.SetActive(false);
            ShopNovite_Game.SetActive(false);
        }



    }
    /// <summary>
    /// Counts the balls flagged IsUnLock in the game config and saves that count under
    /// ballIsUnclokKey.
    /// </summary>
    public void XinShouFen()
    {
        BallIsUnclok_Int = 0;
        for (int i=0;i< GameControer._GameCofig.ballList.Count;i++)
        {
            if (GameControer._GameCofig.ballList[i].IsUnLock)
            {
                BallIsUnclok_Int++;
            }

        }
        PlayerPrefs.SetInt(ballIsUnclokKey, BallIsUnclok_Int);
    }
    void OnEnable()
    {
        GameControer.Is_PlayerStar = true;
        Is_NoDouble = true;
        sign_game = getChildGame(transform,"SignButton");
        LiBaoButton=transform.Find("Giftbag/Giftbag").GetComponent<Button>();
           // Endless ±10° yoyo rotation with a 0.1 s step. It is created on each enable, the one
           // before killed, and Update plays and pauses it.
           libaoTween.Kill();
           libaoTween= LiBaoButton.transform.DORotate(new Vector3(0, 0,10), 0.1f).SetLoops(-1, LoopType.Yoyo);
        LiBaoText = transform.Find("Giftbag/Text").GetComponent<Text>();

        shake_game= getChildGame(transform, "Shake");
        shakeButton = shake_game.GetComponent<Button>();
        NoShakeButton=getChildGame(shake_game.transform,"Shake_1").GetComponent<Button>();

        sign_game_Do = sign_game.GetComponent<DOTweenAnimation>();
        shake_game_Do= shake_game.GetComponent<DOTweenAnimation>();
        logoImage = getChildGame(transform, "logoImage");
        starButton = getChildGame(transform, "bg").GetComponent<Button>();

        recordButton = getChildGame(transform, "rosImage").GetComponent<Button>();

        shopButton = getChildGame(transform, "ShopButton").GetComponent<Button>();

        ranHingButton = getChildGame(transform, "RanhingButton").GetComponent<Button>();
        HongDianGame = getChildGame(ranHingButton.transform, "HongDianGame");

        ShopHongDian_Game = shopButton.transform.GetChild(0).gameObject;
        SignButton = getChildGame(transform, "SignButton").GetComponent<Button>();
        jewelText = getChildGame(transform, "jewelText").GetComponent<Text>();
        jewelText.text = PlayerPrefs.GetInt(jewelNumKey).ToString();

        TweenerStar();
        DoPlayerForwordAnimation();

        setImage_game = getChildGame(transform, "setImage");
        setimage_game1 = getChildGame(setImage_game.transform, "setImage_01");
        audioImage_game = getChildGame(transform, "AudioImage");
        rosImage_game = getChildGame(transform, "rosImage");

        // Copy of the red dot under the guide's task button; it is switched together with
        // HongDianGame below.
        XinShouTiao_HongDian_game =transform.Find("Guide/RanhingButton/HongDianGame").gameObject;

        setImage_game_Do = setImage_game.GetComponent<DOTweenAnimation>();
        auidoImage_game_Do = audioImage_game.GetComponent<DOTweenAnimation>();
        rosImage_game_Do = rosImage_game.GetComponent<DOTweenAnimation>();

        LiBaoButton.transform.DOScale(Vector3.one,0.5f);
        LiBaoButton.transform.GetComponent<Image>().DOColor(Color.white, 0.5f);



        AuidoButton = audioImage_game.GetComponent<Button>();

        openAudioButton = getChildGame(audioImage_game.transform, "AudioImage_01").GetComponent<Button>();

        // Records by index: 0 drives the red dots and 1 the sign button (SignInPanel reads the
        // same record). Record 2 fills last_DataTime, and LiBaoUpdate reads 3 for the gift
        // cooldown.
        timeDate = StringMessage.instans.useDataTimeData.useDataTimeDataList[2];
        spinTimeDate = StringMessage.instans.useDataTimeData.useDataTimeDataList[1];
        tiaoZhanDate = StringMessage.instans.useDataTimeData.useDataTimeDataList[0];
        TiaoZhan_dateTime = Convert.ToDateTime(tiaoZhanDate.month + "/" + tiaoZhanDate.day + "/" + tiaoZhanDate.year + " " + tiaoZhanDate.time + ":" + tiaoZhanDate.branch + ":" + tiaoZhanDate.second, CultureInfo.InvariantCulture);
        Spin_DateTime = Convert.ToDateTime(spinTimeDate.month + "/" + spinTimeDate.day + "/" + spinTimeDate.year + " " + spinTimeDate.time + ":" + spinTimeDate.branch + ":" + spinTimeDate.second, CultureInfo.InvariantCulture);
        last_DataTime = Convert.ToDateTime ( timeDate.month+"/"+timeDate.day+ "/" + timeDate.year + " " + timeDate.time+":"+timeDate.branch+":"+timeDate.second, CultureInfo.InvariantCulture);
        this_dataTime = DateTime.Now;

        TimeSpan timeSpan = this_dataTime.Subtract(TiaoZhan_dateTime);

        // Red dots stay hidden for 86400 s after record 0. At 86400 s elapsed the result is 0 and
        // they stay hidden; at 90000 s it is -3600 and they show.
        if (24 * 3600 - (int)timeSpan.TotalSeconds >= 0)
        {
            HongDianGame.SetActive(false);
            XinShouTiao_HongDian_game.SetActive(false);
        }
        else
        {
            HongDianGame.SetActive(true);
            XinShouTiao_HongDian_game.SetActive(true);
        }

        // The sign button shows only when record 1 is not dated today; only calendar dates are
        // compared.
        if (this_dataTime.Date == Spin_DateTime.Date)
        {
            Debug.Log("天数相等");
            Debug.Log(Spin_DateTime);
            SignButton.gameObject.SetActive(false);
        }
        else
        {
            SignButton.gameObject.SetActive(true);
        }

        LiBaoUpdate();
        InitStar();
        // The saved count is read before XinShouFen overwrites it, and ShopHongDian_Game shows
        // when the count changed since the last enable (e.g. 3 saved, 4 now). On the first run
        // GetInt returns 0 for the missing key, so any unlocked ball shows it.
        int lastUnlockCount = PlayerPrefs.GetInt(ballIsUnclokKey);
        XinShouFen();
        if (lastUnlockCount == PlayerPrefs.GetInt(ballIsUnclokKey))
        {
            ShopHongDian_Game.SetActive(false);
        }
        else {
            ShopHongDian_Game.SetActive(true);
        }
    }

    void Start()
    {

        // Only logs when the screen is exactly 1125 by 2436 pixels.
        if (Screen.width == 1125 && Screen.height == 2436)
        {
            Debug.Log("更改了");
        }

        // uicon is assigned here, so handlers that pop panels depend on Start having run.
        uicon = GameObject.Find("Canvas").GetComponent<UiContro>();
        starButton.onClick.AddListener(starButtonOnclick);
        recordButton.onClick.AddListener(resButtonOnclick);
        shopButton.onClick.AddListener(ShopButtonOnclick);
        ranHingButton.onClick.AddListener(RanHingButtonOnClick);
        AuidoButton.onClick.AddListener(auidoButtonOnclick);
        openAudioButton.onClick.AddListener(openAudioButtonOnclick);
        LiBaoButton.onClick.AddListener(LiBaoButtonOnclike);
        shakeButton.onClick.AddListener(shakeButtonOnclick);
        NoShakeButton.onClick.AddListener(NoShakeButtonOnclick);
        // The guide's hint buttons reuse the shop and ranking handlers, which also hide the guide.
        NoveitShouButton.onClick.AddListener(ShopButtonOnclick);
        NoveiteTaskButton.onClick.AddListener(RanHingButtonOnClick);
        SignButton.onClick.AddListener(SignButtonOnclick);
   



        setButton = transform.Find("setImage").GetComponent<Button>();
        setButton.onClick.AddListener(()=> {
            Debug.Log("pppppppppppppp");
        });

        audioButton =transform.Find("AudioImage").GetComponent<Button>();
        audioButton.onClick.AddListener(() => {
        });

        loginButton = transform.Find("LoginFacebook").GetComponent<Button>();
        loginButton.onClick.AddListener(loginButtonOnclick);
    }
    public void loginButtonOnclick()
    {
        TipMessage.Instance.testAndroidCall.logFaceBook(null, null);
    }

    private void restoreButtonOnclick()
    {
    }

    public void starButtonOnclick()
    {

        DoPlayerBreakdAnimation();
        // Is_NoDouble is reset in OnEnable, so IsStar_Tou is set and the game started only by
        // the first press after each time the menu is shown.
        if (Is_NoDouble) {
            GameControer.IsStar_Tou = true;
            StartCoroutine(WaitDotween(0.3f));
        }
        Is_NoDouble = false;
        GameControer.Is_tongJiTime = true;

    }
    public void resButtonOnclick()
    {
        DoPlayerBreakdAnimation();
       // Raises the Canvas sorting order to 10 before opening a panel over the menu; WaitDotween
       // sets it back to 0 when a game starts.
       uicon.GetComponent<Canvas>().sortingOrder = 10;
        uicon.PanelPoP("RecordPanel");
    }

    /// <summary>
    /// The remaining cooldown is 14400 minus the seconds since record 3; at zero or below the
    /// button is enabled and wobbles. Example: 3600 s elapsed leaves 10800, so the button stays off
    /// and the countdown runs.
    /// </summary>
    public void LiBaoUpdate()
    {
        uicoDateTime = StringMessage.instans.useDataTimeData.useDataTimeDataList[3];
        uicoLastDateTime = Convert.ToDateTime(uicoDateTime.month+"/"+uicoDateTime.day+"/"+uicoDateTime.year+" "+uicoDateTime.time+":"+uicoDateTime.branch+":"+uicoDateTime.second, CultureInfo.InvariantCulture);

        TimeSpan timeSpan = DateTime.Now.Subtract(uicoLastDateTime);
        timeLiBao = uicoTimeDaoJishi - (int)timeSpan.TotalSeconds;
        if (timeLiBao<=0){
            LiBaoButton.interactable = true;
            Is_LiBaoRotate= true;
        }
        else
        {
           
            LiBaoButton.interactable = false;
            Is_LiBaoRotate = false;
        }
        // Started on every call; when no time is left the loop ends at once.
        StartCoroutine(LiBaoDaoJishi());

    }

    /// <summary>
    /// Decrements before drawing, so 10800 first shows 02:59:59. Hours, minutes and seconds come
    /// from integer division and modulo.
    /// </summary>
    public IEnumerator LiBaoDaoJishi() {

        while(timeLiBao>0){
            LiBaoButton.interactable = false;
            timeLiBao--;
            LiBaoText.text = IsNumTwo(timeLiBao / 3600) + ":" + IsNumTwo(timeLiBao / 60 % 60) + ":" + IsNumTwo(timeLiBao % 60);
            yield return new WaitForSeconds(1f);
            // After the last one-second wait the button is re-enabled and the wobble resumes.
            if (timeLiBao <= 0){
                LiBaoButton.interactable = true;
                Is_LiBaoRotate = true;
            }
        }

    }
    public void shakeButtonOnclick()
    {
        GameControer.Is_shake = true;

    }

    public void NoShakeButtonOnclick() {
        GameControer.Is_shake = false;


    }


    public void auidoButtonOnclick()
    {
        for (int i = 0; i < everyAudiosour.Length; i++)
        {
            everyAudiosour[i].volume = 0;
        }

    }

    /// <summary>
    /// Copies each volume from the GameConfig entry with the same index; sources past the list's
    /// end keep their current volume. The config is loaded through Resources each time it is read.
    /// </summary>
    public void openAudioButtonOnclick()
    {
        for (int i = 0; i < everyAudiosour.Length; i++)
        {
            for ( int j=0;j < Resources.Load<GameCofig>("GameConfig").audioSourse_list.Count;j++)
            {
                if (i == j)
                {
                    everyAudiosour[i].volume= Resources.Load<GameCofig>("GameConfig").audioSourse_list[j];
                }
            }
        }
    }

    /// <summary>
    /// Pads single digits: int 0 plus a string concatenates, so 7 gives "07" and 12 stays "12".
    /// </summary>
    public string IsNumTwo(int num) {
        if (num <= 9)
        {
            return 0 + num.ToString();
        }
        else
        {
            return num.ToString();

        }
    }

    /// <summary>
    /// While the gift is available, holds it still at zero rotation as giftBagTime counts down. It
    /// then plays the wobble until gigtBagTimeTwo runs out, pauses it and restarts with a 2 s still
    /// phase. Otherwise the button is kept paused at zero rotation.
    /// </summary>
    void Update()
    {
        if (Is_LiBaoRotate){
            giftBagTime -= Time.deltaTime;
            if(giftBagTime <= 0)
            {
                libaoTween.Play();
                gigtBagTimeTwo -= Time.deltaTime;
                if (gigtBagTimeTwo <= 0)
                {
                    libaoTween.Pause();
                    giftBagTime = 2;
                    gigtBagTimeTwo = 1;
                }
            }else{
                LiBaoButton.transform.localEulerAngles = Vector3.zero;
                libaoTween.Pause();
            }
        }else{
            LiBaoButton.transform.localEulerAngles = Vector3.zero;
            libaoTween.Pause();
        }
    }

    /// <summary>
    /// Sets everyJewelnum to 200 before jewelUpdate, plays Eff_JiaJinBi and animates jewelText. It
    /// passes the current time and index 3 to dateTimeSatr, then reruns LiBaoUpdate, which reads
    /// record 3 for the cooldown.
    /// </summary>
    public void LiBaoButtonOnclike()
    {
        GameControer.everyJewelnum = 200;
        jewelUpdate();
        GameControer.eff_gamePanrt.GetComponent<EffMessage>().efflistPlayer("Eff_JiaJinBi", Vector3.zero);
        StartCoroutine(uicon.jewelAdd(10, 0.1f, jewelText));
        StringMessage.instans.dateTimeSatr(DateTime.Now, 3);
        Debug.Log("执行了n次");
        LiBaoUpdate();
    }

    /// <summary>
    /// After the 0.3 s tween delay, opens GamePanel and adds one to gameNumKey, the count InitStar
    /// compares with 5. It then resets the Canvas sorting order to 0 and shows jewel.
    /// </summary>
    IEnumerator WaitDotween(float time) {
        yield return new WaitForSeconds(time);
        uicon.PanelPoP("GamePanel");
        int gamesPlayed = PlayerPrefs.GetInt(gameNumKey);
        gamesPlayed++;
        PlayerPrefs.SetInt(gameNumKey, gamesPlayed);

        uicon.GetComponent<Canvas>().sortingOrder = 0;
        jewelGame.SetActive(true);
    }

    /// <summary>
    /// Fetches the three DOTweenAnimation components and rewinds them. It must run before
    /// DoPlayerForwordAnimation and DoPlayerBreakdAnimation, which use these fields.
    /// </summary>
    public void TweenerStar()
    {

        logoDotweenAnimation = logoImage.GetComponent<DOTweenAnimation>();
        shopButtonTweener = shopButton.transform.GetComponent<DOTweenAnimation>();
        raningButtonTweener = ranHingButton.transform.GetComponent<DOTweenAnimation>();

        logoDotweenAnimation.DORestart(true);
        shopButtonTweener.DORestart(true);
        raningButtonTweener.DORestart(true);
    }
    public void DoPlayerForwordAnimation()
    {
        logoDotweenAnimation.DOPlayForward();
        shopButtonTweener.DOPlayForward();
        raningButtonTweener.DOPlayForward();
    }

    public void DoPlayerBreakdAnimation()
    {
        logoDotweenAnimation.DOPlayBackwards();
        shopButtonTweener.DOPlayBackwards();
        raningButtonTweener.DOPlayBackwards();
    }

    /// <summary>
    /// Hides the guide, plays the tweens backwards and opens ShopPanel 0.3 s later, then calls
    /// RemoveGame.
    /// </summary>
    public void ShopButtonOnclick()
    {
        
        Novite_Game.SetActive(false);
        DoPlayerBreakdAnimation();
        uicon.GetComponent<Canvas>().sortingOrder = 10;
        StartCoroutine(shopWaitShopButton(0.3f));
    }

    public void SignButtonOnclick()
    {
        DoPlayerBreakdAnimation();
        StartCoroutine(SignButtonYield(0.3f, "SignInPanel"));
       
    }
    /// <summary>
    /// Shared delayed opener for the sign and ranking panels.
    /// </summary>
    IEnumerator SignButtonYield(float time,string name)
    {
        yield return new WaitForSeconds(time);
        uicon.PanelPoP(name);

    }
    IEnumerator shopWaitShopButton(float time)
    {
        yield return new WaitForSeconds(time);
        uicon.PanelPoP("ShopPanel");
        GameControer.Is_PlayerStar = true;
        RemoveGame();

    }


    public void RanHingButtonOnClick()
    {
        Novite_Game.SetActive(false);
        DoPlayerBreakdAnimation();
        uicon.GetComponent<Canvas>().sortingOrder = 10;
        StartCoroutine(SignButtonYield(0.3f, "RanhingPanel"));
    }
}
