/*
 * Detects goals for the ball, classifies each shot, scores it and moves the two hoops between
 * turns. Unity callbacks drive it. Table and net contacts set ballTypeInt, and a pass from
 * Trigger1 into Trigger2 counts as a goal. The shot's speed, that contact code and the remaining
 * time then pick a BallType. DoubleHit updates the streak in doubleHitNum, the score adds the
 * streak, IsDoubleLianji and EffectShow pick visuals and sounds by streak tier, and
 * IsRightLeftShow hands the turn to the other hoop. Update runs the time-limit and Insane hoop
 * motion, the sound throttling timers and the restart routines that reset this shared state when
 * their flags are set.
 */
using UnityEngine;
using DG.Tweening;
public class BallCollider : GameControer {
    /// <summary>
    /// Contact code for the current shot: 0 when nothing was touched, 1 after touching the net, 2
    /// after touching the table. It selects the case in OnTriggerEnter, and IsReturn and
    /// ColliderEnd set it back to 0.
    /// </summary>
    protected int ballTypeInt;
    /// <summary>
    /// True from entering Trigger1 until leaving it, or until staying inside Trigger2, so a goal
    /// counts only when Trigger2 is entered inside that window.
    /// </summary>
    protected bool ballTypeBool;
    /// <summary>
    /// Set by a table contact and cleared only by ColliderEnd; while it is set, a later net contact
    /// cannot lower ballTypeInt from 2 to 1.
    /// </summary>
    private bool IsBnak;
    Rigidbody ballRigidbody;
    private BallType lastType;
    private Material ballMaterial;

    private Vector3 star_v3;
    private Vector3 end_v3;

    private GameObject rightGameObj;
    private GameObject leftGameObj;
    BallMove ballmove;

    private Cloth rightCloth;
    private Cloth leftCloth;

    /// <summary>
    /// Restart position of the right hoop; its x of 11 matches the x that the right hoop's slide-in
    /// tweens end at.
    /// </summary>
    private Vector3 rightStarVector = new Vector3(11, 6, 9);

    private Color SuperColor;
    private Color starColor;

    private EffMessage eff_message;

    private AudioSource right_audio;
    private AudioSource left_audio;
    private AudioSource eff_audio;

    /// <summary>
    /// Seconds left before the time-limit hoop moves by itself; set back to 2 on every goal and
    /// after each move.
    /// </summary>
    private float time_litTimes = 2;

    private float times_audio;
    /// <summary>
    /// When true in Insane mode, the next Update rebuilds the looping hoop tweens through FengKuang
    /// and then clears it.
    /// </summary>
    private bool Is_instan = true;
    /// <summary>
    /// Cleared on game over so the ending block in OnCollisionEnter runs once; both restart
    /// routines set it again.
    /// </summary>
    private bool Is_Collision = true;
    /// <summary>
    /// Together with LianXuFloat, allows at most one ground-bounce sound per 0.3 seconds.
    /// </summary>
    private bool is_LianXuCollisom = true;
    /// <summary>
    /// Together with times_audio, allows at most one net or table bounce sound per second.
    /// </summary>
    private bool is_audioCoder;

    private bool Is_times;

    private bool Is_BallDouble;
    private bool Is_ballInstans;
    private float LianXuFloat;

    GamePanel gamepanel;

    private bool Is_LianJiZhongDuan;
    /// <summary>
    /// Lets the JianCi trigger act only once per run; playerBallStar sets it back to true.
    /// </summary>
    private bool IsDeath = true;

    private Vector3 scaleVs;
    private bool IsPlayer_GuangGao;
    UiContro uico;

    private int maxDoubleHit;
    /// <summary>
    /// True while the right hoop is the target. It is flipped in the slide tweens' completion
    /// callbacks, 0.5 seconds after the goal, not at the moment of scoring.
    /// </summary>
    private bool IsLeftRight = true;
    /// <summary>
    /// Parked x positions of the hoops while they wait; an active hoop sits at x = 11 (right) or x
    /// = -11 (left).
    /// </summary>
    private int rightV3 = 19;
    private int leftV3 = -19;

    /// <summary>
    /// Height pool for placing hoops. An index from Random.Range(0, Length) can pick any of the ten
    /// values from -1 to 8.
    /// </summary>
    private int[] randomNumLeth = new int[] { -1, 0, 1, 2, 3, 4, 5, 6, 7, 8 };
    /// <summary>
    /// Only its length is read. In death mode this limits the index to 0..2, and that index still
    /// reads randomNumLeth, so death-mode heights are -1, 0 or 1.
    /// </summary>
    private int[] newRandomNumLeth = new int[] { 6, 7, 8 };

    /// <summary>
    /// Shared by IsRightLeftShow, BasketReturn and FengKuang; FengKuang aims its loop one unit
    /// above the height chosen last.
    /// </summary>
    int randomNum;


    /// <summary>
    /// Looping yoyo tweens used only in Insane mode; they are created in FengKuang and completed
    /// when the turn passes or the game restarts.
    /// </summary>
    Tweener leftTweener;
    Tweener rightTweener;



