/*
 * Keeps a basketball game's saved progress and round state in PlayerPrefs and shared statics.
 * Awake loads the config, restores the chosen ball and theme ids and finds scene objects by name.
 * Start then moves the chosen ball into play and counts a new login day when the calendar date
 * changes. FixedUpdate counts down the round timer and clears Is_pause once it runs out. getInit
 * reads the shot counters, BallTypeScore bumps one of them, and getBallTypeBefore reads the
 * counter an unlock type uses so ResourcesBallTrue can compare it with a ball's target. The
 * serializable classes and enums describe config entries.
 */
using DG.Tweening;
using LitJson;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Start relies on Awake having run first: AddGame uses the config and the scene objects that Awake
/// resolved.
/// </summary>
public class GameControer : MonoBehaviour
{
    /// <summary>
    /// Because it is static, this value is shared by every instance and derived class.
    /// BallTypeScore reads it to pick which counter to bump.
    /// </summary>
    protected static BallType ballType;
    protected static LevelType game_levelType;
    protected static levelBallType game_levelBallType;
    /// <summary>
    /// Awake also writes 2 to daily_numKey on every launch, whatever value was stored before.
    /// </summary>
    public    static int daily_num = 2;
    protected int commonlyNum;//普通球的数量
    protected int hollowBallNum;//空心球的数量
    protected int bankShotNum;//擦板球
    protected int flopShotNum;//高抛球
    protected int buzzerNum;//压哨球
    protected static int doubleHitNum;//特殊球次数
    protected        int gameNum;//连续登录的天数
    protected static int scoreNum;//游戏的最高分数
    protected static int maxScortNum;//
    protected static int jewelNum; //宝石的数量
    protected static int jewelRandomNum;//随机宝石
    protected static int jewelRandomPosNum;//随机宝石的位置
    /// <summary>
    /// Starts at 1 and is overwritten in Awake from BallDataIdKey. AddGame and RemoveGame both look
    /// up the ball's name from it.
    /// </summary>
    protected static int ballId = 1;//球id
    protected static int everyJewelnum;//每次获得宝石的数量
    public static bool Is_PlayerStar =true;//游戏开始
    protected static int lianxuDay;//连续游戏的天数
    protected static int mission_num;//任务系统数量

    protected static int TeShu_num;//特殊球 游戏任务系统
    protected static int mission_caBan;//擦板球 游戏任务系统
    protected static int mission_kongXin;//空心球 游戏任务系统

    /// <summary>
    /// Remaining round time in seconds. FixedUpdate lowers it while IsStar is true, and at or below
    /// 0 Is_pause turns false.
    /// </summary>
    protected static float gameTimes = 60;//游戏时间
    /// <summary>
    /// FixedUpdate sets this only in LevelType.none, choosing it from jin_qiuNum; see the
    /// thresholds there.
    /// </summary>
    protected static float gameTimesMax = 60;//游戏时间;

    protected int DayNum;
    protected int Double_dayNum;
    protected int Double_kongXinNum;
    protected int Double_gaoPaoNum;
    protected int Double_yaShaoNum;
    protected int Double_caBanNum;
    protected int Double_InputNum;
    public static int spinInt;
    protected static int Ranhing_num;

    public static int Max_GuangGaoNum;
    public static bool Is_GuangGao = true;

    public static bool Is_random = true;//普通球随机 则设置为true。否则则是定点


    public static bool Is_quit = true;//是否是退出 true 退出游戏，false 单例游戏。
    public static bool IsTanQiu = true;//开启炸弹球
    public static bool Is_Udate = false;//是否打开ui刷新。
    public static bool Is_playrStartwo = false;//开始
    public static bool Is_jieShu = true;//结束
    public static bool Is_pauseGame = false;//游戏暂停状态
    public static bool is_signPanel = true;
    public static bool Is_showJewe; // 游戏暂停状态的特殊处理
    public static bool Is_return = false;
    public static bool Is_AudioPlay = false;
    public static bool Is_jianCi = false;//开启简易版本
    public static bool Is_overPhysic;
    public static bool Is_shake = false;
    public static bool Is_tongJiTime = false;//补充统计游戏数据时间
    public static bool Is_BigendButton = true;
    public static bool Is_ResumeButton = true;
    public static bool Is_PauesButton = true;
    public static bool Is_pause = true;

    protected static int themeId = 0; //主题id
    public static GameObject BlallPanrt;//小球的Prefab的父类
    public static GameObject ballDataPanrt;//小球的Prefab数据父类。

    public static GameObject yingziGame;
    public static GameObject eff_gamePanrt;
    public static GameObject Audio_game;
    public static GameObject jianCi_Game;//简次版本父类，

    public static GameObject right_gameLan;//右边的篮子
    public static GameObject left_gameLan;//左边的篮子
    public static GameObject jewelGame_obj;//宝石物理反弹


    public static Cloth right_cloth;//右边篮子的衣服
    public static Cloth left_cloth;//左边篮子的衣服
    public static GameObject sdk_game;//风力物理控制父类


