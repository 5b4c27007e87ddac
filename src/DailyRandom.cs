/*
 * Runs a daily challenge button with a limited number of tries and a 24-hour lockout once the
 * tries are gone. OnEnable reads the stored state and picks the challenge entry from the config
 * list. It then compares the stored timestamp with the current time and starts a countdown
 * coroutine. The countdown restores three tries and re-enables the button when the day is up.
 * Clicking hands the challenge settings to GameControer, and eneryButton_Enable spends one try,
 * moving to the lockout state on the last one.
 */
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class DailyRandom : UiContro
{
	public static bool Is_DailyStar = true;

	private Button everyButton;

	private DateTime data_timeEvery;

	private DateTime last_DataTime;

	private LevelData data;

	/// <summary>
	/// Seconds left before the challenge unlocks; timesStart counts it down once per second.
	/// </summary>
	private int time_difference;

	private int day_Times = 86400;

	private int count_num = 3;

	private Text day_text;

	private Text Num_text;

	private GameObject dailyTipPanel;

	private int daily_levelType;

	private int daily_gameLevelType;

	private Text tipText;

	private DataTimeData timeDate;

	/// <summary>
	/// Selects the click behaviour: 1 shows the mission tip, 0 copies the level types from
	/// _DailyDate.
	/// </summary>
	private int set_DailyInt;

	private GameObject daly_game;

	public DailyRandomDate _DailyDate;

	private GameObject New_game;

	private int Tipnum;

	private void Awake()
	{
	}

	private void OnEnable()
	{
		New_game = transform.Find("Daily_01").gameObject;
		GameControer.Is_PlayerStar = true;
		if (PlayerPrefs.HasKey(count_numKey))
		{
		}
		else
		{
			PlayerPrefs.SetInt(count_numKey, 3);
		}
		if (!PlayerPrefs.HasKey(ranhingKey))
		{
			PlayerPrefs.SetInt(ranhingKey, 0);
		}
		// The stored index always ends up equal to GameControer.Ranhing_num, so the HasKey checks
		// below read this value.
		PlayerPrefs.SetInt(ranhingKey, GameControer.Ranhing_num);
		_DailyDate = GameControer._GameCofig.dailyRandomList[PlayerPrefs.GetInt(ranhingKey)];
		timeDate = StringMessage.instans.useDataTimeData.useDataTimeDataList[0];
		tipText = getChildGame(transform, "Text").GetComponent<Text>();
		data_timeEvery = DateTime.Now;
		// Builds a month/day/year hh:mm:ss string, read with the invariant culture's month-first
		// order whatever the device's culture.
		last_DataTime = Convert.ToDateTime(timeDate.month + "/" + timeDate.day + "/" + timeDate.year + " " + timeDate.time + ":" + timeDate.branch + ":" + timeDate.second, CultureInfo.InvariantCulture);
		Num_text = getChildGame(transform, "NumText").GetComponent<Text>();
		Num_text.text = PlayerPrefs.GetInt(count_numKey).ToString();
		Debug.Log(PlayerPrefs.GetInt(daily_numKey) + "==========player");
		// State 2 is checked before state 1, so an enable that moves state 1 to 2 does not also
		// load the level settings here.
		if (PlayerPrefs.GetInt(daily_numKey) == 2)
		{
			GameControer.game_levelType = _DailyDate._levelType;
			GameControer.game_levelBallType = _DailyDate._levelBallType;
			GameControer.missionShowInt = _DailyDate.num;
			set_DailyInt = 1;
		}
		// State 1 means the tries ran out, so the lockout clock restarts from now and the
		// timestamp is saved through dateTimeSatr.
		if (PlayerPrefs.GetInt(daily_numKey) == 1)
		{
			last_DataTime = DateTime.Now;
			StringMessage.instans.dateTimeSatr(last_DataTime, 0);
			PlayerPrefs.SetInt(daily_numKey, 2);
			set_DailyInt = 0;
		}
		TimeSpan timeSpan = data_timeEvery.Subtract(last_DataTime);
		// Example: 10800 seconds since the stored time gives 86400 - 10800 = 75600 seconds left.
		time_difference = day_Times - (int)timeSpan.TotalSeconds;
		everyButton = GetComponent<Button>();
		day_text = getChildGame(transform, "Time").GetComponent<Text>();
		Debug.Log(time_difference);
		// Also covers negative values, when more than a day has passed.
		if (time_difference <= 1)
		{
			everyButton.interactable = true;
			// The static flag lets the tries refill to three only once until eneryButton_Enable
			// sets it again on the last try.
			if (Is_DailyStar)
			{
				PlayerPrefs.SetInt(count_numKey, 3);
				Num_text.text = PlayerPrefs.GetInt(count_numKey).ToString();
				Is_DailyStar = false;
			}
		}
		else
		{
			everyButton.interactable = false;
			New_game.SetActive(true);
		}
		StartCoroutine(timesStart());
		if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional)
		{
			if (PlayerPrefs.HasKey(ranhingKey))
			{
				Tipnum = PlayerPrefs.GetInt(ranhingKey);
			}
			else
			{
				Tipnum = 0;
			}
			tipText.text = GameControer._GameCofig.dailyRandomList[Tipnum].chinaTip;
		}
		else
		{
			if (PlayerPrefs.HasKey(ranhingKey))
			{
				Tipnum = PlayerPrefs.GetInt(ranhingKey);
			}
			else
			{
				Tipnum = 0;
			}
			tipText.text = GameControer._GameCofig.dailyRandomList[Tipnum].englishTip;
		}
		Debug.Log(GameControer.game_levelBallType);
	}

	private void Start()
	{
		dailyTipPanel = transform.parent.transform.Find("TipPanel").gameObject;
		// everyButton is assigned in OnEnable, which runs before Start on first activation, so the
		// listener attaches to a valid button.
		everyButton.onClick.AddListener(everyButtonOnclick);
	}

	public void countNumThree()
	{
		Num_text.text = PlayerPrefs.GetInt(count_numKey).ToString();
	}

	private void Update()
	{
	}

	public void eneryButton_Enable()
	{
		count_num = PlayerPrefs.GetInt(count_numKey);
		Debug.Log(count_num + "==============count_num");
		// A count below 2 means this call uses the last try, so the button is disabled and state 1
		// starts the lockout on the next enable.
		if (count_num < 2)
		{
			everyButton.interactable = false;
			Is_DailyStar = true;
			PlayerPrefs.SetInt(daily_numKey, 1);
			switch (GameControer.game_levelType)
			{
			case LevelType.SpecialBall:
				break;
			case LevelType.Insane:
				break;
			case LevelType.death:
				GameControer.jianCi_Game.transform.GetChild(0).gameObject.SetActive(true);
				break;
			}
		}
		// The try is spent in every case; for example 1 becomes 0 and is saved.
		count_num--;
		PlayerPrefs.SetInt(count_numKey, count_num);
		GameControer.Is_PlayerStar = true;
	}

	public void everyButtonOnclick()
	{
		GameControer.Is_PlayerStar = true;
		transform.parent.GetComponent<RanhingPanel>().FanHuiMission_int(1);
		dailyTipPanel.SetActive(true);
		GameControer.levelName = string.Empty;
		UiContro.daily_staticInt = 1;
		if (set_DailyInt == 1)
		{
			if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional)
			{
				if (PlayerPrefs.HasKey(ranhingKey))
				{
					Tipnum = PlayerPrefs.GetInt(ranhingKey);
				}
				else
				{
					Tipnum = 0;
				}
				Debug.Log(Tipnum + "num");
				transform.parent.GetComponent<RanhingPanel>().MissionTextTip(GameControer._GameCofig.dailyRandomList[Tipnum].chinaTip);
			}
			else
			{
				if (PlayerPrefs.HasKey(ranhingKey))
				{
					Tipnum = PlayerPrefs.GetInt(ranhingKey);
				}
				else
				{
					Tipnum = 0;
				}
				transform.parent.GetComponent<RanhingPanel>().MissionTextTip(GameControer._GameCofig.dailyRandomList[Tipnum].englishTip);
			}
			GameControer.missionShowInt = GameControer._GameCofig.dailyRandomList[Tipnum].num;
		}
		else if (set_DailyInt == 0)
		{
			GameControer.game_levelType = _DailyDate._levelType;
			GameControer.game_levelBallType = _DailyDate._levelBallType;
			// Tipnum here is the value set during OnEnable.
			GameControer.missionShowInt = GameControer._GameCofig.dailyRandomList[Tipnum].num;
		}
		Debug.Log(set_DailyInt + "set_daily");
		Debug.Log(GameControer.game_levelBallType);
	}

	public string IsNumTwo(int num)
	{
		if (num <= 9)
		{
			// Adding int 0 to a string concatenates, so 5 becomes "05" while 12 stays "12".
			return 0 + num.ToString();
		}
		return num.ToString();
	}

	public IEnumerator timesStart()
	{
		while (time_difference > 0)
		{
			time_difference--;
			// For 75599 seconds: 75599 / 3600 = 20 hours, 75599 / 60 % 60 = 59 minutes, 75599 % 60
			// = 59 seconds, shown as "20:59:59".
			day_text.text = IsNumTwo(time_difference / 3600) + ":" + IsNumTwo(time_difference / 60 % 60) + ":" + IsNumTwo(time_difference % 60);
			yield return new WaitForSeconds(1f);
			// Checked after the wait, so the reset to state 2 with three tries happens when the
			// counter hits 1, one tick before the loop ends at 0.
			if (time_difference <= 1)
			{
				PlayerPrefs.SetInt(daily_numKey, 2);
				everyButton.interactable = true;
				PlayerPrefs.SetInt(count_numKey, 3);
				Num_text.text = PlayerPrefs.GetInt(count_numKey).ToString();
			}
		}
	}
}