    /// <summary>
    /// Scene lookups by name. Start dereferences rightGameObj and leftGameObj, which works because
    /// Unity runs Awake before Start.
    /// </summary>
    private void Awake() {
        ballRigidbody = GetComponent<Rigidbody>();

        rightGameObj = GameObject.Find("BasketRight");
        leftGameObj = GameObject.Find("BasketLeft");
        gamepanel = GameObject.Find("Canvas").transform.Find("GamePanel").GetComponent<GamePanel>();
    }
    private void OnEnable() {

    }
    private void Start() {
        uico = GameObject.Find("Canvas").GetComponent<UiContro>();

        Is_Collision = true;
         ballmove = GetComponent<BallMove>();
        EffectShow();
        ballMaterial = GetComponent<MeshRenderer>().material;

        // Each hoop's cloth net is at BaskeNet/Plane under the hoop. Only the target hoop's cloth
        // is enabled, and the right hoop starts as the target.
        rightCloth = rightGameObj.transform.Find("BaskeNet/Plane").GetComponent<Cloth>();
        leftCloth = leftGameObj.transform.Find("BaskeNet/Plane").GetComponent<Cloth>();

        rightCloth.enabled = true;
        leftCloth.enabled = false;

        // Emission colour for streaks of 6 or more: the third colour of the ColorConfig entry at
        // getName(object name) - 1, so getName must return at least 1.
        SuperColor = ColorConfig.Instace.ColorCount[getName(this.gameObject.name) - 1].color[2];
        // Neutral grey written back to the emission colour whenever the streak falls to 1 or less.
        starColor = new Color(0.5f, 0.5f, 0.5f, 1);
        eff_message = eff_gamePanrt.GetComponent<EffMessage>();
        right_audio = rightGameObj.GetComponent<AudioSource>();
        left_audio = leftGameObj.GetComponent<AudioSource>();
        eff_audio = eff_gamePanrt.GetComponent<AudioSource>();

    }

    public void ballTypeFalse() {
        ballTypeBool = false;
    }

    /// <summary>
    /// 限时模式重置时间
    /// </summary>
    public void Time_limitMode() {
        // Insane keeps its own timer, set to 300 on its first goal, so only the other modes refill
        // the clock on a goal.
        if (game_levelType != LevelType.Insane) {
            gameTimes = gameTimesMax;
        }
    }

    /// <summary>
    /// Triggers the ball.
    /// </summary>
    public void triggerBall() {
        // Runs first on every goal, before the shot is classified. Clearing ballTypeBool here
        // stops the same pass from scoring twice.
        ballTypeBool = false;

        if (game_levelType == LevelType.classics || game_levelType == LevelType.TimeLimit || game_levelType == LevelType.Insane) {
            IsStar = true;
        } else {
            IsStar = false;
        }

        jin_qiuNum++;
        // ColliderEnd clears ballTypeInt and IsBnak 0.1 seconds later. The classification below
        // runs synchronously before that, so it still sees this shot's contact code and the next
        // shot starts at 0.
        Invoke("ColliderEnd", 0.1f);

        if (!Is_random) {
            if (game_levelType != LevelType.classics) {
                jewelGame_obj.SetActive(false);
                Is_showJewe = false;
            } else {
                // Integer Random.Range excludes the maximum, so both draws give 0..4. A jewel is
                // shown when the first draw is 2, a 1 in 5 chance; otherwise Is_showJewe keeps its
                // previous value.
                jewelRandomNum = Random.Range(0, 5);
                if (jewelRandomNum == 2) {
                    Is_showJewe = true;
                }
                jewelRandomPosNum = Random.Range(0, 5);
            }
        }


        if (game_levelType == LevelType.TimeLimit) {
            Is_times = true;
            // A goal in time-limit mode restarts the 2-second countdown that Time_Lit runs.
            time_litTimes = 2f;
        }


        if (game_levelType == LevelType.Insane) {
            // This guard makes Insane's 300-second clock start only on the first goal of a run;
            // both restart routines clear the guard.
            if (!Is_ballInstans) {
                gameTimes = 300;
                gameTimesMax = 300;
                Is_ballInstans = true;
            }

        }
    }

