/*
 * Keeps the game's level, seven-day sign-in, timestamp and novice data, and persists each block as
 * a JSON string in PlayerPrefs through LitJson. The constructor loads the GameConfig asset and
 * indexes its lists into dictionaries. It then copies the dictionary values into the use* wrapper
 * objects and replaces each wrapper with its saved version when one exists. Most of the remaining
 * methods edit entries inside those wrappers and then call the matching save method. Other code
 * reaches the data through the lazily created instans singleton.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using LitJson;
using UnityEngine;

public class StringMessage
{
    static StringMessage _stringMessage;

    /// <summary>
    /// 用于存储的用户数据
    /// </summary>
    public Dictionary<string, LevelData> levelDataDIC = new Dictionary<string, LevelData>();

    public Dictionary<int, SignData> SignDataDic = new Dictionary<int, SignData>();//七日签到

    public Dictionary<int, DataTimeData> DataTimeTimeDic = new Dictionary<int, DataTimeData>();//时间

    public UseLevelDate useLevelDate = new UseLevelDate();
    public UseSignDate useSignDate = new UseSignDate();
    public UseDataTimeDate useDataTimeData = new UseDataTimeDate();

    public Novice novice = new Novice();

    /// <summary>
    /// PlayerPrefs keys under which each data block is stored as JSON.
    /// </summary>
    public string useLevelKey = "useLevelKey";

    public string useSipenKey = "useSipenKey";


    public string useDateTimeKey = "useDateTimeKey";

    public string novikeKey = "novikeKey";





    public StringMessage()
    {
        // GameConfig is loaded from Resources on every access in these loops; Dictionary.Add
        // throws ArgumentException if two entries share a levelName, dayNum or id.
        for (int i = 0; i < Resources.Load<GameCofig>("GameConfig").levelList.Count; i++)
        {
            LevelData temp = Resources.Load<GameCofig>("GameConfig").levelList[i];
            levelDataDIC.Add(temp.levelName, temp);
        }
        for (int i = 0; i < Resources.Load<GameCofig>("GameConfig").signData_list.Count; i++)
        {
            SignData temp = Resources.Load<GameCofig>("GameConfig").signData_list[i];
            SignDataDic.Add(temp.dayNum, temp);
        }
        for (int i = 0; i < Resources.Load<GameCofig>("GameConfig").level_data.Count; i++)
        {
            DataTimeData temp = Resources.Load<GameCofig>("GameConfig").level_data[i];
            DataTimeTimeDic.Add(temp.id, temp);
        }
        // novileList
        for (int i = 0; i < novileList.Length; i++)
        {
            // Copies the four slots of novileList in order into the novice fields. Field
            // initializers run before this body, so the array already exists, and readNovike may
            // replace novice afterwards.
            if (i == 0)
            {
                novice.ballInt = novileList[i];
            }
            else if (i == 1)
            {
                novice.moneyInt = novileList[i];
            }
            else if (i == 2)
            {
                novice.tiaoZhanInt = novileList[i];
            }
            else if (i == 3)
            {
                novice.TiaoZhanWanInt = novileList[i];
            }
        }
        // Order matters: the lists are filled from config first, then each read call replaces the
        // whole wrapper with the saved JSON when its key holds a non-empty string.
        // PlayerPrefs.GetString returns an empty string for a missing key, so a first run keeps
        // the config values.
        dicUseLevel();
        dicUseLevelSipn();
        dicUseLevelDateTime();

        readStrig();
        readStrigSign();
        readStrigDateTime();
        readNovike();
    }



    public int[] novileList = new int[4];



    /// <summary>
    /// Blanks the three keys and sets every level count to 0. The three save calls then write the
    /// in-memory wrappers back under the same keys, so the stored result is the current sign-in and
    /// time data with zeroed level counts. The novice key is not touched.
    /// </summary>
    public void saveNull()
    {
        PlayerPrefs.SetString(useDateTimeKey, string.Empty);


        PlayerPrefs.SetString(useLevelKey, string.Empty);

        PlayerPrefs.SetString(useSipenKey, string.Empty);

        for (int i = 0; i < useLevelDate.useLevelNumList.Count; i++)
        {
            LevelData temp = useLevelDate.useLevelNumList[i];
            temp.thisLevelNum = 0;
        }
        saveString();
        saveStringSign();
        saveStringDateTime();
    }
    public void saveString()
    {
        string saveData = JsonMapper.ToJson(useLevelDate);
        // Writes only a non-empty JSON string, so an empty result leaves the previously stored
        // value in place.
        if (saveData != string.Empty)
        {
            PlayerPrefs.SetString(useLevelKey, saveData);
        }
    }
    public void saveNovice()
    {
        string saveData = JsonMapper.ToJson(novice);
        if (saveData != string.Empty)
        {
            PlayerPrefs.SetString(novikeKey, saveData);
        }
    }

    public void saveStringSign()
    {
        string saveData = JsonMapper.ToJson(useSignDate);
        if (saveData != string.Empty)
        {
            PlayerPrefs.SetString(useSipenKey, saveData);
        }
    }
    public void saveStringDateTime()
    {
        string saveData = JsonMapper.ToJson(useDataTimeData);
        if (saveData != string.Empty)
        {
            PlayerPrefs.SetString(useDateTimeKey, saveData);
        }
    }


    public void readNovike()
    {
        string line = PlayerPrefs.GetString(novikeKey);
        if (line != string.Empty)
        {
            novice = JsonMapper.ToObject<Novice>(line);
        }
    }

    public void readStrig()
    {
        string line = PlayerPrefs.GetString(useLevelKey);
        if (line != string.Empty)
        {
            useLevelDate = JsonMapper.ToObject<UseLevelDate>(line);
        }
    }

    public void readStrigSign()
    {
        string line = PlayerPrefs.GetString(useSipenKey);
        if (line != string.Empty)
        {
            useSignDate = JsonMapper.ToObject<UseSignDate>(line);
        }
    }
    public void readStrigDateTime()
    {
        string line = PlayerPrefs.GetString(useDateTimeKey);
        if (line != string.Empty)
        {
            useDataTimeData = JsonMapper.ToObject<UseDataTimeDate>(line);
        }
    }

    /// <summary>
    /// Appends every dictionary value to the list without clearing it first, so each call adds
    /// another full set.
    /// </summary>
    public void dicUseLevel()
    {
        for (int i = 0; i < levelDataDIC.Count; i++)
        {
            KeyValuePair<string, LevelData> temp = levelDataDIC.ElementAt(i);
            useLevelDate.useLevelNumList.Add(temp.Value);
        }
    }
    public void dicUseLevelSipn()
    {
        for (int i = 0; i < SignDataDic.Count; i++)
        {
            KeyValuePair<int, SignData> temp = SignDataDic.ElementAt(i);
            useSignDate.useSignDatalist.Add(temp.Value);
        }
    }
    public void dicUseLevelDateTime()
    {
        for (int i = 0; i < DataTimeTimeDic.Count; i++)
        {
            KeyValuePair<int, DataTimeData> temp = DataTimeTimeDic.ElementAt(i);
            useDataTimeData.useDataTimeDataList.Add(temp.Value);
        }
    }
    /// <summary>
    /// 对应关卡类型积累值增加
    /// </summary>
    /// <param name="levelType"></param>
    public void addLevelNum(LevelType levelType)
    {
        // Adds 10 to every entry of this type and saves after each match.
        for (int i = 0; i < useLevelDate.useLevelNumList.Count; i++)
        {
            LevelData temp = useLevelDate.useLevelNumList[i];

            if (temp.levelType == levelType)
            {
                temp.thisLevelNum += 10;
                saveString();
                Debug.Log(temp.thisLevelNum);
            }
        }
    }
    /// <summary>
    /// 对应关卡类型积累数量统计
    /// </summary>
    /// <param name="levelType"></param>
    public int thisLevelNumTongJi(LevelType levelType)
    {
        // Returns the count of the first entry of this type, or 0 when none matches.
        for (int i = 0; i < useLevelDate.useLevelNumList.Count; i++)
        {
            LevelData temp = useLevelDate.useLevelNumList[i];

            if (temp.levelType == levelType)
            {
                return temp.thisLevelNum;
            }

        }
        return 0;
    }
    /// <summary>
    /// For the entry with this day number, sets Is_spine false and Is_enable true, the reverse of
    /// addLevelNumSipnOncick.
    /// </summary>
    public void addLevelNumSipn(int num)
    {
        for (int i = 0; i < useSignDate.useSignDatalist.Count; i++)
        {
            SignData temp = useSignDate.useSignDatalist[i];

            if (temp.dayNum == num)
            {
                temp.Is_spine = false;
                temp.Is_enable = true;
                saveStringSign();
            }
        }
    }

    /// <summary>
    /// Leaves only the first sign-in entry enabled and clears Is_spine on all entries; spin_zero
    /// sets the same values.
    /// </summary>
    public void addLevelNumSipnTwo()
    {
        for (int i = 0; i < useSignDate.useSignDatalist.Count; i++)
        {
            SignData temp = useSignDate.useSignDatalist[i];
            {
                if (i == 0)
                {
                    temp.Is_spine = false;
                    temp.Is_enable = true;
                }
                else
                {
                    temp.Is_spine = false;
                    temp.Is_enable = false;
                }
            }
        }
        saveStringSign();

    }
    public void addLevelNumSipnOncick(int num)
    {
        for (int i = 0; i < useSignDate.useSignDatalist.Count; i++)
        {
            SignData temp = useSignDate.useSignDatalist[i];

            if (temp.dayNum == num)
            {
                temp.Is_spine = true;
                temp.Is_enable = false;
                saveStringSign();
            }
        }
    }
    public void spin_zero()
    {
        for (int i = 0; i < useSignDate.useSignDatalist.Count; i++)
        {
            if (i == 0)
            {
                SignData temp = useSignDate.useSignDatalist[i];
                temp.Is_spine = false;
                temp.Is_enable = true;
            }
            else
            {
                SignData temp = useSignDate.useSignDatalist[i];
                temp.Is_spine = false;
                temp.Is_enable = false;
            }



        }
        saveStringSign();
    }
    /// <summary>
    /// Writes the same fixed timestamp into every time entry and saves once per entry.
    /// </summary>
    public void dateTime_zero()
    {
        for (int i = 0; i < useDataTimeData.useDataTimeDataList.Count; i++)
        {
            DataTimeData temp = useDataTimeData.useDataTimeDataList[i];
            temp.year = 2018;
            temp.month = 5;
            temp.day = 31;
            temp.time = 5;
            temp.branch = 5;
            temp.second = 5;
            saveStringDateTime();
            Debug.Log(temp.day);
        }
    }

    /// <summary>
    /// Changes and saves only the entry at index num; a num outside the list changes nothing.
    /// </summary>
    public void dateTimeSatr(DateTime time, int num)
    {
        for (int i = 0; i < useDataTimeData.useDataTimeDataList.Count; i++)
        {
            DataTimeData temp = useDataTimeData.useDataTimeDataList[i];
            if (i == num)
            {
                temp.year = time.Year;
                temp.month = time.Month;
                temp.day = time.Day;
                temp.time = time.Hour;
                temp.branch = time.Minute;
                temp.second = time.Second;
                saveStringDateTime();
            }

        }
    }
    /// <summary>
    /// Stores yesterday at the current time; on the first of a month that is the last day of the
    /// month before.
    /// </summary>
    public void theTwoDay()
    {
        for (int i = 0; i < useDataTimeData.useDataTimeDataList.Count; i++)
        {
            DataTimeData temp = useDataTimeData.useDataTimeDataList[i];
            DateTime yesterday = DateTime.Now.AddDays(-1);

            temp.year = yesterday.Year;
            temp.month = yesterday.Month;
            temp.day = yesterday.Day;
            temp.time = DateTime.Now.Hour;
            temp.branch = DateTime.Now.Minute;
            temp.second = DateTime.Now.Second;
            saveStringDateTime();
        }
    }
    public void textlibao()
    {
        // Assumes at least four time entries; fewer throws ArgumentOutOfRangeException. The time
        // 3 h 55 min from now wraps past 59 minutes and 23 hours, and nothing is saved here.
        DataTimeData temp = useDataTimeData.useDataTimeDataList[3];
        DateTime giftTime = DateTime.Now.AddHours(3).AddMinutes(55);
        temp.time = giftTime.Hour;
        temp.branch = giftTime.Minute;
        Debug.Log(temp);
    }


    /// <summary>
    /// Creates the single shared instance on first access, which runs the constructor's config load
    /// and saved-data read.
    /// </summary>
    public static StringMessage instans
    {
        get
        {
            if (_stringMessage == null)
            {
                _stringMessage = new StringMessage();
            }
            return _stringMessage;
        }
    }
}