    /// <summary>
    /// Is 0 until Awake's first-launch setup has run, then 1, and mirrors the value saved under the
    /// chushihua key.
    /// </summary>
    public static int Is_chushihua;

    protected static string missiomTipString;
    protected static int missionShowInt;
    protected static string levelName;

    /// <summary>
    /// These strings are the PlayerPrefs key names, so renaming one leaves progress saved under the
    /// old name unread.
    /// </summary>
    protected string Max_GuangGaoNumKey = "Max_GuangGaoNumKey";
    protected string daily_numKey = "daily_numKey";//精灵球解锁类型
    protected string ranhingKey = "ranhingKey";
    protected string commonlyNumKey = "commonlyKey";//普通球
    protected string hollowBallNumKey = "hollowKey";//空心球
    protected string bankShotNumKey = "bankKey";//擦板球
    protected string flopShotNumKey = "flopShortKey";//高抛球
    protected string buzzerNumKey = "buzzerKey";//压哨球
    protected string doubleNumKey = "doubleKey";//特殊球
    protected string gameNumKey = "gameKey";//游戏连续的登录
    protected string maxScortKey = "maxScortKey";//解锁得分
    protected string jewelNumKey = "jewelKey";//宝石key
    protected string DayNumKey = "DayNumKey";//任务系统登录key
    protected string sysytemTimeKey = "systemTimeKey";//任务天数的当前系统时间。
    protected string BallDataIdKey = "ballDataIdKey";//当前球Idkey
    protected string themeDataIdKey = "themeDataiDkey";//当前主题key

    protected string Double_dayNumKey = "Double_dayNumKey";//任务系统 对应的登录天数key

    protected string Double_kongxinKey = "Double_kongxinKey";//任务系统 对应的空心球
    protected string Double_gaopaoKey = "Double_GaopaoKey";//任务系统 对应的高抛球
    protected string Double_yashaoKey = "Double_yashaoKey";//任务系统 对应的压哨球
    protected string Double_cabanKey = "Double_cabanKey";//任务系统 对应的擦板球
    protected string Double_InputKey = "Double_inputKey";//任务系统 对应的输入手机号

    protected string ballIntKEY = "BALLINTKEYkkk";//球解锁id预留

    protected string TiaoZhanYinDaoKey = "TiaoZhanYinDaoKey";//跳战

    protected string TiaoZhanKanGuanGaoKey = "TiaoZhanKanGuangGaoKey";//观看广告
    protected string GouMaiBallKey = "GaoMaiBallKey";//购买球

    

    protected string lianxuDengLuDayKey = "lianxuDengLuDayKey";//连续登录的key

    protected string count_numKey = "count_numKey";
    public static GameCofig _GameCofig;//游戏全局数据管理配置

    /// <summary>
    /// Drives the classic-mode time limit in FixedUpdate: above 10, 20 and 30 the limit drops to
    /// 50, 40 and 30 seconds.
    /// </summary>
    public static int jin_qiuNum = 0;
    /// <summary>
    /// FixedUpdate subtracts time only while this is true and clears it once gameTimes goes below
    /// 0, so each new round must set it again.
    /// </summary>
    protected static bool IsStar = false;//游戏倒计时。
    protected static bool IsStar_Tou = false;//投球

    protected string chushihua = "chushihua";

    //游戏时间

    protected int data_time = 0;//存储时间点

    protected int double_Data_time;


    protected int double_Data_timeTwo;//精确时间

    protected string double_dayKeyTime = "double_dayKeyTime";//获取时间
    protected string double_dayKeyTimeTwo = "double_dayKeyTimeTwo";//获取精确时间
    DataTimeData timeDatesss;
    protected System.DateTime last_DataTime_Col;//存储时间
    protected System.DateTime day_dateTime;//当前时间
    public static float GAME_TIME = 0;
    float TINE_NUM = 0;

    #region 游戏数据

    protected float scerresWith = 1125;//最大宽
    protected float scerresHight = 2346;//最大高
    #endregion