    public void OnTriggerEnter(Collider other) {
        // The spike hit works only while IsDeath is set. It plays the effect at the ball's current
        // position, then resets and deactivates the ball.
        if (other.tag == "JianCi" && IsDeath) {
            Is_jianCi = true;
            Debug.Log(Is_jianCi + "==========");
            eff_gamePanrt.GetComponent<EffMessage>().efflistPlayer("Eff_Dead_1", transform.position);
            transform.localPosition = Vector3.zero;
            gameObject.SetActive(false);
            IsDeath = false;
        }

        if (other.tag == "Trigger1") {
            ballTypeBool = true;
            star_v3 = transform.localPosition;
        }

        // A goal: Trigger2 entered while ballTypeBool is still set from Trigger1.
        if (ballTypeBool && other.tag == "Trigger2") {
            triggerBall();

            if (gameTimes > 0) {
                // A speed of 50 or more with a contact code of 0..2 counts as a flop shot, which
                // overrides hollow, net and bank. It exits through flopBall, which handles only
                // the teshuqiu counting below.
                bool isFlop = ballRigidbody.velocity.magnitude >= 50;
                if (ballTypeInt >= 0 && ballTypeInt <= 2 && isFlop) {
                    Debug.Log(ballRigidbody.velocity.magnitude + "ballRigidbody.velocity.magnitude");
                    flopBall(other.gameObject);
                    return;
                }

                switch (ballTypeInt) {
                    case 0:
                        Debug.Log("空心球");
                        ballType = BallType.HollowBall;
                        DoubleHit();
                        BallTypeScore();
                        IsRightLeftShow();
                        Time_limitMode();
                        if (Is_shake) {
                            shake();
                        }
                        break;
                    case 1:
                        Debug.Log("普通球");
                        ballType = BallType.commonly;
                        DoubleHit();
                        BallTypeScore();
                        IsRightLeftShow();
                        Time_limitMode();
                        break;
                    case 2:
                        ballType = BallType.BankShot;
                        DoubleHit();
                        BallTypeScore();
                        Debug.Log("擦板球");
                        IsRightLeftShow();
                        Time_limitMode();
                        if (Is_shake) {
                            shake();
                        }
                        break;
                    default:
                        break;
                }
            } else {
                // Once gameTimes has run out, every goal is a Buzzer, whatever the contact code or
                // speed; the flop check is skipped.
                ballType = BallType.Buzzer;
                DoubleHit();
                BallTypeScore();
                Debug.Log("压哨球");
                if (Is_shake) {
                    shake();
                }
                IsRightLeftShow();
                Time_limitMode();
            }

            // Mission counting: a goal matching the challenge type bumps that challenge's counter
            // and sets Is_BallDouble, which stays set until restart.
            switch (game_levelBallType) {
                case levelBallType.teshuqiu:
                    if (ballType != BallType.commonly) {
                        Is_BallDouble = true;
                        TeShu_num++;
                    }
                    break;
                case levelBallType.konXinTiaoZhan:
                    if (ballType == BallType.HollowBall) {
                        Is_BallDouble = true;
                        mission_kongXin++;
                    }
                    break;
                case levelBallType.caBanTiaoZhan:
                    if (ballType == BallType.BankShot) {
                        Is_BallDouble = true;
                        mission_caBan++;
                    }
                    break;
                default:
                    break;
            }

            Is_return = true;

            // Adds the streak that DoubleHit has already updated for this goal. A streak of 3 adds
            // 3 points; streaks of 0 and 1 both add 1.
            if (doubleHitNum == 0) {
                scoreNum++;
            } else {
                scoreNum += doubleHitNum;
            }

            // Effects and sounds are chosen from doubleHitNum after this goal's update.
            IsDoubleLianji(other.gameObject);

            // Is_BallDouble can only be set by an earlier qualifying goal at this point, so a
            // hollow goal followed by a bank shot in konXinTiaoZhan sets Is_jianCi.
            switch (game_levelBallType) {
                case levelBallType.konXinTiaoZhan:
                    if (Is_BallDouble && ballType != BallType.HollowBall) {
                        Is_jianCi = true;
                    }
                    break;
                case levelBallType.caBanTiaoZhan:
                    if (Is_BallDouble && ballType != BallType.BankShot) {
                        Is_jianCi = true;
                    }
                    break;
                default:
                    break;
            }

            // Set last, after the score, streak and effects are all updated.
            Is_Udate = true;
        }
    }

    public void OnTriggerStay(Collider other) {
        if (other.tag == "Trigger2") {
            // While the ball stays inside Trigger2 the window stays closed, so lingering or
            // re-entering the trigger cannot score again.
            ballTypeBool = false;
        }
    }
    /// <summary>
    /// 高抛球
    /// </summary>
    /// <param name="other"></param>
    public void flopBall(GameObject other) {
        Debug.Log("高抛球");
        ballType = BallType.flopShot;
        DoubleHit();
        BallTypeScore();
        IsRightLeftShow();
        Debug.Log("meiyou");
        Time_limitMode();

        // Same scoring rule as a normal goal: the current streak, or 1 when the streak is 0.
        if (doubleHitNum == 0) {
            scoreNum++;
        } else {
            scoreNum += doubleHitNum;
        }


        if (game_levelBallType == levelBallType.teshuqiu) {
            if (ballType != BallType.commonly) {
                Is_BallDouble = true;
                TeShu_num++;
            }

        }

        IsDoubleLianji(other.gameObject);

        switch (game_levelBallType) {
            case levelBallType.konXinTiaoZhan:
                if (Is_BallDouble && ballType != BallType.HollowBall) {
                    Is_jianCi = true;
                }
                break;
            case levelBallType.caBanTiaoZhan:
                if (Is_BallDouble && ballType != BallType.BankShot) {
                    Is_jianCi = true;
                }
                break;
            default:
                break;
        }

        Is_Udate = true;


        if (Is_shake) {
            shake();
        }
    }

