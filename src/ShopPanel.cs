/*
 * Runs the shop screen. Each time it is enabled, it finds the ball and theme containers, fills
 * every item from the game config lists, marks the saved ball and theme as chosen, refreshes the
 * unlock counters and may show a guide overlay. Start then wires the buttons once. Purchases read
 * the static ball_id, theme_id and IsBallData_Themedata, which must be set before the tip panel's
 * buy button is pressed, and subtract the price from the jewel count kept in PlayerPrefs. Raising
 * IsBallTheme_Updata makes the next Update refill the items. Paid packs go through the shared
 * purchaser, whose callback BuySuccess decides what to credit from payIdString.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShopPanel : UiContro {

    /// <summary>
    /// 商店界面
    /// </summary>
    /// 
    private Button exitButton;
    private Button taskReturnButton;
    private Text jewelText;
    private UiContro uicon;
    private Transform themesModel;//主题容器
    private Transform BallModel;//球的容器
    private GameObject TipPanel;
    private GameObject showPanel;
    private GameObject taskPanel;
    private GameObject tipNoPanel;
    private GameObject topUpGame;
    private GameObject Novite_Game;
    private GameObject Novite_Ball;
    private GameObject NoviteBuy_Ball;
    private Button BuyButton;
    private Button ShowButton;
    private Button TaskButton;
    private Button RetuenShopButton;
    private Button ChongzhiButton;
    private Button GuangGaoButton;
    private Button CleanButton;
    private Button LookButton;
    private Button tiaoZhanButton;
    private Button ChongZhiOneButton;
    private Button chongZhiTwoButton;
    private Button BallNoveeButton;
    private Button balllBuyButton;
    private Button noBuyButton;
    /// <summary>
    /// Static, so the selection is shared with every ShopPanel and with subclasses such as
    /// ShowPanel, which reads ball_id.
    /// </summary>
    protected static int ball_id;
    protected static int theme_id;
    /// <summary>
    /// Chooses which price BuyButtonOnClick charges: a ball's meetMax or a theme's jewelNum.
    /// </summary>
    protected static bool IsBallData_Themedata;//若为true是球的商品，否则是主题的商品
    public static bool Is_updateShop = true;//记录是否同步商店数据
    private GameObject levelModel;//是显示球等级数据的
    private GameObject showModel;//得分球数据
    private GameObject missionModel;//任务球数据
    private GameObject buttonGame;
    private Text level_Text;
    private Text show_Text;
    private Text mission_Text;
    private DOTweenAnimation tipPanelDoTweenAnimation;
    private DOTweenAnimation showPanelDoTweenAnimation;
    private DOTweenAnimation taskPanelDpTweenAnimaition;
    private DOTweenAnimation tipNoPanelDoTweenAnimation;
    private DOTweenAnimation Guide_Do;
    /// <summary>
    /// Starts true, so the first Update after load refills the item data from the config.
    /// </summary>
    protected static bool IsBallTheme_Updata = true;
 
    private bool IsLook_GuangGao = false;

    private GameObject balls_Game;
    private GameObject button_game;
    /// <summary>
    /// Holds the pack id of the last payment request so BuySuccess knows what to credit; each pay
    /// button overwrites it before calling Pay.
    /// </summary>
    private string payIdString;

    /// <summary>
    /// 资源主题
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>

    public ThemesData ResourcesTheme(int id)
    {
       
        // Linear scan that returns the first theme whose ThemesId matches, or null if none does;
        // callers read fields off the result directly, so the id passed must exist in themeList.
        for (int i=0;i<GameControer._GameCofig.themeList.Count;i++)
        {
            ThemesData resourcesTheme = GameControer._GameCofig.themeList[i];
            if (id==resourcesTheme.ThemesId)
            {
                return resourcesTheme;
            }
        }
        return null;
    }

    /// <summary>
    /// Same lookup as ResourcesTheme over ballList by BallId; it returns null when no ball matches,
    /// and BuyButtonOnClick and ShowPanel dereference the result, so ball_id must be a real id.
    /// </summary>
    public BallData ResourcesBall(int id)
    {
       
        for (int i = 0; i < GameControer._GameCofig.ballList.Count; i++)
        {
            BallData resourcesBall = GameControer._GameCofig.ballList[i];
            if (id == resourcesBall.BallId)
            {
                return resourcesBall;
            }
        }
        return null;

    }
    // Use this for initialization
    void Awake () {
   
    }

    void Start()
    {
        topUpGame = getChildGame(transform, "TopUp");
        buttonGame = getChildGame(transform, "Button");

        CleanButton = getChildGame(topUpGame.transform, "Adblock").GetComponent<Button>();
        // Find takes a path relative to topUpGame, so these children must sit exactly at these
        // paths.
        LookButton = topUpGame.transform.Find("Gold").GetComponent<Button>();
        tiaoZhanButton = topUpGame.transform.Find("Challenge").GetComponent<Button>();
        // The clickable Button lives on the Image child of each recharge entry, not on the entry
        // itself.
        ChongZhiOneButton = topUpGame.transform.Find("Recharge_1/Image").GetComponent<Button>();
        chongZhiTwoButton = topUpGame.transform.Find("Recharge_2/Image").GetComponent<Button>();
        CleanButton.onClick.AddListener(cleanButtonOnClick);
        LookButton.onClick.AddListener(lookGuanggaoButtonOnclick);
        tiaoZhanButton.onClick.AddListener(tiaozhanButtonOnclick);
        ChongZhiOneButton.onClick.AddListener(chongZhiOneONOnclick);
        chongZhiTwoButton.onClick.AddListener(chongzhiTwoOnclick);

        // selectButtonGame
        TipPanel = getChildGame(transform, "TipPanel");
        BuyButton = getChildGame(TipPanel.transform, "BuyButton").GetComponent<Button>();
        BuyButton.onClick.AddListener(BuyButtonOnClick);

        showPanel = getChildGame(transform, "ShowPanel");
        ShowButton = getChildGame(showPanel.transform, "ShowButton").GetComponent<Button>();
        ShowButton.onClick.AddListener(ShowButtonOnClick);

        taskPanel = getChildGame(transform, "TaskPanel");
        TaskButton= getChildGame(taskPanel.transform, "TaskButton").GetComponent<Button>();
        taskReturnButton = getChildGame(taskPanel.transform, "RetuenButton").GetComponent<Button>();
        taskReturnButton.onClick.AddListener(taskReturnButtonOnclick);
        TaskButton.onClick.AddListener(TaskButtonOnClick);

        exitButton = getChildGame(transform, "Exit").GetComponent<Button>();
        exitButton.onClick.AddListener(exitButtonOnclick);

        tipNoPanel = getChildGame(transform, "TipNoPanel");
        RetuenShopButton = getChildGame(tipNoPanel.transform, "RetuenButton").GetComponent<Button>();
        GuangGaoButton = getChildGame(tipNoPanel.transform, "AdvertButton").GetComponent<Button>();
        ChongzhiButton = getChildGame(tipNoPanel.transform, "RechargeButton").GetComponent<Button>();
        // The cancel button sits inside TipPanel, next to the buy button.
        noBuyButton = TipPanel.transform.Find("NoBuyButton").GetComponent<Button>();
        RetuenShopButton.onClick.AddListener(ReruenShopButtonOnclick);
        GuangGaoButton.onClick.AddListener(GuangGaoButtonOnclick);
        ChongzhiButton.onClick.AddListener(ChongZhiButtonOnclick);
        noBuyButton.onClick.AddListener( noBuyButtonOnclick);

        // Each panel's tween component is on the panel root itself, so reversing it animates the
        // whole panel.
        tipPanelDoTweenAnimation = getChildGame(transform, "TipPanel").GetComponent<DOTweenAnimation>();
        showPanelDoTweenAnimation = getChildGame(transform, "ShowPanel").GetComponent<DOTweenAnimation>();
        taskPanelDpTweenAnimaition= getChildGame(transform, "TaskPanel").GetComponent<DOTweenAnimation>();
        tipNoPanelDoTweenAnimation = tipNoPanel.GetComponent<DOTweenAnimation>();


        // These buttons are assigned in InitShop, which OnEnable calls; Unity runs OnEnable before
        // Start, so they exist here, and because Start runs once the listeners are added only
        // once.
        BallNoveeButton.onClick.AddListener(ballVoviteOnclick);
        balllBuyButton.onClick.AddListener(ballBuyVoviteOnclick);
        // 界面数据初始化
        ShopThem();
        shopBallData();
        uifalse();
        ShopThemeSprite();
      
    } 
    /// <summary>
    /// 弹出第一个窗口
    /// </summary>
    public void noBuyButtonOnclick ()
    {
        // Closing follows the same pattern as the other panels: play the tween backwards, then
        // hand the panel to gameFlase with a short delay.
        tipPanelDoTweenAnimation.DOPlayBackwards();
        StartCoroutine(gameFlase(TipPanel, 0.2f, false));
    }

    public void panelDoAnimation(int type)
    {

        // Picks the panel by comparing the unlock type with jewelBall. Lower types open the show
        // panel, the equal type opens the jewel purchase tip panel and higher types open the task
        // panel. DORestart(true) rewinds first, so the tween plays from its start on every call.
        if (type < (int)BallUnlockType.jewelBall)
        {
            showPanelDoTweenAnimation.DORestart(true);
            showPanelDoTweenAnimation.DOPlayForward();

        }
        else if (type == (int)BallUnlockType.jewelBall)
        {
            tipPanelDoTweenAnimation.DORestart(true);
            tipPanelDoTweenAnimation.DOPlayForward();
        }
        else if (type > (int)BallUnlockType.jewelBall)
        {
            taskPanelDpTweenAnimaition.DORestart(true);
            taskPanelDpTweenAnimaition.DOPlayForward();
        }
    }

    /// <summary>
    /// 跳转到上一个页面
    /// </summary>
    public void exitButtonOnclick()
    {
        // Goes back to StarPanel through the Canvas-level UiContro rather than this panel.
        uicon.PanelPoP("StarPanel");
        AddGame();
        GameControer.Is_PlayerStar = true;
        // Resets the bottom tabs so Balls is on and children 1 and 2 of the Button container are
        // off, which means the next visit starts on the ball tab.
        balls_Game.GetComponent<Toggle>().isOn = true;
        button_game.transform.GetChild(2).GetComponent<Toggle>().isOn = false;
        button_game.transform.GetChild(1).GetComponent<Toggle>().isOn = false;
    }
    void Is_playreStarTrue()
    {
        GameControer.Is_PlayerStar = true;
    }
    public void BuyButtonOnClick()
    {
       
        

            // kk is the current jewel balance. Example: with 3500 jewels and a ball meetMax of
            // 3000, the ball is unlocked and 500 is stored back.
            int kk = PlayerPrefs.GetInt(jewelNumKey);
        // The flag set when the item was picked decides whether ball_id or theme_id is charged.
        if (IsBallData_Themedata)
        {
            if (kk >= ResourcesBall(ball_id).meetMax)
            {
               
                BuyBallTrue(ball_id);
                int jewelN = kk - ResourcesBall(ball_id).meetMax;
                PlayerPrefs.SetInt(jewelNumKey, jewelN);
                tipPanelDoTweenAnimation.DOPlayBackwards();
                StartCoroutine(gameFlase(TipPanel, 0.2f, false));
                jewelText.text = PlayerPrefs.GetInt(jewelNumKey).ToString();

                // The counters are recomputed after an unlock. The ranges 0–24, 24–33 and 33–39
                // match the three containers filled in shopBallData, and the denominators are the
                // range sizes 24, 9 and 6.
                level_Text.text = win_num(0, 24) + "/" + 24;
                show_Text.text = win_num(24, 33) + "/" + 9;
                mission_Text.text = win_num(33, 39) + "/" + 6;
            }
            else
            {
                // With too few jewels the tip panel closes after 0.2 s and the not-enough panel is
                // handed to gameFlase after 0.4 s, later than the close.
                tipPanelDoTweenAnimation.DOPlayBackwards();
                StartCoroutine(gameFlase(TipPanel, 0.2f, false));
                StartCoroutine(gameFlase(tipNoPanel, 0.4f, true));
                tipNoPanelDoTweenAnimation.DORestart(true);
                tipNoPanelDoTweenAnimation.DOPlayForward();

            }
        }
        else
        {
            if (kk >= ResourcesTheme(theme_id).jewelNum)
            {
                ResourcesTrue(theme_id);
                int jewelN = kk - ResourcesTheme(theme_id).jewelNum;
                PlayerPrefs.SetInt(jewelNumKey, jewelN);
                jewelText.text = PlayerPrefs.GetInt(jewelNumKey).ToString();
                Debug.Log("购买成功");
                // A successful theme purchase hides TipPanel at once, without the reverse tween
                // used on the ball path.
                TipPanel.SetActive(false);
            }
            else
            {
                tipPanelDoTweenAnimation.DOPlayBackwards();
                StartCoroutine(gameFlase(TipPanel, 0.2f, false));
                StartCoroutine(gameFlase(tipNoPanel, 0.4f, true));

                tipNoPanelDoTweenAnimation.DORestart(true);
                tipNoPanelDoTweenAnimation.DOPlayForward();
            }
        }
        // Set on every path, including failure, so the next Update refills both item lists from
        // the config.
        IsBallTheme_Updata = true;
    }

    public void ShowButtonOnClick()
    {
        showPanelDoTweenAnimation.DOPlayBackwards();
        StartCoroutine(gameFlase(showPanel, 0.2f, false));
    }

    public void TaskButtonOnClick()
    {
        taskPanelDpTweenAnimaition.DOPlayBackwards();
        StartCoroutine(gameFlase(taskPanel, 0.2f, false));
        // The ranking panel opens through uicon after the same 0.2 s delay used to close the task
        // panel.
        StartCoroutine(uicon.panelPopIEtor (0.2f, "RanhingPanel"));
        AddGame();
        GameControer.Is_PlayerStar = true;
    }

    public void taskReturnButtonOnclick()
    {
        taskPanelDpTweenAnimaition.DOPlayBackwards();
        StartCoroutine(gameFlase(taskPanel, 0.2f, false));
        balls_Game.GetComponent<Toggle>().isOn = true;
        button_game.transform.GetChild(2).GetComponent<Toggle>().isOn = false;
        button_game.transform.GetChild(1).GetComponent<Toggle>().isOn = false;
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.H))
        {
        }
        // Consumes the refresh request once: both lists are refilled and the flag is cleared in
        // the same frame.
        if (IsBallTheme_Updata)
        {
            ShopThem();
            shopBallData();
            IsBallTheme_Updata = false;
        }
        // Only in development builds, the U key sets GameControer.everyJewelnum to 3000 and runs
        // the same effect, jewelUpdate and counter animation that BuySuccess runs for coin_1.
        if (Debug.isDebugBuild && Input.GetKeyDown(KeyCode.U))
        {

            GameControer.everyJewelnum = 3000;
            GameControer.eff_gamePanrt.GetComponent<EffMessage>().efflistPlayer("Eff_JiaJinBi", Vector3.zero);
            jewelUpdate();
            StartCoroutine(uicon.jewelAdd(100,0.1f, jewelText));

        }
      
     
    }
    /// <summary>
    /// 提示动画
    /// </summary>
    public void InitShop()
    {
        // The guide objects are looked up again on every enable because InitShop runs from
        // OnEnable.
        Novite_Game = getChildGame(transform, "Guide_1");
        Novite_Ball = getChildGame(Novite_Game.transform, "Ball_1");
        NoviteBuy_Ball = getChildGame(Novite_Game.transform, "BallBuy_2");
        BallNoveeButton = Novite_Ball.GetComponent<Button>();
        balllBuyButton = NoviteBuy_Ball.GetComponent<Button>();
        Guide_Do = Novite_Game.GetComponent<DOTweenAnimation>();

        // The first guide shows when ballIntKEY was never saved and the best score is at least 20.
        // It scrolls BallModel to y −1279 and shows the Ball_1 hint, and the return skips the
        // purchase guide. Example: best score 25 with no key shows this guide only.
        if (!PlayerPrefs.HasKey(ballIntKEY))
        {
            if (PlayerPrefs.GetInt(maxScortKey) >= 20)
            {
                BallModel.localPosition = new Vector3(BallModel.localPosition.x, -1279.00f, 0.0f);
                Debug.Log("是否执行啦");
                Novite_Game.SetActive(true);
                Novite_Ball.SetActive(true);
                NoviteBuy_Ball.SetActive(false);
                Guide_Do.DORestart(true);
                Guide_Do.DOPlayForward();
                return;
            }
            else
            {
                Novite_Game.SetActive(false);
                Novite_Ball.SetActive(false);
                NoviteBuy_Ball.SetActive(false);
            }
        }
        else
        {
            Novite_Game.SetActive(false);
        }
        // Reached when ballIntKEY exists or the best score is below 20. Example: best score 10,
        // 3500 jewels and no keys; the first guide is hidden, then this one scrolls BallModel to y
        // 1000 and shows the BallBuy_2 hint, since GouMaiBallKey is unset and the jewels reach
        // 3000.
        if (!PlayerPrefs.HasKey(GouMaiBallKey))
        {
            if (PlayerPrefs.GetInt(jewelNumKey) >= 3000)
            {
                BallModel.localPosition = new Vector3(BallModel.localPosition.x, 1000.00f, 0.0f);
                Novite_Game.SetActive(true);
                Novite_Ball.SetActive(false);
                NoviteBuy_Ball.SetActive(true);
                Guide_Do.DORestart(true);
                Guide_Do.DOPlayForward();
            }
        }
        else
        {
            Novite_Game.SetActive(false);
            Novite_Ball.SetActive(false);
            NoviteBuy_Ball.SetActive(false);

        }
    }
    /// <summary>
    /// 新手引导游戏购买球
    /// </summary>
    public void ballVoviteOnclick()
    {
        // Saves ball id 5 as the current ball and re-syncs the items. It then makes child 4 of
        // levelModel (ballList[4] under the shopBallData mapping) interactable and writes
        // ballIntKEY, so the first guide branch in InitShop is not taken again.
        PlayerPrefs.SetInt(BallDataIdKey, 5);
        shopBallData();
       levelModel.transform.GetChild(4).GetComponent<Toggle>().interactable = true;
        PlayerPrefs.SetInt(ballIntKEY,1);
        Novite_Game.SetActive(false);
    }
    /// <summary>
    /// 新手引导购买球
    /// </summary>
    public void ballBuyVoviteOnclick()
    {

        // Opens TipPanel directly, without its tween.
        TipPanel = getChildGame(transform, "TipPanel");
        TipPanel.SetActive(true);
        // The key is written before any purchase happens, so cancelling the tip panel still keeps
        // this guide from returning.
        PlayerPrefs.SetInt(GouMaiBallKey, 1);
        Novite_Game.SetActive(false);

        // Primes the purchase so BuyButtonOnClick charges ResourcesBall(25).meetMax through the
        // ball path.
        ball_id = 25;
        IsBallData_Themedata = true;
}
    private void OnEnable()
    {
        // Runs every time the shop is shown; all these lookups are by fixed hierarchy path, so
        // renaming an object in the prefab breaks them.
        BallModel = this.transform.Find("Balls/Prop_01/Model");
        levelModel = this.transform.Find("Balls/Prop_01/Model/levelModel").gameObject;
        showModel = this.transform.Find("Balls/Prop_01/Model/ShowModel").gameObject;
        missionModel = this.transform.Find("Balls/Prop_01/Model/missionModel").gameObject;
        themesModel = this.transform.Find("Themes/Prop_01/Model");
        jewelText = getChildGame(transform, "JewelText").GetComponent<Text>();
        jewelText.text = PlayerPrefs.GetInt(jewelNumKey).ToString();
        // uicon is the UiContro on the object named Canvas, distinct from this panel, which is
        // itself a UiContro.
        uicon = GameObject.Find("Canvas").GetComponent<UiContro>();
        balls_Game = this.transform.Find("Button/Balls").gameObject;
        button_game = getChildGame(transform, "Button");

        ShopThem();
        shopBallData();
        // Invoke calls by method name after 0.01 s, so renaming uifalse silently stops the
        // sorting-order change.
        Invoke("uifalse", 0.01f);

        // Marks the saved ball and theme as chosen; this must follow shopBallData and ShopThem
        // because it reads the data those methods assign to each item.
        getBallPlayerfabs(PlayerPrefs.GetInt(BallDataIdKey));

        getThemePlayerfabs(PlayerPrefs.GetInt(themeDataIdKey));

        level_Text = this.transform.Find("Balls/Prop_01/Model/levelText/Text").GetComponent<Text>();
        show_Text = this.transform.Find("Balls/Prop_01/Model/ShowText/Text").GetComponent<Text>();
        mission_Text = this.transform.Find("Balls/Prop_01/Model/missionText/Text").GetComponent<Text>();

        level_Text.text= win_num(0, 24) + "/" + 24;
        show_Text.text= win_num(24, 33) + "/" + 9;
        mission_Text.text= win_num(33, 39) + "/" + 6;

        // Must come after BallModel is found above, since the guide branches move BallModel.
        InitShop();
        BloomEffect.Instance.NormalSkinButtonState();
    }


    /// <summary>
    /// Counts unlocked balls in the half-open index range [minNum, maxNum) of ballList. Example:
    /// win_num(24, 33) checks indexes 24 to 32, nine balls, matching the "/9" label. ballList must
    /// have at least maxNum entries.
    /// </summary>
    public int win_num(int minNum,int maxNum)
    {
        
      
        int number = 0;
        for (int i = minNum; i < maxNum; i++)
        {
            BallData resourcesBall = GameControer._GameCofig.ballList[i];
            if (resourcesBall.IsUnLock)
            {
                number++;
            }
        }
        return number;
    }

    /// <summary>
    ///  页面同步球数据
    /// </summary>
    public void getBallPlayerfabs(int id)
    {
        // Searches levelModel, then showModel, then missionModel, and sets Is_choose only on the
        // first item whose BallId matches before returning. Other items are left as they are, and
        // nothing changes when no item matches.
        for (int i = 0; i < levelModel.transform.childCount; i++)
        {
            GameObject itme = levelModel.transform.GetChild(i).gameObject;
            BallData data = itme.GetComponent<BallItem>().data;
            if (id == data.BallId)
            {
                itme.GetComponent<BallItem>().Is_choose = true;
                return;
            }
        }

        for (int i = 0; i < showModel.transform.childCount; i++)
        {
            GameObject itme = showModel.transform.GetChild(i).gameObject;
            BallData data = itme.GetComponent<BallItem>().data;
            if (id == data.BallId)
            {
                itme.GetComponent<BallItem>().Is_choose = true;
                return;
            }
        }

        for (int i = 0; i < missionModel.transform.childCount; i++)
        {
            GameObject itme = missionModel.transform.GetChild(i).gameObject;
            BallData data = itme.GetComponent<BallItem>().data;
            if (id == data.BallId)
            {
                itme.GetComponent<BallItem>().Is_choose = true;
                return;
            }
        }
    }

    public void getThemePlayerfabs(int id)
    {
        // Same search over the theme items, setting IsCools on the first matching ThemesId.
        for (int i = 0; i < themesModel.childCount; i++)
        {
            GameObject itme = themesModel.GetChild(i).gameObject;
           ThemesData data = itme.GetComponent<ThemeItem>().data;
            if (id == data.ThemesId)
            {
                itme.GetComponent<ThemeItem>().IsCools = true;
                return;
            }
        }
    }

    private void uifalse()
    {
        // Raises the sorting order of the Canvas that holds uicon to 10.
        uicon.GetComponent<Canvas>().sortingOrder = 10;
    } 
  
    /// <summary>
    ///  主题数据同步
    /// </summary>
    public void ShopThem()
    {
        // The nested loop pairs theme i with container child i. Themes beyond the child count, or
        // children beyond the theme count, are skipped. Example: 5 themes and 4 children leave
        // theme index 4 unused.
        for (int i = 0; i < GameControer._GameCofig.themeList.Count; i++)
        {
            ThemesData resourcesTheme = GameControer._GameCofig.themeList[i];
            for (int j = 0; j < themesModel.childCount; j++)
            {
                GameObject itme = themesModel.GetChild(j).gameObject;
                if (i == j)
                {
                    itme.GetComponent<ThemeItem>().SetMessage(resourcesTheme);
                }
            }
        }
    }

    public void ShopThemeSprite()
    {
        // Uses the same index pairing as ShopThem, giving child i the sprite at index i of
        // ColorConfig's sprite array.
        for (int i = 0; i < ColorConfig.Instace.ranhingSptrte.Length; i++)
        {
          Sprite  themeSprite = ColorConfig.Instace.ranhingSptrte[i];
            for (int j = 0; j < themesModel.childCount; j++)
            {
                GameObject itme = themesModel.GetChild(j).gameObject;
                if (i == j)
                {
                    itme.GetComponent<ThemeItem>().setSprite(themeSprite);
                }
            }
        }
    }
    /// <summary>
    /// 球数据同步
    /// </summary>
    public void shopBallData()
    {
        // ballList is split by index: 0–23 feed levelModel, 24–32 feed showModel and 33–38 feed
        // missionModel. The offset is subtracted so that, for example, ballList[24] goes to
        // showModel child 0.
        for (int i = 24; i<33; i++)
        {
            BallData resourcesBall = GameControer._GameCofig.ballList[i];
            for (int j = 0; j < showModel.transform.childCount; j++)
            {
                GameObject itme = showModel.transform.GetChild(j).gameObject;
                if ((i - 24) == j)
                {
                    itme.GetComponent<BallItem>().setMessageData(resourcesBall);
                }
            }
        }

        for (int i = 0; i < 24; i++)
        {
            BallData resourcesBall = GameControer._GameCofig.ballList[i];
            for (int j = 0; j < levelModel.transform.childCount; j++)
            {
                GameObject itme = levelModel.transform.GetChild(j).gameObject;
                if (i  == j)
                {
                    itme.GetComponent<BallItem>().setMessageData(resourcesBall);
                }
            }
        }

        for (int i = 33; i < 39; i++)
        {
            BallData resourcesBall = GameControer._GameCofig.ballList[i];
            for (int j = 0; j < missionModel.transform.childCount; j++)
            {
                GameObject itme = missionModel.transform.GetChild(j).gameObject;
                if ((i - 33) == j)
                {
                    itme.GetComponent<BallItem>().setMessageData(resourcesBall);
                }
            }
        }

    }

    public void ReruenShopButtonOnclick()
    {
        // Closes the not-enough-jewels panel the same way the other panels close.
        tipNoPanelDoTweenAnimation.DOPlayBackwards();
        StartCoroutine(gameFlase(tipNoPanel, 0.2f, false));
    }
    public void ChongZhiButtonOnclick()
    {
        // payIdString is set before Pay so BuySuccess can tell which pack completed; OnBackPay is
        // reassigned each time so the callback reaches this panel.
        payIdString = "coin_1";
        TipMessage.Instance.purchaser.OnBackPay = BuySuccess;
        TipMessage.Instance.purchaser.Pay(payIdString);
        

    }
    public void GuangGaoButtonOnclick()
    {
         // The tip panel's video button and the top bar's Gold button both end in
         // LookGuangGaoReturn.
         LookGuangGaoReturn();
    }
    public void cleanButtonOnClick()
    {
        // Requests the "ads_1" pack, which BuySuccess handles by saving a flag, removing the
        // banner and sending the shop token.
        payIdString = "ads_1";
        TipMessage.Instance.purchaser.OnBackPay = BuySuccess;
        TipMessage.Instance.purchaser.Pay(payIdString);
    
    }
    public void lookGuanggaoButtonOnclick()
    {
        LookGuangGaoReturn();
    }
    public void tiaozhanButtonOnclick()
    {
        // Opens the ranking panel at once, unlike TaskButtonOnClick, which waits 0.2 s.
        AddGame();
        uicon.PanelPoP("RanhingPanel");
        balls_Game.GetComponent<Toggle>().isOn = true;
        button_game.transform.GetChild(2).GetComponent<Toggle>().isOn = false;
        button_game.transform.GetChild(1).GetComponent<Toggle>().isOn = false;
     
    }

    public void chongZhiOneONOnclick()
    {
        // Uses the same pack id as ChongZhiButtonOnclick, so both buttons credit the same amount.
        payIdString = "coin_1";
        TipMessage.Instance.purchaser.OnBackPay = BuySuccess;
        TipMessage.Instance.purchaser.Pay(payIdString);


    }

    public void chongzhiTwoOnclick()
    {
        // Requests the larger pack, which BuySuccess credits with 12000.
        payIdString = "coin_2";
        TipMessage.Instance.purchaser.OnBackPay = BuySuccess;
        TipMessage.Instance.purchaser.Pay(payIdString);
    }

    public void ChongZhiAddJewel(string aaa)
    {
    }

    public void LookGuangGaoReturn()
    {
        // Stores VidoType.ShopTwo in the static TestAndroidCall.vidoType before requesting the
        // reward video.
        TestAndroidCall.vidoType = VidoType.ShopTwo;
        TipMessage.Instance.testAndroidCall.PlayerReward();
        // When no reward is ready, uicon.Advertisement_DoPlayer(true) is called instead.
        if (!Polymer.PolyBaseApi.isRewardReady())
        {
            uicon.Advertisement_DoPlayer(true);
        }
    }

    public void GuangGaoADDJewel()
    {
        // Restores normal time flow if the video left Time.timeScale changed, then sets a pending
        // amount of 200 and animates the counter in steps of 10.
        if (Time.timeScale != 1)
        {
            Time.timeScale = 1;
        }
            GameControer.everyJewelnum = 200;
            GameControer.eff_gamePanrt.GetComponent<EffMessage>().efflistPlayer("Eff_JiaJinBi", Vector3.zero);
           
             jewelUpdate();
             StartCoroutine(uicon.jewelAdd(10,0.1f, jewelText));
        
        Debug.Log("*****Award Video Success*****");
       
    }

    public void IsAddGuangGaoJewel()
    {
        // Only the time-scale restore from GuangGaoADDJewel, with no jewels added.
        if (Time.timeScale != 1)
        {
            Time.timeScale = 1;
        }
    }

    public void BuySuccess(int code, string msg)
    {
        // A code of 1 is treated as failure and returns without crediting; any other code credits
        // the pack named by payIdString.
        if (code == 1)
        {
            Debug.Log("购买失败");
            return;
        }
        // The labels come in pairs that run identical code: "ads_1"/"ADS", "coin_1"/"coins1" and
        // "coin_2"/"coins2". An id with no label credits nothing.
        switch (payIdString)
        {
            case ("ads_1"):
                PlayerPrefs.SetInt("CleanChaYe", 1);
                TipMessage.Instance.testAndroidCall.removeBanner();
                TipMessage.Instance.testAndroidCall.send(TestAndroidCall.shopADSToken);
                break;
            case ("ADS"):
                PlayerPrefs.SetInt("CleanChaYe", 1);
                TipMessage.Instance.testAndroidCall.removeBanner();
                TipMessage.Instance.testAndroidCall.send(TestAndroidCall.shopADSToken);
                break;
            case ("coin_1"):
                // coin_1 sets the pending amount to 3000 and animates the counter in steps of 100;
                // coin_2 uses 12000 and steps of 1000.
                GameControer.everyJewelnum = 3000;
                GameControer.eff_gamePanrt.GetComponent<EffMessage>().efflistPlayer("Eff_JiaJinBi", Vector3.zero);

                jewelUpdate();
                StartCoroutine(uicon.jewelAdd(100, 0.1f, jewelText));
                TipMessage.Instance.testAndroidCall.send(TestAndroidCall.shopCois1Token);
                break;
            case ("coins1"):
                GameControer.everyJewelnum = 3000;
                GameControer.eff_gamePanrt.GetComponent<EffMessage>().efflistPlayer("Eff_JiaJinBi", Vector3.zero);

                jewelUpdate();
                StartCoroutine(uicon.jewelAdd(100, 0.1f, jewelText));
                TipMessage.Instance.testAndroidCall.send(TestAndroidCall.shopCois1Token);
                break;
            case ("coin_2"):

                GameControer.everyJewelnum = 12000;
                GameControer.eff_gamePanrt.GetComponent<EffMessage>().efflistPlayer("Eff_JiaJinBi", Vector3.zero);

                jewelUpdate();
                StartCoroutine(uicon.jewelAdd(1000, 0.1f, jewelText));
                TipMessage.Instance.testAndroidCall.send(TestAndroidCall.shopCois2Token);
                break;
            case ("coins2"):
                GameControer.everyJewelnum = 12000;
                GameControer.eff_gamePanrt.GetComponent<EffMessage>().efflistPlayer("Eff_JiaJinBi", Vector3.zero);

                jewelUpdate();
                StartCoroutine(uicon.jewelAdd(1000, 0.1f, jewelText));
                TipMessage.Instance.testAndroidCall.send(TestAndroidCall.shopCois2Token);
                break;
        }
    }

        public void BuyFailed(string pItemID, bool pSucceded, string pCurrencyName, string pRecipt, string pSignature, bool pRestoreFlag)
        {
        // Logs the failure; in the switch on pItemID below, only one case adds a further log and
        // the rest do nothing.
        Debug.Log("购买失败");
            switch (pItemID)
            {
                case ("com.dunk.hit.shot.superdunk.free.noads"):
              
                    break;
                case ("com.dunkhit.shot.superdunk.noads"):
             
                    break;
                case ("com.dunk.hit.shot.superdunk.free.noads.3kcoins"):
               
                    break;
                case ("com.dunkhit.shot.superdunk.coins3k"):
                Debug.Log("goumaishibai");
                
                    break;
                case ("com.dunk.hit.shot.superdunk.free.noads.1w"):
               
                    break;
                case ("com.dunkhit.shot.superdunk.coins1w"):
                
                    break;
              
            }
        }
    }