    /// <summary>
    /// Runs before Start, which depends on the config and the objects resolved here.
    /// </summary>
    void Awake()
    {
        if (PlayerPrefs.HasKey(lianxuDengLuDayKey)) {
        }
        else {
            // Created at 0 only when absent, so an existing streak survives restarts.
            // getBallTypeBefore reads it for Doublke_day.
            PlayerPrefs.SetInt(lianxuDengLuDayKey , 0);
        }
        PlayerPrefs.SetInt(daily_numKey , 2);
        // Loads the Resources asset named GameConfig. Every ball, theme and level lookup below
        // goes through _GameCofig, so if the asset is missing the field stays null and those
        // lookups throw.
        _GameCofig = Resources.Load<GameCofig>("GameConfig");

        Application.targetFrameRate = 60;

        // Ensures the flag exists, so the GetInt below reads a value written here rather than an
        // absent key.
        if (!PlayerPrefs.HasKey(chushihua)) {
            PlayerPrefs.SetInt(chushihua , 0);
        }

        Is_chushihua = PlayerPrefs.GetInt(chushihua);//判断游戏是否第一次进。

        //如果是第一次开始玩游戏的话，要将当前的主题id。和球id全部设置为1.
        if (Is_chushihua == 0) {
            PlayerPrefs.SetInt(BallDataIdKey , 1);
            PlayerPrefs.SetInt(themeDataIdKey , 1);
            ballId = PlayerPrefs.GetInt(BallDataIdKey);
            themeId = PlayerPrefs.GetInt(themeDataIdKey);

            // Setting the flag to 1 makes this branch run once, until the keys are cleared;
            // ballCleak's DeleteAll clears them.
            Is_chushihua = 1;
            PlayerPrefs.SetInt(chushihua , Is_chushihua);
        }
        else {
            ballId = PlayerPrefs.GetInt(BallDataIdKey);
            themeId = PlayerPrefs.GetInt(themeDataIdKey);
        }

        // GameObject.Find matches only active objects by name. If BlallPanrt is not found, the
        // next line throws.
        BlallPanrt = GameObject.Find("BlallPanrt");
        ballDataPanrt = GameObject.Find("PrefabsBall");//数据
        // yingzi is searched for only among BlallPanrt's direct children.
        yingziGame = getChildGame(BlallPanrt.transform , "yingzi");
        eff_gamePanrt = GameObject.Find("Eff_parnt");
        Audio_game = GameObject.Find("AudioMessae");
        jianCi_Game = GameObject.Find("jianCi");




        right_gameLan = GameObject.Find("BasketRight");
        left_gameLan = GameObject.Find("BasketLeft");

        // Each basket's net cloth sits at BaskeNet/Plane under it. AddGame later gives both cloths
        // the ball's collider.
        right_cloth = right_gameLan.transform.Find("BaskeNet/Plane").GetComponent<Cloth>();
        left_cloth = left_gameLan.transform.Find("BaskeNet/Plane").GetComponent<Cloth>();
        sdk_game = GameObject.Find("WindForceSdk");
        // Being static, this reference outlives the instance, so the search runs only while the
        // field is null; Unity's == also treats a destroyed object as null.
        if (jewelGame_obj == null)
        {
            jewelGame_obj = GameObject.Find("jewel");
        }

    }

    /// <summary>
    /// Zeroes the progress counters and relocks every ball in the config. DeleteAll then removes
    /// every PlayerPrefs key, including the first-launch flag, so the next Awake runs first-launch
    /// setup again.
    /// </summary>
    public void ballCleak()
    {
        PlayerPrefs.SetInt(DayNumKey , 0);

        PlayerPrefs.SetInt(gameNumKey , 0);

        PlayerPrefs.SetInt(doubleNumKey , 0);

        PlayerPrefs.SetInt(maxScortKey , 0);

        PlayerPrefs.SetInt(Double_dayNumKey , 0);

        PlayerPrefs.SetInt(hollowBallNumKey , 0);

        PlayerPrefs.SetInt(bankShotNumKey , 0);

        PlayerPrefs.SetInt(flopShotNumKey , 0);

        PlayerPrefs.SetInt(buzzerNumKey , 0);

        PlayerPrefs.SetInt(jewelNumKey , 0);

        PlayerPrefs.SetInt(Double_kongxinKey , 0);
        PlayerPrefs.SetInt(Double_cabanKey , 0);
        PlayerPrefs.SetInt(Double_gaopaoKey , 0);
        PlayerPrefs.SetInt(Double_yashaoKey , 0);
        PlayerPrefs.SetInt(Double_InputKey , 0);

        PlayerPrefs.SetInt(ranhingKey , 0);

        PlayerPrefs.SetInt(lianxuDengLuDayKey , 0);

        for (int i = 0; i < _GameCofig.ballList.Count; i++)
        {
            _GameCofig.ballList[i].IsUnLock = false;
        }

        PlayerPrefs.DeleteAll();
    }
    /// <summary>
    /// Reads the chosen id from PlayerPrefs rather than trusting the static field, so an id saved
    /// elsewhere takes effect on the next call.
    /// </summary>
    public void AddGame()
    {
        ballId = PlayerPrefs.GetInt(BallDataIdKey);
        // If no config ball has this id, or no child of ballDataPanrt carries its name, ball is
        // null and the next line throws.
        GameObject ball = getChildGame(ballDataPanrt.transform , getBallDataName(ballId));
        ball.SetActive(true);
        // Setting parent keeps the ball's world position, which is why localPosition is reset
        // right after to place it at the parent's origin.
        ball.transform.parent = BlallPanrt.transform;
        ball.transform.localPosition = Vector3.zero;
        yingziGame.SetActive(true);
        BGControlColorController.Instace.BgControerBallData(ballId);
        BloomEffect.Instance.setMessage(ballId);
        // Both nets share one 39-entry array. Only index 0 holds the ball's sphere collider; the
        // other entries keep their default value.
        ClothSphereColliderPair[] colliderPairs = new ClothSphereColliderPair[39];
        colliderPairs[0] = new ClothSphereColliderPair(ball.GetComponent<SphereCollider>());
        right_cloth.sphereColliders = colliderPairs;
        left_cloth.sphereColliders = colliderPairs;
    }