    /// <summary>
    /// 是否连击效果
    /// </summary>
    /// <param name="other"></param>
    public void IsDoubleLianji(GameObject other) {
        // Requires that Trigger2's grandparent carries ControlColorController. That grandparent is
        // also the object DouDong shakes.
        ControlColorController lizhi_fancy = other.transform.parent.parent.GetComponent<ControlColorController>();
        Vector3 end = other.transform.position;
        GameObject group_parent = other.transform.parent.parent.gameObject;
        if (ballType != BallType.commonly) {
            // Integer Random.Range(1, 5) gives 1..4, so one of four numbered clips is played;
            // every non-commonly goal cheers.
            Audio_game.GetComponent<AudioChipMessage>().audioPlayer("cheer" + Random.Range(1, 5), left_audio);
        }

        // Streak tiers: 2 glows the hoop; 1 or less resets the visuals; 3 to 5 switches to the
        // super look; 6 or more adds emission in SuperColor.
        if (doubleHitNum == 2) {
            BGControlColorController.Instace.isWhite = true;
            lizhi_fancy.GlowBasketry();
            eff_message.efflistPlayer("Eff_LianJiBoWen", new Vector3(end.x, end.y + 2f, end.z));
            Audio_game.GetComponent<AudioChipMessage>().audioPlayer("lanwang_" + Random.Range(1, 5), right_audio);
        }

        //连击衰减
        if (doubleHitNum <= 1) {
            BGControlColorController.Instace.SwitchingMapBG();
            BGControlColorController.Instace.isoff = false;
            lizhi_fancy.OFFGlow();
            ballMaterial.SetFloat("_SwitchingMap", 0);
            Audio_game.GetComponent<AudioChipMessage>().audioPlayer("lanwang_" + Random.Range(1, 5), right_audio);

            if (Is_LianJiZhongDuan) {
                // Random.Range(1, 2) on ints always returns 1. This clip plays only on the first
                // low-streak goal after a streak of 2 or more, since DoubleHit set the flag and
                // this branch clears it.
                Audio_game.GetComponent<AudioChipMessage>().audioPlayer("xu" + Random.Range(1, 2), left_audio);
                Is_LianJiZhongDuan = false;
            }
            BloomEffect.Instance.NormalSkinButtonState();
        }

        //连击超过两次
        if (doubleHitNum >= 3 && doubleHitNum < 6) {
            BGControlColorController.Instace.isSuper = true;
            lizhi_fancy.ControlColor();
            BGControlColorController.Instace.setDouble(doubleHitNum);
            ballMaterial.SetFloat("_SwitchingMap", 1);
            eff_message.efflistPlayer("Eff_LianJiBoWen_2", new Vector3(end.x, end.y + 1.3f, end.z));
            eff_message.efflistPlayer("Eff_Hui", new Vector3(end.x, end.y + 1.3f, end.z));
            BloomEffect.Instance.SuperSkinButtonState();
            Audio_game.GetComponent<AudioChipMessage>().audioPlayer("boom_0" + Random.Range(1, 5), right_audio);
            DouDong(group_parent);
        }

        if (doubleHitNum >= 6) {
            lizhi_fancy.ControlColor();
            BGControlColorController.Instace.isSuper = true;
            BGControlColorController.Instace.setDouble(doubleHitNum);
            ballMaterial.SetFloat("_SwitchingMap", 1);
            ballMaterial.SetFloat("_Emission", 3);
            ballMaterial.SetColor("_EminssionColor", SuperColor);
            eff_message.efflistPlayer("Eff_LianJiBoWen_2", new Vector3(end.x, end.y + 1.3f, end.z));
            eff_message.efflistPlayer("Eff_Hui", new Vector3(end.x, end.y + 1.3f, end.z));
            BloomEffect.Instance.SuperSkinButtonState();
            Audio_game.GetComponent<AudioChipMessage>().audioPlayer("boom_0" + Random.Range(1, 5), right_audio);
            DouDong(group_parent);
        } else if (doubleHitNum <= 1) {
            BGControlColorController.Instace.SwitchingMapBG();
            lizhi_fancy.OFFGlow();
            ballMaterial.SetFloat("_Emission", 0);
            ballMaterial.SetColor("_EminssionColor", starColor);
        }
    }

