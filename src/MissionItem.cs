using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One challenge level of the list: shows its name and progress, and arms its current goal for
/// the next round.
/// </summary>
public class MissionItem : UiContro
{
    private LevelData data;

    // Declared so that GameControer's Awake and UiContro's Start do not run for every list item.
    private void Awake()
    {
    }

    private void Start()
    {
        GetComponent<Button>().onClick.AddListener(missionButtonOnclick);
    }

    public void setMessage(LevelData level)
    {
        data = level;
        if (IsChinese())
        {
            getChildGame(transform, "NameText").GetComponent<Text>().text = data.levelName;
        }
        else
        {
            getChildGame(transform, "NameText").GetComponent<Text>().text = data.levelEnglishName;
        }
        sliderUpdate();
    }

    public void sliderUpdate()
    {
        // RanhingPanel calls this before it hands out the levels on its first opening.
        if (data == null)
        {
            return;
        }
        Slider slider = getChildGame(transform, "Slider").GetComponent<Slider>();
        slider.maxValue = data.maxLevelNum;
        slider.value = data.thisLevelNum;
        getChildGame(transform, "NumText").GetComponent<Text>().text = data.thisLevelNum + "/" + data.maxLevelNum;
        GetComponent<Button>().interactable = data.thisLevelNum < data.maxLevelNum;
    }

    public void missionButtonOnclick()
    {
        // Each win adds 10 to thisLevelNum, so every 10 moves on to the next goal of levelList.
        LevelNum mission = data.levelList[Mathf.Min(data.thisLevelNum / 10, data.levelList.Count - 1)];
        string tip = mission.englishTip;
        GameControer.levelName = data.levelEnglishName;
        if (IsChinese())
        {
            tip = mission.chinaTip;
            GameControer.levelName = data.levelName;
        }
        GameControer.Is_PlayerStar = true;
        GameControer.game_levelType = data.levelType;
        GameControer.game_levelBallType = mission._levelBallType;
        GameControer.missionShowInt = mission.num;
        GameControer.missiomTipString = tip;
        UiContro.daily_staticInt = 0;
        if (data.levelType == LevelType.death)
        {
            GameControer.jianCi_Game.transform.GetChild(0).gameObject.SetActive(true);
        }
        RanhingPanel ranhingPanel = GameObject.Find("RanhingPanel").GetComponent<RanhingPanel>();
        // 0 keeps the prompt's start button from spending a daily try.
        ranhingPanel.FanHuiMission_int(0);
        ranhingPanel.MissionTextTip(tip);
        getChildGame(ranhingPanel.transform, "TipPanel").SetActive(true);
        ranhingPanel.tipPanelPlayer();
    }

    private bool IsChinese()
    {
        return Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional;
    }
}