    /// <summary>
    /// Reverses AddGame using the static ballId. It must run while that id still names the ball
    /// under BlallPanrt; otherwise the lookup returns null and the reparent line throws.
    /// </summary>
    public void RemoveGame()
    {
        // 使用ball的同时将object的数据还原
        GameObject objectball = getChildGame(BlallPanrt.transform , getBallDataName(ballId));
        objectball.transform.parent = ballDataPanrt.transform;
        objectball.transform.localPosition = Vector3.zero;
        objectball.SetActive(false);
        yingziGame.SetActive(false);
    }
    /// <summary>
    /// The counter bumped is chosen by the static ballType, which must be set before the call.
    /// BallType.none and any other value change nothing.
    /// </summary>
    public void BallTypeScore()//小球的类型判断。
    {
        getInit();
        switch (ballType)
        {
            // Each time the round ends, all five counters are read back from PlayerPrefs by
            // getInit first. The in-memory value is bumped and written straight back, so the
            // stored total grows by one per call.
            case BallType.none:
                break;
            case BallType.commonly:
                commonlyNum++;
                PlayerPrefs.SetInt(commonlyNumKey , commonlyNum);
                break;
            case BallType.HollowBall:
                hollowBallNum++;
                PlayerPrefs.SetInt(hollowBallNumKey , hollowBallNum);
                break;
            case BallType.BankShot:
                bankShotNum++;
                PlayerPrefs.SetInt(bankShotNumKey , bankShotNum);
                break;
            case BallType.flopShot:
                flopShotNum++;
                PlayerPrefs.SetInt(flopShotNumKey , flopShotNum);
                break;
            case BallType.Buzzer:
                buzzerNum++;
                PlayerPrefs.SetInt(buzzerNumKey , buzzerNum);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Reloads the saved counters into fields, and a key never written reads as 0. jewelNum and
    /// Ranhing_num are static, so this also overwrites the values other instances see.
    /// </summary>
    public void getInit()
    {
        DayNum = PlayerPrefs.GetInt(DayNumKey);
        Double_dayNum = PlayerPrefs.GetInt(Double_dayNumKey);
        commonlyNum = PlayerPrefs.GetInt(commonlyNumKey);
        hollowBallNum = PlayerPrefs.GetInt(hollowBallNumKey);
        bankShotNum = PlayerPrefs.GetInt(bankShotNumKey);
        flopShotNum = PlayerPrefs.GetInt(flopShotNumKey);
        buzzerNum = PlayerPrefs.GetInt(buzzerNumKey);
        jewelNum = PlayerPrefs.GetInt(jewelNumKey);
        Double_kongXinNum = PlayerPrefs.GetInt(Double_kongxinKey);
        Double_caBanNum = PlayerPrefs.GetInt(Double_cabanKey);
        Double_gaoPaoNum = PlayerPrefs.GetInt(Double_gaopaoKey);
        Double_yaShaoNum = PlayerPrefs.GetInt(Double_yashaoKey);
        Double_InputNum = PlayerPrefs.GetInt(Double_InputKey);
        Ranhing_num = PlayerPrefs.GetInt(ranhingKey);
    }


    /// <summary>
    /// Removes five keys outright, so later GetInt calls on them return 0. ranhingKey also feeds
    /// missionBall unlock progress.
    /// </summary>
    public void deleKey()
    {
        PlayerPrefs.DeleteKey(ballIntKEY);
        PlayerPrefs.DeleteKey(TiaoZhanYinDaoKey);
        PlayerPrefs.DeleteKey(TiaoZhanKanGuanGaoKey);
        PlayerPrefs.DeleteKey(GouMaiBallKey);
        PlayerPrefs.DeleteKey(ranhingKey);
    }
    /// <summary>
    /// Searches only direct children, not deeper descendants, and returns the first child whose
    /// name matches exactly, or null when none does.
    /// </summary>
    public GameObject getChildGame(Transform transform , string name)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject child = transform.GetChild(i).gameObject;
            if (child.name == name)
            {
                return child;
            }
        }
        return null;
    }

    /// <summary>
    /// Maps a ball name to its id through the config list. The first match wins, and 0 is returned
    /// when no name matches.
    /// </summary>
    public int getName(string name)
    {
        for (int i = 0; i < _GameCofig.ballList.Count; i++)
        {
            BallData ball = _GameCofig.ballList[i];
            if (name == ball.BallName)
            {
                return ball.BallId;
            }
        }
        return 0;
    }
    /// <summary>
    /// Inverse of getName: returns the first matching name, or null. When null is passed on to
    /// getChildGame, it matches no child.
    /// </summary>
    public string getBallDataName(int id)
    {
        for (int i = 0; i < _GameCofig.ballList.Count; i++)
        {
            BallData ball = _GameCofig.ballList[i];
            if (id == ball.BallId)
            {
                return ball.BallName;
            }
        }
        return null;
    }


