/*
 * Tracks a consecutive-day sign-in count in PlayerPrefs and shows it on the panel's sign items. On
 * each enable it plays the panel tween forward and compares today with time record 1 of
 * StringMessage's list. It then keeps, advances or resets the count and reports it to
 * StringMessage. SignDay hands every SignData to the child item with the same index. The return
 * button plays the tween backwards and opens StarPanel half a second later.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Globalization;
using DG.Tweening;

public class SignInPanel : UiContro
{
    private Button qiutButton;
    private UiContro uico;
    private Transform panrt;
    /// <summary>
    /// Key for the day count, which stays in 0–5; the first enable creates it as 0.
    /// </summary>
    private string double_dayKey= "doubledayKey";
    /// <summary>
    /// Key for a flag that is 1 or 2. The one-day branch advances the count only while the flag is
    /// 1, then sets it to 2. A same-day check sets it back to 1.
    /// </summary>
    protected string getInt_numKey = "getInt_numKey";

    protected string twoDay_key = "TwoDay_Key";
    protected string fiveDayKey = "fiveDay_key";
    protected string severDayKey = "sevenDayKey";
    private Text jewelNum_Text;
    private DataTimeData timeDate;
    private DateTime last_DataTime;
    private DateTime this_dataTime;
    private int day_num;
    private DOTweenAnimation SignInPanel_game_Do;
    public static int spgnDay_num = 0;
    private void OnEnable()
    {
        SignInPanel_game_Do = GetComponent<DOTweenAnimation>();
        SignInPanel_game_Do.DORestart(true);
        SignInPanel_game_Do.DOPlayForward();

        uico = GameObject.Find("Canvas").GetComponent<UiContro>();
        qiutButton = getChildGame(transform,"ReturnButton").GetComponent<Button>();
        panrt = transform.Find("Sign/Prop_01/Model");
        if (PlayerPrefs.HasKey(double_dayKey))
        {

        }
        else {
            PlayerPrefs.SetInt(double_dayKey, 0);
            PlayerPrefs.SetInt(getInt_numKey, 1);
            Debug.Log("保存过了");
        }

        Debug.Log(PlayerPrefs.GetInt(getInt_numKey));
        jewelNum_Text = transform.Find("gemImage/jewelText").GetComponent<Text>();
        jewelNum_Text.text = PlayerPrefs.GetInt(jewelNumKey).ToString();
        timeDate = StringMessage.instans.useDataTimeData.useDataTimeDataList[1];
        // Joins the record's fields as month/day/year time:branch:second and parses them with the
        // invariant culture, which reads the month first.
        last_DataTime = Convert.ToDateTime(timeDate.month + "/" + timeDate.day + "/" + timeDate.year+" "+timeDate.time+":"+timeDate.branch+":"+timeDate.second, CultureInfo.InvariantCulture);
        this_dataTime = DateTime.Now;

        if (last_DataTime.Date == this_dataTime.Date)
        {
            PlayerPrefs.SetInt(getInt_numKey, 1);
            Debug.Log("天数一样");
        }
        else
        {
            spgnDay_num = PlayerPrefs.GetInt(double_dayKey);
            // Whole days between the two calendar dates, with the time of day ignored.
            day_num = (this_dataTime.Date - last_DataTime.Date).Days;
            Debug.Log(day_num);
            if (day_num == 1)
            {
                 if (PlayerPrefs.GetInt(getInt_numKey) == 1){
                    Debug.Log("一天");
                    spgnDay_num++;
                    // Wraps after five: a stored 5 advanced once becomes 6 and is saved as 0.
                    if (spgnDay_num >= 6)
                    {
                        spgnDay_num = 0;
                    }
                    PlayerPrefs.SetInt(double_dayKey, spgnDay_num);
                    StringMessage.instans.addLevelNumSipn(PlayerPrefs.GetInt(double_dayKey));
                    PlayerPrefs.SetInt(getInt_numKey, 2);
                }
            }
            else
            {
                // Any gap other than exactly one day resets the count to 0, including a negative
                // gap when the stored date is later than today.
                Debug.Log("好几天");
                spgnDay_num = 0;
                PlayerPrefs.SetInt(double_dayKey, spgnDay_num);
                StringMessage.instans.addLevelNumSipnTwo();
                Debug.Log(spgnDay_num+"===========");

            }
            // Enables every sign entry whose dayNum equals the new count; entries are only
            // switched on here, never off.
            for (int i=0;i< StringMessage.instans.useSignDate.useSignDatalist.Count;i++ ){
                if (StringMessage.instans.useSignDate.useSignDatalist[i].dayNum== spgnDay_num){
                    StringMessage.instans.useSignDate.useSignDatalist[i].Is_enable = true;
                }
            }
        }

        SignDay();
    }
    public void setMessage(int num)
    {
        jewelNum_Text.text = num.ToString();
    }
    void Start()
    {
        qiutButton.onClick.AddListener(ReturnButtonOnclick);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.I))
        {
            PlayerPrefs.DeleteKey(twoDay_key);
            PlayerPrefs.DeleteKey(fiveDayKey);
            PlayerPrefs.DeleteKey(severDayKey);
        }
    }
    public void ReturnButtonOnclick() {
        DoplayerBreak();
        // The half-second delay lets the backwards tween play before StarPanel is popped.
        Invoke("starPanelStat",0.5f);
    }
    public void starPanelStat() {
        uico.PanelPoP("StarPanel");
        Debug.Log(1111111111111L);
        GameControer.Is_PlayerStar = true;
    }
    public void DoplayerBreak()
    {
        SignInPanel_game_Do.DOPlayBackwards();
    }

    public void SignDay()
    {
        // Pairs sign entries with children of Sign/Prop_01/Model by index; an entry or child
        // without a partner is left untouched.
        for (int i=0;i< StringMessage.instans.useSignDate.useSignDatalist.Count;i++)
        {
            SignData useSignD = StringMessage.instans.useSignDate.useSignDatalist[i];
            for (int j = 0; j < panrt.childCount; j++)
            {
                GameObject signItemGame = panrt.GetChild(j).gameObject;
                if (i == j)
                {
                    signItemGame.GetComponent<SignItem>().setMessage(useSignD);
                }
            }

        }

    }

}
