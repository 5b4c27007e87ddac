/*
 * Drives a level-selection screen. Each time it is enabled it plays the panel tween, refreshes
 * every mission item's slider and level data, and shows the saved jewel count. After a win it also
 * plays a coin effect and counts the jewels up. A confirm dialog (TipPanel) is hidden at setup and
 * closed by its start button, which opens GamePanel, or by its give-up button, which clears the
 * selected level type. A one-time guide over the first mission appears once the saved game count
 * reaches 5, and tapping it is recorded in PlayerPrefs.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using LitJson;
public class RanhingPanel : UiContro
{
    private UiContro uico;
    private Button ReturnButton;
    private GameObject Model_game;
    private GameObject tipPanel; //提示对话框集合 A
    private Button playerButton; //开始按钮 AB
    private Button GiveButton; //放弃按钮  AB
    private DOTweenAnimation tipPanelAnimation;
    private Text jewelText;
    private DailyRandom _DailyRandom;
    private int mission_Int = 0; //发挥主界面的int值 用于体力检测
    private GameObject New_game;
    private GameObject Novite_game;
    private Button NoviteButton; 
    private DOTweenAnimation Guide_Do;
    private DOTweenAnimation shou_Do;//动画播放
    private DOTweenAnimation RanhingPanel_gameDO;
    private Text missionText;//挑战说明
    // Use this for initialization
    private void Start()
    {
        // Novite_game is already set here because OnEnable, which calls InitTiaoZhan, runs before
        // Start.
        NoviteButton = getChildGame(Novite_game.transform, "levelItem").GetComponent<Button>();
        // The button's width is scaled to 80% only when the screen is exactly 1125 by 2436 pixels.
        if (Screen.width == 1125 && Screen.height == 2436)
        {//iphone X 修改按钮大小
            NoviteButton.transform.localScale = new Vector3(0.8f, 1, 1);
            Debug.Log("更改了");
        }
        NoviteButton.onClick.AddListener(noviteButtonOnclick);
        ReturnButton.onClick.AddListener(ReturnButtonOnclick);
        playerButton.onClick.AddListener(playerButtonOnclick);
        GiveButton.onClick.AddListener(giveButtonOnclick);
    }
    private void Update()
    {
        
    }
    public void InitTiaoZhan()
    {
        
        Novite_game = getChildGame(transform, "Guide_4");
        NoviteButton = getChildGame( Novite_game.transform,"levelItem").GetComponent<Button>();
        Guide_Do = Novite_game.GetComponent<DOTweenAnimation>();
        // The hand tween comes from the second child of Guide_4.
        shou_Do = Novite_game.transform.GetChild(1).GetComponent<DOTweenAnimation>(); 
        // Once the key is saved, the guide is neither shown nor hidden here, so it keeps whatever
        // active state it already has.
        if (!PlayerPrefs.HasKey(TiaoZhanYinDaoKey))
        {
            if (PlayerPrefs.GetInt(gameNumKey) >=5)
            {
                Debug.Log("执行了+管卡") ;
                Novite_game.SetActive(true);
                Guide_Do.DORestart(true);
                 shou_Do.DORestart(true);
                
                shou_Do.DOPlayForward();

                Guide_Do.DOPlayForward();
            }
            else
            {
                Novite_game.SetActive(false);
            }
        }
    }
    public void noviteButtonOnclick()
    {
        Novite_game.SetActive(false);
        // Tapping the guide acts as a tap on the first mission item under Model.
        Model_game.transform.GetChild(0).GetComponent<MissionItem>().missionButtonOnclick();
        // Saving the key stops InitTiaoZhan from showing the guide on later enables.
        PlayerPrefs.SetInt(TiaoZhanYinDaoKey,1);
    }
    public void FanHuiMission_int(int num)
    {
        // Stored for playerButtonOnclick, which calls eneryButton_Enable only when this value is
        // 1.
        mission_Int = num;
    }
    private void OnEnable()
    {
        BloomEffect.Instance.NormalSkinButtonState();
        GameControer.game_levelBallType = levelBallType.none;
        RanhingPanel_gameDO = GetComponent<DOTweenAnimation>();
        RanhingPanel_gameDO.DORestart(true);
        RanhingPanel_gameDO.DOPlayForward();
        Model_game = transform.Find("level/Prop_01/Model").gameObject;
        _DailyRandom = getChildGame(transform, "Daily").GetComponent<DailyRandom>();
        for (int i = 0; i < Model_game.transform.childCount; i++)
        {
            GameObject missionGame = Model_game.transform.GetChild(i).gameObject;
            missionGame.GetComponent<MissionItem>().sliderUpdate();
        }
     tipPanelAnimation = getChildGame(this.transform, "TipPanel").GetComponent<DOTweenAnimation>();
        jewelText = transform.Find("gemImage/jewelText").GetComponent<Text>();
        jewelText.text = PlayerPrefs.GetInt(jewelNumKey).ToString();
        // Must come before the next line, because InitRanhing is what assigns uico.
        InitRanhing();
        StartCoroutine(uico.pauseCavas(10));
        // The reward is shown each time the panel is enabled while win_Int stays 1;
        // ReturnButtonOnclick resets it to 0.
        if (UiContro.win_Int ==1)
        {
            GameControer.eff_gamePanrt.GetComponent<EffMessage>().efflistPlayer("Eff_JiaJinBi", Vector3.zero);
            jewelUpdate();
            StartCoroutine(uico.jewelAdd(10,0.1f,jewelText));
        }
        InitTiaoZhan();
    }
    public void tipPanelPlayer()
    {
        tipPanelAnimation.DORestart(true);
        tipPanelAnimation.DOPlayForward();
    }
    private void OnDisable()
    {
    }
    // 初始化界面 获取子物体 
    public void InitRanhing()
    {
        uico =GameObject.Find("Canvas").GetComponent<UiContro>();
        ReturnButton = transform.Find("ReturnButton").GetComponent<Button>();
        Model_game = transform.Find("level/Prop_01/Model").gameObject;
        tipPanel = getChildGame(this.transform,"TipPanel"); //A 对话框集合
        playerButton = transform.Find("TipPanel/PlayerButton").GetComponent<Button>();  //AB 开始按钮
        GiveButton = transform.Find("TipPanel/GiveButton").GetComponent<Button>();  //AB 放弃按钮
        missionText = transform.Find("TipPanel/missionText").GetComponent<Text>();//挑战说明文本 A
        // Hidden on every enable, so a dialog that was left open is closed when the panel comes
        // back.
        tipPanel.SetActive(false);
        //一开始刷新界面
        raningForLevel();
    }
    //修改挑战说明文本
    public void MissionTextTip(string tipText)
    {
        missionText.text = tipText;
    }

    public void raningForLevel()
    {
        // Pairs level i with child i of Model. With 3 levels and 5 children, children 0–2 get
        // setMessage and children 3–4 keep their old data. Levels beyond the child count are
        // skipped.
        for (int i = 0; i < StringMessage.instans.useLevelDate.useLevelNumList.Count; i++)
        {
            LevelData level = StringMessage.instans.useLevelDate.useLevelNumList[i];
            for (int j = 0; j < Model_game.transform.childCount; j++)
            {
                GameObject missionGame = Model_game.transform.GetChild(j).gameObject;
                if (i==j)
                {
                    missionGame.GetComponent<MissionItem>().setMessage(level);
                }
            }
        }
    }

    //返回按钮执行
    public void ReturnButtonOnclick()
    {
        GameControer.game_levelType = LevelType.none;
        GameControer.game_levelBallType = levelBallType.none;
        uico.PanelPoP("StarPanel");
        GameControer.Is_PlayerStar = true;
        GameControer.jianCi_Game.transform.GetChild(0).gameObject.SetActive(false);
        GameControer.jianCi_Game.transform.GetChild(0).gameObject.SetActive(false);
        // Clearing it stops OnEnable from replaying the coin effect and jewel count-up the next
        // time the panel opens.
        UiContro.win_Int = 0;

    }

    //开始游戏按钮执行
    public void playerButtonOnclick()
    {
        tipPanelAnimation.DOPlayBackwards();
        // The dialog is deactivated after 0.2 s, which lets the backward tween play first, and
        // GamePanel opens 0.1 s after that.
        StartCoroutine(gameFlase(tipPanel,0.2f,false));
        StartCoroutine(uico.panelPopIEtor(0.3f, "GamePanel"));
        Debug.Log(mission_Int+"==============");
        if (mission_Int ==1)
        {
            _DailyRandom.eneryButton_Enable();
        }
    }
    //取消游戏按钮执行
    public void giveButtonOnclick()
    {
        tipPanelAnimation.DOPlayBackwards();
        StartCoroutine(gameFlase(tipPanel, 0.2f, false));
        // Giving up clears both selections, so no level stays chosen.
        GameControer.game_levelType = LevelType.none;
        GameControer.game_levelBallType = levelBallType.none;
    }
}