    /// <summary>
    /// Runs after every Awake, so the scene objects and config are already resolved when AddGame
    /// uses them.
    /// </summary>
    void Start()
    {


        AddGame();
        getInit();
        //精灵球时间戳加判断    
        #region 时间戳
        if (!PlayerPrefs.HasKey(DayNumKey))
        {
            PlayerPrefs.SetInt(DayNumKey , 0);
        }
        else
        {
            DayNum = PlayerPrefs.GetInt(DayNumKey);
        }

        if (!PlayerPrefs.HasKey(sysytemTimeKey))
        {
            // The day number counts whole days since 0001-01-01, so comparing two of them detects
            // a change of calendar date. Seeding it on first run means the first launch does not
            // count as a new day.
            PlayerPrefs.SetInt(sysytemTimeKey , (System.DateTime.Today - System.DateTime.MinValue).Days);
        }

        data_time = (System.DateTime.Today - System.DateTime.MinValue).Days;

        // The stored value is the date as a day number. A new login day is counted whenever it
        // differs from today; any change counts only once, however many days passed.
        if (PlayerPrefs.GetInt(sysytemTimeKey) != data_time)
        {
            // Example: with stored day 738000, today 738003 and DayNum 4, DayNum becomes 5 and the
            // stored day becomes 738003. The counter under Max_GuangGaoNumKey is also reset to 0.
            DayNum++;
            PlayerPrefs.SetInt(DayNumKey , DayNum);
            PlayerPrefs.SetInt(sysytemTimeKey , data_time);

            //当天天数刷新。
            PlayerPrefs.SetInt(Max_GuangGaoNumKey , 0);

        }

        #endregion


    }