    /// <summary>
    /// 离开外部区域
    /// </summary>
    /// <param name="other"></param>
    public void OnTriggerExit(Collider other) {
        if (other.tag == "Trigger1") {
            ballTypeBool = false;
        }
    }
    //抖动前后
    public void DouDong(GameObject Basketgame) {
        // Shakes the hoop group for 0.5 s with strength 1, vibrato 10 and randomness 90, with no
        // snapping and with fade-out.
        Basketgame.transform.DOShakePosition(0.5f, 1, 10, 90, false, true);
    }
    public void ColliderEnd() {
        IsBnak = false;
        ballTypeInt = 0;
    }
    public void shake() {
        Handheld.Vibrate();
    }
    //是否游戏结束
    public void OnCollisionEnter(Collision other) {

        // A table contact marks a bank shot; IsReturn resets the code after 0.5 s, but IsBnak
        // stays set until ColliderEnd.
        if (other.collider && other.gameObject.tag == "Table") {
            ballTypeInt = 2;
            IsBnak = true;
            Invoke("IsReturn", 0.5f);
        }

        // A net contact marks a rim shot unless the table was hit first; IsReturn resets it after
        // 2 s.
        if (!IsBnak && other.collider && other.gameObject.tag == "Net") {
            ballTypeInt = 1;
            Invoke("IsReturn", 2f);
        }

        // Game over needs the clock at 0 or below, a hit on "group", Is_jieShu set, and
        // Is_Collision still true so it fires once.
        bool isOver = gameTimes <= 0 && other.collider && other.gameObject.tag == "group" && Is_jieShu && Is_Collision;

        if (game_levelType == LevelType.classics) {
            if (isOver) {
                Is_pauseGame = false;
                Is_overPhysic = true;
                // After 3 s, zeroTanLi swaps the ball's collider to the Over_Physics material.
                Invoke("zeroTanLi", 3f);

                // A continue is offered only when Is_GuangGao is set and
                // Polymer.PolyBaseApi.isRewardReady() returns true; otherwise the UiContro
                // GameOver coroutine starts.
                if (Is_GuangGao && Polymer.PolyBaseApi.isRewardReady()) {
                    gamepanel.is_startPanelTrue();
                    gamepanel.Is_daojishi = true;
                    uico.gameObject.GetComponent<Canvas>().sortingOrder = 10;
                } else {
                    StartCoroutine(uico.GameOver());
                }

                // Copies the final score into maxScortNum before IsMaxScore compares it with the
                // stored best.
                maxScortNum = scoreNum;
                IsMaxScore();
                rightCloth.enabled = false;
                leftCloth.enabled = false;
                Is_Collision = false;
                Is_times = false;
                Audio_game.GetComponent<AudioChipMessage>().audioPlayer("gameover", Audio_game.GetComponent<AudioSource>());

                if (Is_shake) {
                    shake();
                }
            }
        } else if (isOver) {
            // In the other modes game over only raises Is_jianCi, saves the best score and stops
            // the nets and timer.
            Is_jianCi = true;
            maxScortNum = scoreNum;
            IsMaxScore();
            rightCloth.enabled = false;
            leftCloth.enabled = false;
            Is_Collision = false;
            Is_times = false;
        }

        if (other.collider.tag == "group") {
            if (Is_AudioPlay) {
                // Uses the contact object's y plus 0.5 for the dust effect's height and a fixed z
                // of 10.
                eff_message.efflistPlayer("Eff_DiMian", new Vector3(transform.position.x, other.transform.position.y + 0.5f, 10f));
            }

            // Each ground hit restarts the 0.3-second window that Update counts in LianXuFloat; no
            // sound plays once the clock has run out.
            if (!Is_AudioPlay && is_LianXuCollisom) {
                if (gameTimes > 0) {
                    Audio_game.GetComponent<AudioChipMessage>().audioPlayer("bounce" + Random.Range(1, 5), right_audio);
                }
                is_LianXuCollisom = false;
                LianXuFloat = 0;
            }
        }

        if (other.collider.tag == "Net" || other.collider.tag == "Table" || other.collider.tag == "Table1") {
            if (is_audioCoder) {
                // Plays through the effect panel's AudioSource and restarts the one-second window
                // counted in times_audio.
                Audio_game.GetComponent<AudioChipMessage>().audioPlayer("bounce" + Random.Range(1, 5), eff_audio);
                is_audioCoder = false;
                times_audio = 0;
            }
        }

    }

    /// <summary>
    /// 广告购买要道具
    /// </summary>
    public void IsAddGuangGaoJewel() {
        // Puts time back to normal speed if anything had changed it.
        if (Time.timeScale != 1) {
            Time.timeScale = 1;
        }
    }

    public void zeroTanLi() {
        // Loaded from a Resources folder at Physics/Over_Physics.
        GetComponent<SphereCollider>().material = Resources.Load<PhysicMaterial>("Physics/Over_Physics");
    }

