/*
 * Runs the end-of-round screen. Each time the panel is enabled, InitEndPanel counts plays for the
 * current day in PlayerPrefs, finds its buttons, texts and DOTween components by child name, and
 * plays the entry tweens forward. It also shows the current and best scores, reads a stored date,
 * resets the round timer and may show an interstitial ad. Each button plays the tweens backwards,
 * then opens another panel through the Canvas UiContro after 0.3 s. Quit also compares the stored
 * date with today and, on a new day, updates a consecutive-day count before opening the sign-in
 * panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class EndPanel : UiContro
{
    Button restButton;
    Button shopButton;
    Button returnButton;
    UiContro uicon;

    Text ThisScortText;
    Text MaxScortText;

    DOTweenAnimation scoreDoAnimation;
    DOTweenAnimation thisNumTextAnmation;
    DOTweenAnimation bestAnmation;
    DOTweenAnimation maxNumAnmation;

    DOTweenAnimation playBtnAnmatiom;
    DOTweenAnimation shopAnmation;
    DOTweenAnimation quitAnmation;

    /// <summary>
    /// PlayerPrefs keys. ThisDay_numKey holds the day of month of the last play, and
    /// everyDay_numKey holds the number of end screens shown on that day.
    /// </summary>
    string everyDay_numKey = "everyDay_numKey";
    string ThisDay_numKey = "ThisDay_numKey";

    GameObject score;
    GameObject best;

    DataTimeData timeDate;  //时间格式数据
    System.DateTime last_DataTime;
    int day_num; //两次时间之间相隔的日子

    int score_Num;  //转盘得分
    int score_numTwo;



    /// <summary>
    /// Static, so the restart count is shared by all instances and lasts across panel re-enables.
    /// </summary>
    public static int chongXinstar_num; //重新开始数字

    //统计几在玩
    int everyDay_num;
    int ThisDay_num;

    /// <summary>
    /// Seconds counted in Update toward the 30 s limit that sets GameControer.Is_BigendButton.
    /// </summary>
    float Is_bigEndFloat;   //结束等待时间






    /// <summary>
    /// A plain field that is not saved, so the count starts from zero each time a new instance is
    /// created.
    /// </summary>
    int chaYeNum;  //积累插页数字



    /// <summary>
    /// The buttons are assigned in InitEndPanel from OnEnable, which Unity runs before Start, so
    /// these references are already set here. Start runs once, so each listener is added only once.
    /// </summary>
    void Start()
    {
        restButton.onClick.AddListener(resButtonOnclick);

        shopButton.onClick.AddListener(shopButtonOnClick);

        returnButton.onClick.AddListener(retunButtonOnClick);
    }

    void OnEnable()
    {
        InitEndPanel();
    }


    //游戏结束界面数据信息和控件
    public void InitEndPanel()
    {
        //统计几在玩
        if (!PlayerPrefs.HasKey(ThisDay_numKey))
        {
            // Only the day of month is stored. A play on the 5th of one month and the 5th of the
            // next therefore counts as the same day.
            ThisDay_num = System.DateTime.Now.Day;
            PlayerPrefs.SetInt(ThisDay_numKey, ThisDay_num);
        }
        if (PlayerPrefs.GetInt(ThisDay_numKey) == System.DateTime.Now.Day)
        {
            if (!PlayerPrefs.HasKey(everyDay_numKey))
            {
                PlayerPrefs.SetInt(everyDay_numKey, 0);
            }
            everyDay_num = PlayerPrefs.GetInt(everyDay_numKey);
            everyDay_num++;
            PlayerPrefs.SetInt(everyDay_numKey, everyDay_num);
        }
        else
        {
            ThisDay_num = System.DateTime.Now.Day;
            PlayerPrefs.SetInt(ThisDay_numKey, ThisDay_num);
            // On a new day the count starts at 1, which counts this play.
            PlayerPrefs.SetInt(everyDay_numKey, 1);

        }


        restButton = getChildGame(transform, "PlayeBtn").GetComponent<Button>();
        shopButton = getChildGame(transform, "Shop").GetComponent<Button>();
        returnButton = getChildGame(transform, "Quit").GetComponent<Button>();
        ThisScortText = getChildGame(transform, "thisNumText").GetComponent<Text>();
        MaxScortText = getChildGame(transform, "maxNumText").GetComponent<Text>();

        uicon = GameObject.Find("Canvas").GetComponent<UiContro>();

        score = getChildGame(transform, "Score");
        scoreDoAnimation = score.GetComponent<DOTweenAnimation>();

        thisNumTextAnmation = ThisScortText.transform.GetComponent<DOTweenAnimation>();

        best = getChildGame(transform, "Best");
        bestAnmation = best.GetComponent<DOTweenAnimation>();

        maxNumAnmation = MaxScortText.transform.GetComponent<DOTweenAnimation>();

        playBtnAnmatiom = restButton.transform.GetComponent<DOTweenAnimation>();
        shopAnmation = shopButton.GetComponent<DOTweenAnimation>();
        quitAnmation = returnButton.GetComponent<DOTweenAnimation>();



        //DOTween动画初始化
        scoreDoAnimation.DORestart(true);
        thisNumTextAnmation.DORestart(true);
        bestAnmation.DORestart(true);
        maxNumAnmation.DORestart(true);

        playBtnAnmatiom.DORestart(true);
        shopAnmation.DORestart(true);
        quitAnmation.DORestart(true);

        //DOTween动画播放
        scoreDoAnimation.DOPlayForward();
        thisNumTextAnmation.DOPlayForward();
        bestAnmation.DOPlayForward();
        maxNumAnmation.DOPlayForward();

        playBtnAnmatiom.DOPlayForward();
        shopAnmation.DOPlayForward();
        quitAnmation.DOPlayForward();



        ThisScortText.text = GameControer.scoreNum.ToString();
        // Buckets the score. For example, 37 gives 3 and 4, 120 gives 100 and 150, and 700 gives
        // 700 and 800.
        if (GameControer.scoreNum < 50)
        {
            score_Num = GameControer.scoreNum / 10;
            score_numTwo = score_Num + 1;
        }
        else if (GameControer.scoreNum < 650)
        {
            score_Num = GameControer.scoreNum / 50 * 50;
            score_numTwo = score_Num + 50;
        }
        else
        {
            score_Num = GameControer.scoreNum / 100 * 100;
            score_numTwo = score_Num + 100;
        }

        //显示最大历史得分
        MaxScortText.text = PlayerPrefs.GetInt(maxScortKey).ToString();


        //计算玩游戏时间
        timeDate = StringMessage.instans.useDataTimeData.useDataTimeDataList[2];
        // The string is built as month/day/year time, and Convert.ToDateTime reads it in that
        // order with the invariant culture.
        last_DataTime = System.Convert.ToDateTime(
              timeDate.month + "/" +
              timeDate.day + "/" +
              timeDate.year + " " +
              timeDate.time + ":" +
              timeDate.branch + ":" +
              timeDate.second,
              System.Globalization.CultureInfo.InvariantCulture
             );

        int everydayNum = PlayerPrefs.GetInt(everyDay_numKey);

        //时间统计
        GameControer.Is_tongJiTime = false;
        // Rounds the round time down to a multiple of 5 s. For example, 13.7 s gives 10, and
        // anything under 5 s gives 1.
        int game_time_num = (int)(GameControer.GAME_TIME / 5f) * 5;
        if (game_time_num < 5)
        {
            game_time_num = 1;
        }
        // Resets the timer so the next round counts from zero.
        GameControer.GAME_TIME = 0f;

        //珠宝数据统计
        jewelUpdate();


        //游戏结束按钮倒计时
        if (GameControer.Is_BigendButton)
        {
            // If the 30 s limit was already reached, the timer and flag are cleared so Update
            // counts a fresh 30 s for this screen.
            Is_bigEndFloat = 0;
            GameControer.Is_BigendButton = false;
        }


        //插页
        if (!PlayerPrefs.HasKey("DiYiCiChaYe"))
        {
            // The first end screen ever only sets the key. After that, each enable adds one, and
            // on the fourth the ad is requested and the count goes back to 0, unless the
            // CleanChaYe key exists.
            PlayerPrefs.SetInt("DiYiCiChaYe", 1);
        }
        else
        {
            if (!PlayerPrefs.HasKey("CleanChaYe"))
            {
                chaYeNum++;
                if (chaYeNum >= 4)
                {
                    LookGuangGaoReturnChaYe();
                    chaYeNum = 0;
                }
            }

        }

    }



    /*
     * 游戏插页广告
     */
    public void LookGuangGaoReturnChaYe()
    {
        // The CleanChaYe key turns ads off. Without it, the ad is requested only when the
        // "inter_video" interstitial reports ready, and otherwise nothing is shown.
        if (!PlayerPrefs.HasKey("CleanChaYe"))
        {
            Debug.Log("bofangchaye");
            if (Polymer.PolyBaseApi.isInterstitialReady("inter_video")){

                TipMessage.Instance.testAndroidCall.PlayerIntertitial();
                Debug.Log("*****Play BigAd*****");
            }

        }
        else
        {
            Debug.Log("guangGaoquchu");
        }
    }

    public void GuangGaoADDJewelTwo()
    {
        // Sets time scale back to 1 if it was paused or changed.
        if(Time.timeScale!=1)
        Time.timeScale = 1;
    }

    void Update()
    {
        // Once the flag is set at 30 s, counting stops until InitEndPanel clears it.
        if (!GameControer.Is_BigendButton)
        {
            Is_bigEndFloat += Time.deltaTime;
            if (Is_bigEndFloat >= 30)
            {
                GameControer.Is_BigendButton = true;
            }
        }
    }

    //游戏结束 再来一次
    public void resButtonOnclick()
    {
        // The tweens are reversed first, and the panel switch waits 0.3 s so the reverse can play.
        breakAnmion();
        StartCoroutine(watiAnmation("GamePanel", 0.3f));
        GameControer.Is_PlayerStar = true;
     
        uicon.HideBG();

        chongXinstar_num++;
    }

    /// <summary>
    /// Does the same as watiAnmation, but takes its parameters in the opposite order.
    /// </summary>
    IEnumerator SignButtonYield(float time, string name)
    {
        yield return new WaitForSeconds(time);

        uicon.PanelPoP(name);
    }

    /*
     * 关闭动画
     */
    public void breakAnmion()
    {
        scoreDoAnimation.DOPlayBackwards();
        thisNumTextAnmation.DOPlayBackwards();
        bestAnmation.DOPlayBackwards();
        maxNumAnmation.DOPlayBackwards();

        playBtnAnmatiom.DOPlayBackwards();
        shopAnmation.DOPlayBackwards();
        quitAnmation.DOPlayBackwards();
    }

    //游戏结束 商店
    public void shopButtonOnClick()
    {
        breakAnmion();
        StartCoroutine(waitShopPanel(0.3f));

        uicon.HideBG();
    }

    IEnumerator waitShopPanel(float time)
    {
        yield return new WaitForSeconds(time);
        uicon.PanelPoP("ShopPanel");
        // RemoveGame runs only after the shop panel has been opened.
        RemoveGame();
    }

    //游戏结束 退出
    public void retunButtonOnClick()
    {
        breakAnmion();
       breakAnmion();
        // Reloads the jewel total from PlayerPrefs, writes it back, and clears the per-round jewel
        // count.
        GameControer.jewelNum = PlayerPrefs.GetInt(jewelNumKey);
        PlayerPrefs.SetInt(jewelNumKey, GameControer.jewelNum);
        GameControer.everyJewelnum = 0;
        // The whole date is compared, so 5 March and 5 April are different days.
        if (last_DataTime.Date == System.DateTime.Now.Date)
        {
                StartCoroutine(watiAnmation("StarPanel", 0.3f));
                uicon.HideBG();
        }
        else
        {
            Debug.Log("时间不一样");
            System.TimeSpan date_span = System.DateTime.Now.Date.Subtract(last_DataTime.Date);
            // Whole calendar days, clock time ignored. For example, 23:00 yesterday to 08:00 today
            // gives 1 and extends the streak below.
            day_num = (int)date_span.TotalDays;
            Debug.Log(day_num);
            // Stores the current time at index 2, so the next quit on the same day takes the
            // branch above.
            last_DataTime = System.DateTime.Now;
            //双倍时间记录
            StringMessage.instans.dateTimeSatr(last_DataTime, 2);

            // day_num is 1 only when the last play was the calendar day before. For example, a
            // stored 2 becomes 3 and is saved under both keys. A gap of two or more days resets
            // double_dayKeyTime to 0 and leaves double_dayKeyTimeTwo as it was.
            if (day_num == 1)
            {
                double_Data_time = PlayerPrefs.GetInt(double_dayKeyTime);
                double_Data_time++;
                double_Data_timeTwo = double_Data_time;
                PlayerPrefs.SetInt(double_dayKeyTimeTwo, double_Data_timeTwo);

                PlayerPrefs.SetInt(double_dayKeyTime, double_Data_time);

            }
            else
            {
                double_Data_time = 0;
                PlayerPrefs.SetInt(double_dayKeyTime, double_Data_time);
            }
            StartCoroutine(SignButtonYield(0.3f, "SignInPanel"));
        }
    }



    /// <summary>
    /// Waits the given time, then opens the named panel through the Canvas UiContro.
    /// </summary>
    IEnumerator watiAnmation(string name, float time)
    {
        yield return new WaitForSeconds(time);
        uicon.PanelPoP(name);
    }
}