    /// <summary>
    /// Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so gameTimes drops by one
    /// step per physics tick.
    /// </summary>
    void FixedUpdate()
    {

        switch (game_levelType)
        {
            case LevelType.none:
                // As jin_qiuNum grows the limit shrinks: 5 gives 60, 15 gives 50, 25 gives 40 and
                // 31 gives 30 seconds. A value of exactly 10, 20 or 30 gets the longer limit of
                // its pair.
                if (jin_qiuNum > 30) {
                    gameTimesMax = 30;
                }
                else if (jin_qiuNum > 20 && jin_qiuNum <= 30) {
                    gameTimesMax = 40;
                }
                else if (jin_qiuNum > 10 && jin_qiuNum <= 20) {
                    gameTimesMax = 50;
                }
                else {
                    gameTimesMax = 60;
                }

                // Recomputed every tick, even before the round starts, so Is_pause simply reflects
                // whether any time is left.
                if (gameTimes <= 0)
                {
                    Is_pause = false;
                }
                else
                {
                    Is_pause = true;
                }
                if (IsStar)
                {
                    gameTimes -= Time.deltaTime;
                    // The countdown stops only when time goes strictly below 0; at exactly 0, one
                    // more tick runs before IsStar clears.
                    if (gameTimes < 0)
                    {
                        Is_pause = false;
                        IsStar = false;
                    }
                }
                break;
            // TimeLimit and Insane count down the same way but leave gameTimesMax unchanged.
            case LevelType.TimeLimit:
                if (gameTimes <= 0)
                {
                    Is_pause = false;
                }
                else
                {
                    Is_pause = true;
                }
                if (IsStar)
                {
                    gameTimes -= Time.deltaTime;
                    if (gameTimes < 0)
                    {
                        Is_pause = false;
                        IsStar = false;
                    }
                }
                break;
            // death and SpecialBall leave both the timer and Is_pause untouched.
            case LevelType.death:
                break;
            case LevelType.Insane:
                if (gameTimes <= 0)
                {
                    Is_pause = false;
                }
                else
                {
                    Is_pause = true;
                }
                if (IsStar)
                {
                    gameTimes -= Time.deltaTime;
                    if (gameTimes < 0)
                    {
                        Is_pause = false;
                        IsStar = false;
                    }
                }
                break;
            case LevelType.SpecialBall:
                break;
            default:
                break;
        }

    }
    /// <summary>
    /// 解锁球添加条件。
    /// </summary>
    protected int beforeNum;
    /// <summary>
    /// 解锁类型获取球的当前解锁名达到指定值
    /// </summary>
    /// <param name="UnlockType"></param>
    /// <param name="levelType"></param>
    /// <returns></returns>
    public int getBallTypeBefore(BallUnlockType UnlockType , LevelType levelType = LevelType.none)
    {
        // Returns the saved count an unlock type is measured by. beforeNum is a shared field, so
        // jewelBall, which sets nothing, returns whatever value the previous call left there.
        switch (UnlockType)
        {
            case BallUnlockType.ballDay://签到天数。
                beforeNum = PlayerPrefs.GetInt(DayNumKey);
                break;
            case BallUnlockType.continuityPeculiar://连续品质天数
                beforeNum = PlayerPrefs.GetInt(gameNumKey);
                break;
            case BallUnlockType.DouBleTeShu://双倍.
                beforeNum = PlayerPrefs.GetInt(doubleNumKey);
                break;
            case BallUnlockType.kongXin:
                beforeNum = PlayerPrefs.GetInt(hollowBallNumKey);
                break;
            case BallUnlockType.GaoPao:
                beforeNum = PlayerPrefs.GetInt(flopShotNumKey);
                break;
            case BallUnlockType.YaShao:
                beforeNum = PlayerPrefs.GetInt(buzzerNumKey);
                break;
            case BallUnlockType.CaBan:
                beforeNum = PlayerPrefs.GetInt(bankShotNumKey);
                break;
            case BallUnlockType.scoreBall://得分解锁球
                beforeNum = PlayerPrefs.GetInt(maxScortKey);
                break;
            case BallUnlockType.Double_kongxin:
                beforeNum = PlayerPrefs.GetInt(Double_kongxinKey);
                break;
            case BallUnlockType.Double_caban:
                beforeNum = PlayerPrefs.GetInt(Double_cabanKey);
                break;
            case BallUnlockType.Double_gaopao:
                beforeNum = PlayerPrefs.GetInt(Double_gaopaoKey);
                break;
            case BallUnlockType.Double_yashao:
                beforeNum = PlayerPrefs.GetInt(Double_yashaoKey);
                break;
            case BallUnlockType.Doublke_day:
                beforeNum = PlayerPrefs.GetInt(lianxuDengLuDayKey);
                break;
            case BallUnlockType.Input_Num:
                beforeNum = PlayerPrefs.GetInt(Double_InputKey);
                break;
            case BallUnlockType.LeiJiTeShu:
                // Sum of the four special-shot counters, e.g. 3 hollow + 2 flop + 1 buzzer + 4
                // bank = 10.
                beforeNum = PlayerPrefs.GetInt(hollowBallNumKey) + PlayerPrefs.GetInt(flopShotNumKey) + PlayerPrefs.GetInt(buzzerNumKey) + PlayerPrefs.GetInt(bankShotNumKey);
                break;
            case BallUnlockType.JieSuo:
                beforeNum = 0;
                // Counts the balls flagged unlocked in the in-memory config rather than a saved
                // key, so the result reflects the ResourcesBallTrue and BuyBallTrue calls made so
                // far.
                for (int i = 0; i < _GameCofig.ballList.Count; i++)
                {
                    BallData ball = _GameCofig.ballList[i];
                    if (ball.IsUnLock)
                    {
                        beforeNum++;
                    }
                }
                break;
            case BallUnlockType.jewelBall:
                //宝石兑换球
                break;
            case BallUnlockType.missionBall:
                beforeNum = PlayerPrefs.GetInt(ranhingKey);
                break;
            default:
                break;
        }
        return beforeNum;
    }

    /// <summary>
    /// 当前主题true 解锁
    /// </summary>
    /// <param name="id"></param>
    public void ResourcesTrue(int id)
    {
        // Stops at the first theme with this id; an unknown id changes nothing.
        for (int i = 0; i < _GameCofig.themeList.Count; i++)
        {
            ThemesData theme = _GameCofig.themeList[i];
            if (id == theme.ThemesId)
            {
                theme.IsUnlock = true;
                return;
            }
        }
    }
    /// <summary>
    /// 真正意义上刷新球的解锁true。
    /// </summary>
    /// <param name="id"></param>
    public void ResourcesBallTrue(int id)
    {
        for (int i = 0; i < _GameCofig.ballList.Count; i++)
        {
            BallData ball = _GameCofig.ballList[i];
            if (id == ball.BallId)
            {
                // Jewel-exchange balls are left as they are here; BuyBallTrue sets their flag
                // directly. Other balls get their progress refreshed and the flag recomputed,
                // which can also relock a ball whose counter has dropped.
                if (ball.UnlockType != BallUnlockType.jewelBall)
                {
                    ball.beforeNum = getBallTypeBefore(ball.UnlockType);
                    // With meetMax 5, a count of 5 unlocks the ball and a count of 4 does not.
                    ball.IsUnLock = ball.getIsUnlock();
                    return;
                }
                return;

            }
        }
    }
    /// <summary>
    /// 专门给解锁球触发条件的使用的
    /// </summary>
    /// <param name="id"></param>
    public void BuyBallTrue(int id)
    {
        // Sets the flag directly, ignoring the ball's unlock type and progress. An unknown id
        // changes nothing.
        for (int i = 0; i < _GameCofig.ballList.Count; i++)
        {
            BallData ball = _GameCofig.ballList[i];
            if (id == ball.BallId)
            {
                ball.IsUnLock = true;
                return;
            }
        }
    }
    /// <summary>
    /// 分数任务置0
    /// </summary>
    public void mission_zero()
    {
        // Clears the four static challenge counters that MissType reads; because they are static,
        // the reset applies to every instance.
        mission_num = 0;
        TeShu_num = 0;
        mission_caBan = 0;
        mission_kongXin = 0;
    }
    /// <summary>
    /// 返回跳战的条件，返回当前跳战的获胜条件。
    /// </summary>
    /// <returns></returns>
    public int MissType(levelBallType game_levelBallType)
    {
        // The parameter hides the static field of the same name. mission_num is static and is
        // replaced only for the four scoring types, so none and unknown values return the last
        // value stored.
        switch (game_levelBallType)
        {
            case levelBallType.none:
                break;
            case levelBallType.fensshu://分数跳战
                mission_num = scoreNum;

                break;
            case levelBallType.teshuqiu://特殊球挑战
                mission_num = TeShu_num;
                break;
            case levelBallType.konXinTiaoZhan:
                mission_num = mission_kongXin;
                break;
            case levelBallType.caBanTiaoZhan:
                mission_num = mission_caBan;
                break;
            default:
                break;
        }
        return mission_num;
    }