    public void IsMaxScore() {
        // PlayerPrefs.GetInt returns 0 for a missing key, so the first game counts as a new best
        // even at 0. A tie also plays Eff_ZuiGaoFen.
        int savedMax = PlayerPrefs.GetInt(maxScortKey);
        if (savedMax > maxScortNum) {
            PlayerPrefs.SetInt(maxScortKey, savedMax);
        } else {
            eff_message.efflistPlayer("Eff_ZuiGaoFen", Vector3.zero);
            PlayerPrefs.SetInt(maxScortKey, maxScortNum);
        }
    }
    /// <summary>
    /// 碰撞框是否为flase
    /// </summary>
    public void IsReturn() {
        // Clears only the contact code; IsBnak is cleared by ColliderEnd alone.
        ballTypeInt = 0;
    }
    public void EffectShow() {

        // Exactly one trail child is active for each streak tier: 1 for 1 or less, 2 for 2, 3 for
        // 3 to 5, 4 for 6 or more.
        if (doubleHitNum <= 1) {
            getChildGame(transform, "Eff_TuoWei_1").SetActive(true);
            getChildGame(transform, "Eff_TuoWei_2").SetActive(false);
            getChildGame(transform, "Eff_TuoWei_3").SetActive(false);
            getChildGame(transform, "Eff_TuoWei_4").SetActive(false);
        }
        if (doubleHitNum == 2) {
            getChildGame(transform, "Eff_TuoWei_2").SetActive(true);
            getChildGame(transform, "Eff_TuoWei_1").SetActive(false);
            getChildGame(transform, "Eff_TuoWei_3").SetActive(false);
            getChildGame(transform, "Eff_TuoWei_4").SetActive(false);
        }

        if (doubleHitNum >= 3 && doubleHitNum < 6) {
            getChildGame(transform, "Eff_TuoWei_3").SetActive(true);
            getChildGame(transform, "Eff_TuoWei_1").SetActive(false);
            getChildGame(transform, "Eff_TuoWei_2").SetActive(false);
            getChildGame(transform, "Eff_TuoWei_4").SetActive(false);
        }

        if (doubleHitNum >= 6) {
            getChildGame(transform, "Eff_TuoWei_3").SetActive(false);
            getChildGame(transform, "Eff_TuoWei_1").SetActive(false);
            getChildGame(transform, "Eff_TuoWei_2").SetActive(false);
            getChildGame(transform, "Eff_TuoWei_4").SetActive(true);
        }


        
    }

    /// <summary>
    /// 连击双击
    /// </summary>
    public void DoubleHit() {
        // BallType values above 1 extend the streak; every other value resets it to 0. The streak
        // is saved as a best whenever it grows.
        if ((int)ballType > 1) {
            doubleHitNum++;
            maxDoubleHit = doubleHitNum;
            IsMaxDouble();
            EffectShow();
            if (doubleHitNum >= 2) {
                Is_LianJiZhongDuan = true;
            }
        } else {
            doubleHitNum = 0;
            EffectShow();
        }

        switch (ballType) {
            case BallType.commonly:

                break;
            case BallType.HollowBall:
                // Per-type streaks count repeats: three hollow goals in a row store 0, 1, then 2,
                // and any other type in between resets the count to 0.
                if (lastType == ballType) {
                    Double_kongXinNum++;
                    IsDouble_TeShu(Double_kongXinNum, Double_kongxinKey);
                } else {
                    Double_kongXinNum = 0;
                    IsDouble_TeShu(Double_kongXinNum, Double_kongxinKey);
                }
                break;
            case BallType.BankShot:
                if (lastType == ballType) {
                    Double_caBanNum++;
                    IsDouble_TeShu(Double_caBanNum, Double_cabanKey);
                } else {
                    Double_caBanNum = 0;
                    IsDouble_TeShu(Double_caBanNum, Double_cabanKey);
                }
                break;
            case BallType.flopShot:
                if (lastType == ballType) {
                    Double_gaoPaoNum++;
                    IsDouble_TeShu(Double_gaoPaoNum, Double_gaopaoKey);
                } else {
                    Double_gaoPaoNum = 0;
                    IsDouble_TeShu(Double_gaoPaoNum, Double_gaopaoKey);
                }
                break;

            case BallType.Buzzer:
                if (lastType == ballType) {
                    Double_yaShaoNum++;
                    IsDouble_TeShu(Double_yaShaoNum, Double_yashaoKey);
                } else {
                    Double_yaShaoNum = 0;
                    IsDouble_TeShu(Double_yaShaoNum, Double_yashaoKey);
                }
                break;
            default:
                break;
        }

        // Commonly goals also update lastType, so they break every per-type streak.
        lastType = ballType;
    }

    public void IsDouble_TeShu(int num, string key) {
        // Keeps the larger of the stored value and num, with the stored value as 0 when the key is
        // missing.
        int savedMax = PlayerPrefs.GetInt(key);
        if (savedMax > num) {
            PlayerPrefs.SetInt(key, savedMax);
        } else {
            PlayerPrefs.SetInt(key, num);
        }
    }

