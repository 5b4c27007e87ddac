/*
 * Stores lists edited in the Inspector as a ScriptableObject asset: level timing, random
 * challenges, balls, themes, tasks, saved integers, sign-in entries and audio values. It has no
 * behavior of its own.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// CreateAssetMenu adds an entry to the editor's Create menu that makes a new asset, named
/// GameConfig by default.
/// </summary>
[CreateAssetMenu(fileName = "GameConfig", menuName = "(ScriptableObject) GamecConfig")]
[Serializable]
public class GameCofig :ScriptableObject
{
    //----------时间数据--------
    [Header("时间")]
    public List<DataTimeData> level_data;
    //-------随机数据---
    [Header("随机挑战配置")]
    public List<DailyRandomDate> dailyRandomList;
    //-------球数据-------
    [Header("球解锁配置信息")]
    public List<BallData> ballList = new List<BallData>();

    //-------主题数据
    [Header("主题配置信息")]
    public List<ThemesData> themeList = new List<ThemesData>();
    //存储学员的任务
    [Header("任务信息配置")]
    public List<LevelData> levelList = new List<LevelData>();
    [Header("上次的时间")]
    public List<int> timeInt = new List<int>();
    [Header("保存的值")]
    public List<int> level_TypeInt = new List<int>();
    //------签到
    [Header("签到")]
    public List<SignData> signData_list = new List<SignData>();

    [Header("音效")]
    public List<float> audioSourse_list = new List<float>();


}