    /// <summary>
    /// 任务添加
    /// </summary>
    /// <returns></returns>
    public int missionAddNum(int num)
    {
        // Finds the first level that contains a stage with this missionNum and adds 10 to that
        // level's thisLevelNum, whatever the stage's target. For example, progress 20 becomes 30
        // and 30 is returned, while 0 means no stage matched. Only the in-memory config changes;
        // nothing is written to PlayerPrefs.
        for (int i = 0; i < _GameCofig.levelList.Count; i++)
        {
            LevelData missionData = _GameCofig.levelList[i];
            for (int j = 0; j < missionData.levelList.Count; j++)
            {
                LevelNum missioNum = missionData.levelList[j];
                if (missioNum.missionNum == num)
                {
                    missionData.thisLevelNum = missionData.thisLevelNum + 10;
                    return missionData.thisLevelNum;
                }
            }
        }
        return 0;
    }
    /// <summary>
    /// 固定时间
    /// </summary>
    /// <param name="game"></param>
    /// <param name="times"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    public IEnumerator gameFlase(GameObject game , float times , bool b)
    {
        // Must be started with StartCoroutine. WaitForSeconds uses scaled time, so a timeScale of
        // 0 holds the change back.
        yield return new WaitForSeconds(times);
        game.SetActive(b);
    }

}
/// <summary>
/// One config entry per ball: beforeNum is the progress that ResourcesBallTrue rewrites, and
/// meetMax is the target it is compared with.
/// </summary>
[System.Serializable]
public class BallData
{
    [Header("球id")]
    public int BallId;//球的id
    [Header("球的名字")]
    public string BallName;//球的名字
    [Header("球的解锁条件")]
    public string BallUnLock;//球的解锁条件
    [Header("球的英文解锁条件")]
    public string EnglishBallUnlovk;
    [Header("解锁类型")]
    public BallUnlockType UnlockType;//解锁类型
    [Header("当前解锁条件")]
    public int beforeNum;//当前解锁条件
    [Header("完成的条件")]
    public int meetMax;//完成的条件
    [Header("是否解锁")]
    public bool IsUnLock;//是否解锁
    [Header("球的图片")]
    public Sprite sprite;//球的图片

    public BallData()
    {

    }
    public BallData(int BallId , string BallName , string BallUnLock , string EnglishBallUnlovk , BallUnlockType UnlockType , int beforeNum , int meetMax , bool IsUnLock , Sprite sprite)
    {
        this.BallId = BallId;
        this.BallName = BallName;
        this.BallUnLock = BallUnLock;
        this.EnglishBallUnlovk = EnglishBallUnlovk;
        this.UnlockType = UnlockType;
        this.beforeNum = beforeNum;
        this.meetMax = meetMax;
        this.IsUnLock = IsUnLock;
        this.sprite = sprite;
    }

    /// <summary>
    /// A pure comparison that does not write IsUnLock; callers assign the result themselves.
    /// </summary>
    public bool getIsUnlock()
    {
        if (beforeNum >= meetMax)
        {
            return true;
        }
        return false;
    }



}

/// <summary>
/// Theme entry; ResourcesTrue finds entries by ThemesId and sets IsUnlock.
/// </summary>
[System.Serializable]
public class ThemesData
{
    [Header("主题id")]
    public int ThemesId;//主题id
    [Header("主题名字")]
    public string ThemesName;//主题名字
    [Header("主题id")]
    public bool IsUnlock;//主题是否解锁
    [Header("解锁需要钻石的数量")]
    public int jewelNum;//解锁需要钻石的数量
    public ThemesData()
    {

    }
    public ThemesData(int ThemesId , string ThemesName , bool IsUnlock , int jewelNum)
    {
        this.ThemesId = ThemesId;
        this.ThemesName = ThemesName;
        this.IsUnlock = IsUnlock;
        this.jewelNum = jewelNum;
    }

}