    public void IsMaxDouble() {
        int savedMax = PlayerPrefs.GetInt(doubleNumKey);
        if (savedMax > maxDoubleHit) {
            PlayerPrefs.SetInt(doubleNumKey, savedMax);
        } else {
            PlayerPrefs.SetInt(doubleNumKey, maxDoubleHit);
        }
    }
    public void IsRightLeftShow() {
        // Every goal flips the BallMove flag, picks the next hoop height and hands the turn to the
        // other hoop.
        ballmove.IsLeftRightMove = !ballmove.IsLeftRightMove;
        if (game_levelType == LevelType.death) {
            randomNum = Random.Range(0, newRandomNumLeth.Length);
        } else {
            randomNum = Random.Range(0, randomNumLeth.Length);
        }
        // IsLeftRight true means the right hoop was the target, so the left hoop becomes the
        // target.
        if (IsLeftRight) {

            if (game_levelType == LevelType.Insane) {
                // Kill(true) completes the looping tween first, leaving the hoop at its end
                // position before it slides away.
                rightTweener.Kill(true);
            }
            getChildGame(rightGameObj.transform, "Collder").SetActive(false);
            getChildGame(leftGameObj.transform, "Collder").SetActive(true);
            if (doubleHitNum < 2) {
                getChildGame(getChildGame(leftGameObj.transform, "BaskeNet").transform, "Glow").SetActive(false);
            }
            // The new target hoop is placed at its parked x and the random height, then eased to x
            // = -11 over 0.5 s.
            leftGameObj.transform.position = new Vector3(leftV3, randomNumLeth[randomNum], 9f);
            leftGameObj.transform.DOMoveX(-11, 0.5f).SetEase(Ease.InOutBack).OnComplete(() => {
                // Only once the slide finishes does the old hoop park at x = 19 and the cloth
                // simulation move to the new target.
                IsLeftRight = false;
                rightGameObj.transform.DOMoveX(rightV3, 0.5f);
               
                rightCloth.enabled = false;
                leftCloth.enabled = true;
                if (game_levelType == LevelType.Insane) {
                    // Asks Update to rebuild the Insane loop tweens for the new target.
                    Is_instan = true;
                }
            });
        } else {

            if (game_levelType == LevelType.Insane) {
                leftTweener.Kill(true);
            }
            getChildGame(rightGameObj.transform, "Collder").SetActive(true);
            getChildGame(leftGameObj.transform, "Collder").SetActive(false);
            if (doubleHitNum < 2) {
                getChildGame(getChildGame(rightGameObj.transform, "BaskeNet").transform, "Glow").SetActive(false);
            }
       
            // Mirror of the left branch: the right hoop goes from x = 19 to 11, and when it
            // arrives the left hoop parks at -19.
            rightGameObj.transform.position = new Vector3(rightV3, randomNumLeth[randomNum], 9f);
            rightGameObj.transform.DOMoveX(11, 0.5f).SetEase(Ease.InOutBack).OnComplete(() => {
                IsLeftRight = true;
                leftGameObj.transform.DOMoveX(leftV3, 0.5f);
                rightCloth.enabled = true;
                leftCloth.enabled = false;
                if (game_levelType == LevelType.Insane) {
                    Is_instan = true;
                }
            });
        }
    }

    /// <summary>
    /// 限时模式
    /// </summary>
    public void Time_Lit() {
        // Counts down only while Is_times is set; it clears the flag on expiry so BasketMove runs
        // once per countdown.
        if (Is_times) {
            time_litTimes -= Time.deltaTime;
            if (time_litTimes <= 0) {
                Debug.Log("执行了限时模式");
                BasketMove();
                Is_times = false;
            }
        }
    }
    public void BasketMove() {

        // Moves the current target hoop out to its parked x; IsLeftRight true means the right hoop
        // is the target.
        if (IsLeftRight) {
            rightGameObj.transform.DOMoveX(rightV3, 0.5f);
        } else {
            leftGameObj.transform.DOMoveX(leftV3, 0.5f);
        }
        // BasketReturn runs 0.5 s later, when the slide-out tween has finished.
        Invoke("BasketReturn", 0.5f);
    }
    public void BasketReturn() {

        // Uses the full ten-value height pool, including in death mode.
        randomNum = Random.Range(0, randomNumLeth.Length);
        if (IsLeftRight) {
            rightGameObj.transform.position = new Vector3(rightV3, randomNumLeth[randomNum], 9f);
            // The countdown restarts only after the hoop is back in place, so Is_times stays false
            // during the move.
            rightGameObj.transform.DOMoveX(11, 0.5f).OnComplete(() => {
                time_litTimes = 2;
                Is_times = true;
            });
        } else {
            leftGameObj.transform.position = new Vector3(leftV3, randomNumLeth[randomNum], 9f);
            leftGameObj.transform.DOMoveX(-11, 0.5f).OnComplete(() => {
                time_litTimes = 2;
                Is_times = true;
            });
        }
        

    }

    public void FengKuang() {
        
    if(game_levelType == LevelType.Insane){
            // Both yoyo tweens loop forever, moving toward x = ±9 and one unit above the last
            // random height. Only the tween for the active hoop plays. These tweens are recreated
            // each time Is_instan is set; the old pair is killed first.
            leftTweener.Kill();
            rightTweener.Kill();
            leftTweener = leftGameObj.transform.DOMove(new Vector3(-9, randomNumLeth[randomNum] + 1, 9f), 1).SetLoops(-1, LoopType.Yoyo);

            leftTweener.Pause();
            rightTweener = rightGameObj.transform.DOMove(new Vector3(9, randomNumLeth[randomNum] + 1, 9f), 1).SetLoops(-1, LoopType.Yoyo);
            rightTweener.Pause();
            
            if (IsLeftRight) {
                rightTweener.Play();
            } else {
                leftTweener.Play();
            }
          
        }


    }
    // Update is called once per frame
    void Update() {

        // Pressing Z deletes every PlayerPrefs key, including best scores and streak records.
        if (Input.GetKeyDown(KeyCode.Z)) {
            PlayerPrefs.DeleteAll();
        }

        // Throttle timers grow every frame; each bounce handler resets its own timer.
        LianXuFloat += Time.deltaTime;

        if (LianXuFloat >= 0.3f) {
            is_LianXuCollisom = true;
        }

        if (game_levelType == LevelType.TimeLimit) {
            Time_Lit();
        }
        if (game_levelType == LevelType.Insane) {
            // Rebuilds the Insane tweens once per request, then clears the request.
            if (Is_instan) {
                FengKuang();
                Is_instan = false;
            }
        }

        times_audio += Time.deltaTime;

        if (times_audio >= 1) {
            is_audioCoder = true;
        }
        // Both restart checks run every frame and act only when their flags are set.
        playerBallStar();
        playerBallStarTwo();

        if (Is_quit) {
            if (Application.platform == RuntimePlatform.Android) {
                if (Input.GetKeyDown(KeyCode.Escape)) {
                    // Escape on Android, or K on any platform, opens child 6 of the canvas and
                    // raises its sortingOrder to 10 so it draws in front.
                    GameObject puse_Gameobj = uico.transform.GetChild(6).gameObject;
                    uico.GetComponent<Canvas>().sortingOrder = 10;
                    puse_Gameobj.SetActive(true);
                }
            }

            if (Input.GetKeyDown(KeyCode.K)) {

                GameObject puse_Gameobj = uico.transform.GetChild(6).gameObject;
                uico.GetComponent<Canvas>().sortingOrder = 10;
                puse_Gameobj.SetActive(true);
            }
           
        }
    }