/// <summary>
/// Groups stages in levelList. missionAddNum raises thisLevelNum by 10 when one of the stages
/// matches.
/// </summary>
[System.Serializable]
public class LevelData
{
    [Header("任务名字")]
    public string levelName;//任务名字
    [Header("任务英文名字")]
    public string levelEnglishName;//任务的英文名字。
    [Header("当前任务进度")]
    public int thisLevelNum;//任务进度
    [Header("最大任务进度")]
    public int maxLevelNum;//任务最大的进度
    [Header("任务类型")]
    public LevelType levelType;//任务类型
    [Header("关卡列表")]
    public List<LevelNum> levelList;//关卡列表
    public LevelData()
    {

    }
    /// <summary>
    /// This constructor leaves levelList null, so assign it before missionAddNum walks this entry.
    /// </summary>
    public LevelData(string levelName , int thisLevelNum , int maxLevelNum , LevelType levelType)
    {
        this.levelName = levelName;
        this.thisLevelNum = thisLevelNum;
        this.maxLevelNum = maxLevelNum;
        this.levelType = levelType;
    }
}

/// <summary>
/// missionNum is the value missionAddNum matches against.
/// </summary>
[System.Serializable]
public class LevelNum
{
    public int missionNum;//关卡编号，全部关卡里唯一
    public levelBallType _levelBallType;//计数的球类型
    public int num;//目标数量
    public string chinaTip;
    public string englishTip;
    public LevelNum()
    {

    }
}

/// <summary>
/// Stores a timestamp as separate integer fields rather than as a DateTime.
/// </summary>
[System.Serializable]
public class DataTimeData
{
    public int id;
    public int year;
    public int month;
    public int day;
    public int time;//时
    public int branch;//分
    public int second;
    public DataTimeData()
    {

    }
}

/// <summary>
/// A daily challenge that pairs a level type and a scoring type with a target count, with tips in
/// two languages.
/// </summary>
[System.Serializable]
public class DailyRandomDate
{
    public LevelType _levelType;
    public levelBallType _levelBallType;
    public int num;//目标数量
    public string chinaTip;
    public string englishTip;
    public DailyRandomDate()
    {

    }
}

[System.Serializable]
public class SignData
{
    public int dayNum;//连续签到天数，从0开始
    public bool Is_spine;//已领取
    public bool Is_enable;//今天可领取
    public int jewelNum;//这天的宝石
    public SignData()
    {

    }
}

/// <summary>
/// Wraps a list in an object. The initializer creates an empty list, so Add works on a new instance
/// without a null check.
/// </summary>
[System.Serializable]
public class UseLevelDate
{
    public List<LevelData> useLevelNumList = new List<LevelData>();
    public UseLevelDate()
    {

    }
}

/// <summary>
/// Same wrapper pattern, for sign-in entries.
/// </summary>
[System.Serializable]
public class UseSignDate
{
    public List<SignData> useSignDatalist = new List<SignData>();
    public UseSignDate()
    {

    }
}

/// <summary>
/// Same wrapper pattern, for timestamp entries.
/// </summary>
[System.Serializable]
public class UseDataTimeDate
{
    public List<DataTimeData> useDataTimeDataList = new List<DataTimeData>();
    public UseDataTimeDate()
    {

    }
}

[System.Serializable]
public class Novice
{
    public int ballInt;
    public int moneyInt;
    public int tiaoZhanInt;
    public int TiaoZhanWanInt;
    public Novice()
    {

    }
}

/// <summary>
/// none is the default value 0, and BallTypeScore ignores it.
/// </summary>
public enum BallType
{
    none,
    commonly,
    HollowBall,
    BankShot,
    flopShot,
    Buzzer
}

/// <summary>
/// classics is an alias of none, so the two names compare equal and FixedUpdate's none case handles
/// both.
/// </summary>
public enum LevelType
{
    none,
    TimeLimit,
    death,
    Insane,
    SpecialBall,
    classics = none
}

public enum levelBallType
{
    none,
    fensshu,
    teshuqiu,
    konXinTiaoZhan,
    caBanTiaoZhan
}

/// <summary>
/// Members up to JieSuo take the values 0 to 15. jewelBall is fixed at 20 and missionBall follows
/// at 21, so adding members before jewelBall leaves those two values unchanged.
/// </summary>
public enum BallUnlockType
{
    ballDay,
    continuityPeculiar,
    DouBleTeShu,
    kongXin,
    GaoPao,
    YaShao,
    CaBan,
    scoreBall,
    Double_kongxin,
    Double_caban,
    Double_gaopao,
    Double_yashao,
    Doublke_day,
    Input_Num,
    LeiJiTeShu,
    JieSuo,
    jewelBall = 20,
    missionBall
}

public enum VidoType
{
    GameOver,
    GameTwo,
    ShopTwo
}