    public void playerBallStar() {

        if (Is_PlayerStar) {
            // Full reset for a new run: ball, hoops, score, streak, timer, effects and flags
            // return to their starting values.
            transform.localPosition = Vector3.zero;
            ballmove.IsLeftRightMove = true;
            leftGameObj.transform.position = new Vector3(leftV3, 6, 9f);
            gameTimes = gameTimesMax;
            rightGameObj.transform.position = rightStarVector;
            scoreNum = 0;
            Is_Collision = true;
            IsLeftRight = true;
            doubleHitNum = 0;
            ballType = BallType.none;
            EffectShow();
            getChildGame(rightGameObj.transform, "Collder").SetActive(true);
            getChildGame(leftGameObj.transform, "Collder").SetActive(false);

            Is_PlayerStar = false;

            if (game_levelType == LevelType.classics) {
                Is_showJewe = true;
            } else {
                Is_showJewe = false;
                jewelGame_obj.SetActive(false);
            }
            jewelRandomPosNum = 0;
            transform.localEulerAngles = Vector3.zero;
            transform.localPosition = new Vector3(0, 2, 0);
            // Each assignment replaces the whole constraint mask, so FreezePositionX is what
            // remains, or FreezePositionY in death mode.
            ballRigidbody.constraints = RigidbodyConstraints.FreezeRotation;

            ballRigidbody.constraints = RigidbodyConstraints.FreezePositionX;
            ControlColorController.Instance.IsGlowfalse(0);

            getChildGame(transform, "Eff_TuoWei_1").SetActive(false);
            jin_qiuNum = 0;
            // Every new run starts with a 60-second clock; Insane raises it to 300 on its first
            // goal.
            gameTimesMax = 60;
            gameTimes = gameTimesMax;

            BGControlColorController.Instace.SwitchingMapBG();
            IsTanQiu = true;
            ballMaterial.SetFloat("_SwitchingMap", 0);
            ballMaterial.SetFloat("_Emission", 0);
            ballMaterial.SetColor("_EminssionColor", starColor);
            BGControlColorController.Instace.setCotorMove();
            rightCloth.enabled = true;
            leftCloth.enabled = false;
            BloomEffect.Instance.NormalSkinButtonState();
            Is_AudioPlay = true;

            if (game_levelType == LevelType.death) {
                // Death mode starts the ball higher, at y = 3.
                transform.localPosition = new Vector3(0, 3, 0);
                ballRigidbody.constraints = RigidbodyConstraints.FreezePositionY;
            }

            if (game_levelType != LevelType.death) {
                jianCi_Game.transform.GetChild(0).gameObject.SetActive(false);
                jianCi_Game.transform.GetChild(1).gameObject.SetActive(false);
            }

            if (game_levelType != LevelType.Insane) {
                // Outside Insane, clearing the request stops Update from building loop tweens.
                Is_instan = false;
            }

            // Completes and removes any Insane loop tweens so they stop moving the hoops after the
            // reset.
            rightTweener.Kill(true);
            leftTweener.Kill(true);

            Is_BallDouble = false;
            Is_ballInstans = false;
            IsStar = false;
            Is_overPhysic = false;
            // Allows the next classic game over to offer a continue.
            Is_GuangGao = true;            
            IsDeath = true;
            Is_LianJiZhongDuan = false;

        }
    }

    public void playerBallStarTwo() {
        if (Is_playrStartwo) {
            // Continue after a game over: the score and streak stay, the countdown is reset and
            // Is_Collision is set again. Is_GuangGao is cleared so only one continue is offered
            // per run.
            gamepanel.daoJishiChongZhi();
            Is_Collision = true;

            Is_GuangGao = false;
            Is_playrStartwo = false;
            Is_ballInstans = false;
            IsStar = false;
            Is_overPhysic = false;
        }
    }

}
