/*
 * Drives the menu's side pages the way a player would, tapping scene paths and then reading texts,
 * sliders, buttons and PlayerPrefs back. The challenge list, the daily challenge, sign-in and the
 * gift bag all depend on four saved times in StringMessage. SetTime writes those times directly,
 * so a test can put a lock, a sign-in or a gift in the past without waiting. Several tests switch
 * to a day-first culture partway through to check that those times still read back as the same
 * day. The last test checks that StringMessage's lists are saved and that a new instance loads
 * them instead of any unsaved edits.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Appending a row name such as MissionItem4 reaches one row of the list; rows are numbered
    /// from 1 in config order.
    /// </summary>
    const string Levels = "Canvas/RanhingPanel/level/Prop_01/Model/";
    const string Signs = "Canvas/SignInPanel/Sign/Prop_01/Model/";

    /// <summary>
    /// The object must be found: a hidden or missing path makes GameObject.Find return null, and
    /// the test fails on a null reference.
    /// </summary>
    static T Get<T>(string path) where T : Component
    {
        return GameObject.Find(path).GetComponent<T>();
    }

    // Saved time entries: 0 daily challenge, 1 sign-in, 2 last play, 3 gift bag.
    static void SetTime(int entry, DateTime time)
    {
        // dateTimeSatr takes the time first and the entry second; the round-trip test at the end
        // shows it saves the entry, so screens opened later read the new time.
        StringMessage.instans.dateTimeSatr(time, entry);
    }

    static void LeaveRound()
    {
        // Quit sits inside the pause panel, so pausing has to come first.
        Tap("Canvas/GamePanel/pauseButton");
        Tap("Canvas/GamePanel/Pause/Quit");
        // Tap already waits one second; this extra second covers the quit's way back to the menu,
        // which the pause test in RoundTests times at 1.6 seconds.
        Host.Run(1f);
    }

    // The menu's challenge button, a level of the list, the prompt's start button.
    static void PlayLevel(int item)
    {
        // Each Tap waits a second, so the list, the level's prompt and the round each finish
        // opening before the next tap.
        Tap("Canvas/StarPanel/RanhingButton");
        Tap(Levels + "MissionItem" + item);
        Tap("Canvas/RanhingPanel/TipPanel/PlayerButton");
    }

    [Fact]
    public void ChallengeLevelPlayedStartsRoundInItsModeWithTargetShown()
    {
        // A classic round first, its jewel picked up: panels first opened while it is hidden
        // keep the jewel found at launch.
        SetTime(2, DateTime.Now);
        // Last play was set to now just before, so the end panel's quit below lands on the menu
        // and not on the sign-in page, which RoundTests' quit test shows opening on a new day.
        RoundTests.StartRound();
        Basket();
        // Sending OnTriggerEnter with the ball's collider plays the ball touching the jewel; the
        // 0.6 seconds let the pickup finish, as the round test checks.
        Host.Send(GameObject.Find("jewel"), "OnTriggerEnter", Scene.Ball().GetComponent<Collider>());
        Host.Run(0.6f);
        RoundTests.EndRound();
        Tap("Canvas/EndPanel/Quit");
        Tap("Canvas/StarPanel/RanhingButton");
        // Row 2 is the death level: its name, its progress out of 50 and a slider whose maximum is
        // that same 50.
        Assert.Equal("Death", Scene.Read(Levels + "MissionItem2/NameText"));
        Assert.Equal("0/50", Scene.Read(Levels + "MissionItem2/NumText"));
        Assert.Equal(50, Get<Slider>(Levels + "MissionItem2/Slider").maxValue);

        // Tapping a row opens the prompt with the level's current goal, here the first goal at
        // progress 0.
        Tap(Levels + "MissionItem2");
        Assert.Equal("Avoid the spikes and score 5 points", Scene.Read("Canvas/RanhingPanel/TipPanel/missionText"));
        Tap("Canvas/RanhingPanel/TipPanel/PlayerButton");

        // Starting hides the prompt and shows the game panel with the goal's count: 0 of the 5
        // points the text asks for.
        Assert.True(Scene.Panel("GamePanel").activeSelf);
        Assert.False(Shown("Canvas/RanhingPanel/TipPanel"));
        Assert.Equal("0/5", Scene.Read("Canvas/GamePanel/MissionShowText"));
        Assert.Equal("Death", Scene.Read("Canvas/GamePanel/MissionTipText"));
        // The death mode shows no clock, matching the untimed case of the clock theory in
        // RoundTests, and its jianCi/upDown object is active.
        Assert.False(Shown("Canvas/GamePanel/Slider"));
        Assert.True(Shown("jianCi/upDown"));
        Basket();
        Assert.Equal("1/5", Scene.Read("Canvas/GamePanel/MissionShowText"));
    }

    [Fact]
    public void ChallengeWonPaysJewelsSavesProgressAndArmsNextGoal()
    {
        // Level 4's first goal needs 3 baskets, shown as 0/3.
        PlayLevel(4);
        Assert.Equal("0/3", Scene.Read("Canvas/GamePanel/MissionShowText"));
        Basket();
        Basket();
        Basket();
        // The third plain basket meets the goal, and the win panel shows.
        Assert.True(Shown("Canvas/GamePanel/WinPanel"));

        // Tap's one second plus two more let the win panel close and the list reopen.
        Tap("Canvas/GamePanel/WinPanel/WinSurf/ContinueButton");
        Host.Run(2f);
        Assert.True(Scene.Panel("RanhingPanel").activeSelf);
        // A plain continue pays 100 jewels, and the list's own counter shows them too.
        Assert.Equal(100, PlayerPrefs.GetInt("jewelKey"));
        Assert.Equal("100", Scene.Read("Canvas/RanhingPanel/gemImage/jewelText"));
        // A win adds 10 to the level's saved progress out of 50, so five wins finish the level;
        // the JSON saved under useLevelKey holds the same 10.
        Assert.Equal("10/50", Scene.Read(Levels + "MissionItem4/NumText"));
        Assert.Contains("\"thisLevelNum\":10", PlayerPrefs.GetString("useLevelKey"));

        // At progress 10 the prompt shows a different goal from the 0/3 one just won.
        Tap(Levels + "MissionItem4");
        Assert.Equal("Bank only: make 3 bank shots", Scene.Read("Canvas/RanhingPanel/TipPanel/missionText"));
    }

    [Fact]
    public void ChallengeWinRewardDoubledByAWatchedAd()
    {
        // With no rewarded ad ready, the double-reward button only raises the AdvertisementTip
        // notice and leaves the win panel up, unpaid.
        PlayLevel(4);
        Basket();
        Basket();
        Basket();
        Tap("Canvas/GamePanel/WinPanel/WinSurf/ContinueButton_1");
        Assert.True(Scene.Panel("AdvertisementTip").activeSelf);
        Assert.True(Shown("Canvas/GamePanel/WinPanel"));

        // Once an ad is ready, the same button pays twice the plain reward: 2 × 100 = 200.
        Polymer.PolyBaseApi.SetRewardReady(true);
        Tap("Canvas/GamePanel/WinPanel/WinSurf/ContinueButton_1");
        Host.Run(2f);
        Assert.True(Scene.Panel("RanhingPanel").activeSelf);
        Assert.Equal(200, PlayerPrefs.GetInt("jewelKey"));
    }

    [Fact]
    public void ChallengeFailedOffersContinueAndReturn()
    {
        // A shot off the board breaks this first goal, so one plain basket and then a bank shot
        // fail the level at 1 of 3.
        PlayLevel(4);
        Basket();
        Basket("Board");
        Assert.True(Shown("Canvas/GamePanel/FailPanel"));
        Assert.Equal("1/3", Scene.Read("Canvas/GamePanel/FailPanel/WinSurf/num_text"));

        // Continue restarts the goal within the same round, with the count back at 0/3.
        Tap("Canvas/GamePanel/FailPanel/WinSurf/ContinueButton");
        Assert.False(Shown("Canvas/GamePanel/FailPanel"));
        Assert.Equal("0/3", Scene.Read("Canvas/GamePanel/MissionShowText"));

        Basket();
        Basket("Board");
        // Return leaves the failed challenge with no jewels, and the level's progress stays at 0.
        Tap("Canvas/GamePanel/FailPanel/WinSurf/ReturnButton");
        Assert.True(Scene.Panel("RanhingPanel").activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("jewelKey"));
        Assert.Equal("0/50", Scene.Read(Levels + "MissionItem4/NumText"));
    }

    [Fact]
    public void ChallengeListShowsSavedProgressArmsGoalByProgressAndClosesFinishedLevels()
    {
        // Progress is set in memory before the list opens: level 1 at 20 of 50, and level 2 at 50,
        // which finishes it.
        StringMessage.instans.useLevelDate.useLevelNumList[0].thisLevelNum = 20;
        StringMessage.instans.useLevelDate.useLevelNumList[1].thisLevelNum = 50;
        Tap("Canvas/StarPanel/RanhingButton");
        Assert.Equal("20/50", Scene.Read(Levels + "MissionItem1/NumText"));
        // The slider shows the same 20, while the finished level's row can no longer be tapped.
        Assert.Equal(20, Get<Slider>(Levels + "MissionItem1/Slider").value);
        Assert.True(Get<Button>(Levels + "MissionItem1").interactable);
        Assert.False(Get<Button>(Levels + "MissionItem2").interactable);

        Tap(Levels + "MissionItem1");
        // At progress 20, level 1 asks for a different goal; GiveButton closes the prompt without
        // starting a round.
        Assert.Equal("Make 5 special shots before time runs out", Scene.Read("Canvas/RanhingPanel/TipPanel/missionText"));
        Tap("Canvas/RanhingPanel/TipPanel/GiveButton");
        Assert.False(Shown("Canvas/RanhingPanel/TipPanel"));
    }

    // Starts the daily challenge from its tile, leaves the round and comes back to the list.
    static void PlayDaily()
    {
        // The daily tile opens the same prompt that a level row does.
        Tap("Canvas/RanhingPanel/Daily");
        Assert.Equal("Swish only: make 3 swish shots", Scene.Read("Canvas/RanhingPanel/TipPanel/missionText"));
        Tap("Canvas/RanhingPanel/TipPanel/PlayerButton");
        Assert.Equal("0/3", Scene.Read("Canvas/GamePanel/MissionShowText"));
        // LeaveRound ends on the menu, so the list is opened again from there.
        LeaveRound();
        Tap("Canvas/StarPanel/RanhingButton");
    }

    [Fact]
    public void DailyChallengeGivesThreeTriesThenLocksUntilADayHasPassed()
    {
        // Two dailies won before a relaunch: the tile goes on from the third.
        PlayerPrefs.SetInt("ranhingKey", 2);
        // A relaunch keeps PlayerPrefs, so the ranhingKey of 2 set above is still there when the
        // list is built.
        Launch(true);
        Tap("Canvas/StarPanel/RanhingButton");
        // NumText shows the tries left, 3 at the start, and opening the list leaves ranhingKey
        // unchanged.
        Assert.Equal("3", Scene.Read("Canvas/RanhingPanel/Daily/NumText"));
        Assert.Equal("Swish only: make 3 swish shots", Scene.Read("Canvas/RanhingPanel/Daily/Text"));
        Assert.Equal(2, PlayerPrefs.GetInt("ranhingKey"));
        PlayDaily();
        // Each start of the daily uses one try even when the round is left early, so 3 becomes 2.
        Assert.Equal("2", Scene.Read("Canvas/RanhingPanel/Daily/NumText"));
        PlayDaily();
        PlayDaily();

        // After the third try the count is 0 and saved, the tile is locked with Daily_01 shown,
        // and its countdown starts just under 24 hours.
        Assert.Equal(0, PlayerPrefs.GetInt("count_numKey"));
        Assert.Equal("0", Scene.Read("Canvas/RanhingPanel/Daily/NumText"));
        Assert.False(Get<Button>("Canvas/RanhingPanel/Daily").interactable);
        Assert.True(Shown("Canvas/RanhingPanel/Daily/Daily_01"));
        Assert.StartsWith("23:59:", Scene.Read("Canvas/RanhingPanel/Daily/Time"));

        // A lock started 25 hours ago has run out, so the reopened list gives the tile back.
        ReopenDailyLockedAt(DateTime.Now.AddHours(-25));
    }

    // The list closed and reopened with the day's lock started at that time: a day on, the tile
    // is open with three tries.
    static void ReopenDailyLockedAt(DateTime locked)
    {
        // Entry 0 is the daily lock; going back to the menu and reopening the list makes it read
        // the entry again.
        SetTime(0, locked);
        Tap("Canvas/RanhingPanel/ReturnButton");
        Tap("Canvas/StarPanel/RanhingButton");
        Assert.True(Get<Button>("Canvas/RanhingPanel/Daily").interactable);
        Assert.Equal("3", Scene.Read("Canvas/RanhingPanel/Daily/NumText"));
    }

    [Fact]
    public void DailyCountdownRunsDownAndItsEndGivesThreeTriesBack()
    {
        // No tries are left and the lock started 86397 seconds ago, so 86400 − 86397 = 3 seconds
        // remain, shown as 00:00:0 followed by the last digit.
        PlayerPrefs.SetInt("count_numKey", 0);
        SetTime(0, DateTime.Now.AddSeconds(-86397));
        Tap("Canvas/StarPanel/RanhingButton");
        Assert.False(Get<Button>("Canvas/RanhingPanel/Daily").interactable);
        Assert.Equal("0", Scene.Read("Canvas/RanhingPanel/Daily/NumText"));
        Assert.StartsWith("00:00:0", Scene.Read("Canvas/RanhingPanel/Daily/Time"));

        // Three seconds later the countdown ends while the list is open: the tile opens, and 3
        // tries are saved back.
        Host.Run(3f);
        Assert.True(Get<Button>("Canvas/RanhingPanel/Daily").interactable);
        Assert.Equal("3", Scene.Read("Canvas/RanhingPanel/Daily/NumText"));
        Assert.Equal(3, PlayerPrefs.GetInt("count_numKey"));

        // Reopened after its end (the day it counted has passed), the tile stays open.
        ReopenDailyLockedAt(DateTime.Now.AddDays(-1));
        // On a day-first device too, locked on the 13th of January.
        DayFirst();
        // A day number of 13 cannot be read as a month, so a time written month first and read day
        // first would not come back as the same day.
        ReopenDailyLockedAt(new DateTime(2020, 1, 13));
    }

    [Fact]
    public void SigningInPaysTheDayAndHidesTheMenuSignButton()
    {
        // On a first launch, day 1 pays 50 and is open, while day 2 is locked.
        Tap("Canvas/StarPanel/SignButton");
        Assert.Equal("50", Scene.Read(Signs + "SignItem1/NumText"));
        Assert.True(Get<Button>(Signs + "SignItem1").interactable);
        Assert.True(Shown(Signs + "SignItem2/Lock"));

        // Signing pays the day's jewels at once and saves the current time into the sign-in entry,
        // entry 1.
        Tap(Signs + "SignItem1");
        Assert.Equal(50, PlayerPrefs.GetInt("jewelKey"));
        Assert.Equal("50", Scene.Read("Canvas/SignInPanel/gemImage/jewelText"));
        Assert.True(Shown(Signs + "SignItem1/Signed"));
        Assert.Equal(DateTime.Now.Day, StringMessage.instans.useDataTimeData.useDataTimeDataList[1].day);

        // Back on the menu, the sign-in button stays hidden for the rest of the day.
        Tap("Canvas/SignInPanel/ReturnButton");
        Assert.True(Scene.Panel("StarPanel").activeSelf);
        Assert.False(Shown("Canvas/StarPanel/SignButton"));
    }

    // Opens the sign-in page with the saved sign-in time (entry 1) set to the given moment.
    static void OpenSignIn(DateTime lastSignIn)
    {
        // The sign-in time is set before the page opens, so the page reads it when it appears.
        SetTime(1, lastSignIn);
        UiContro canvas = GameObject.Find("Canvas").GetComponent<UiContro>();
        // PanelPoP is called directly on the canvas, menu first and then the sign-in page, so the
        // page can be opened even after the menu has hidden its sign-in button; the one second
        // lets both switches settle.
        canvas.PanelPoP("StarPanel");
        canvas.PanelPoP("SignInPanel");
        Host.Run(1f);
    }

    [Fact]
    public void SignInStreakHoldsOnTheSameDayStepsOnceOnTheNextAndRestartsAfterAGap()
    {
        // doubledayKey counts the streak from 0, so a streak of n makes SignItem n+1 the day to
        // sign.
        DayFirst();
        OpenSignIn(new DateTime(2020, 1, 13));
        // Signing sets entry 1 to now, so the next opening, also set to now, falls on the same
        // day.
        Tap(Signs + "SignItem1");
        OpenSignIn(DateTime.Now);
        Assert.Equal(0, PlayerPrefs.GetInt("doubledayKey"));
        Assert.True(Shown(Signs + "SignItem1/Signed"));
        Assert.True(Shown(Signs + "SignItem2/Lock"));
        // Tapping a day already signed pays nothing, and the jewels stay at 50.
        Tap(Signs + "SignItem1");
        Assert.Equal(50, PlayerPrefs.GetInt("jewelKey"));

        // Opened twice after a sign-in yesterday, the streak steps once, to 1, and not twice.
        OpenSignIn(DateTime.Now.AddDays(-1));
        OpenSignIn(DateTime.Now.AddDays(-1));
        Assert.Equal(1, PlayerPrefs.GetInt("doubledayKey"));
        Assert.True(Get<Button>(Signs + "SignItem2").interactable);
        Assert.False(Shown(Signs + "SignItem2/Lock"));
        // Day 2 pays 100, so the jewels reach 50 + 100 = 150.
        Tap(Signs + "SignItem2");
        Assert.Equal(150, PlayerPrefs.GetInt("jewelKey"));

        // A gap of three days drops the streak to 0 and clears day 1's Signed mark.
        OpenSignIn(DateTime.Now.AddDays(-3));
        Assert.Equal(0, PlayerPrefs.GetInt("doubledayKey"));
        Assert.True(Get<Button>(Signs + "SignItem1").interactable);
        Assert.False(Shown(Signs + "SignItem1/Signed"));
        Assert.True(Shown(Signs + "SignItem2/Lock"));

        // From day 4 to the last day (5), then round to day 0 keeping the days signed.
        PlayerPrefs.SetInt("doubledayKey", 4);
        // A streak of 4 and a sign-in yesterday step to 5, which makes SignItem6 the open day.
        OpenSignIn(DateTime.Now.AddDays(-1));
        Tap(Signs + "SignItem6");
        // The next day after the last day wraps the streak to 0, day 6 stays marked as signed, and
        // day 1 opens again.
        OpenSignIn(DateTime.Now.AddDays(-1));
        Assert.Equal(0, PlayerPrefs.GetInt("doubledayKey"));
        Assert.True(Shown(Signs + "SignItem6/Signed"));
        Assert.True(Get<Button>(Signs + "SignItem1").interactable);
    }

    [Fact]
    public void RecordButtonOpensRecordsWithSavedTotals()
    {
        // Seven totals are saved before the menu is used; the records page reads them when it
        // opens.
        PlayerPrefs.SetInt("gameKey", 7);
        PlayerPrefs.SetInt("commonlyKey", 10);
        PlayerPrefs.SetInt("hollowKey", 4);
        PlayerPrefs.SetInt("bankKey", 3);
        PlayerPrefs.SetInt("flopShortKey", 2);
        PlayerPrefs.SetInt("buzzerKey", 1);
        PlayerPrefs.SetInt("doubleKey", 6);
        Tap("Canvas/StarPanel/rosImage");

        Assert.True(Scene.Panel("RecordPanel").activeSelf);
        string totals = "Canvas/RecordPanel/totalNumText";
        Assert.Equal("7", Scene.Read(totals));
        // The goals figure is the sum of the five shot kinds, 10 + 4 + 3 + 2 + 1 = 20, while the
        // double count of 6 and the game count of 7 are shown separately.
        Assert.Equal("20", Scene.Read(totals + "/goalsNumText"));
        Assert.Equal("4", Scene.Read(totals + "/hollowNumText"));
        Assert.Equal("3", Scene.Read(totals + "/bankNumText"));
        Assert.Equal("2", Scene.Read(totals + "/flopNumText"));
        Assert.Equal("1", Scene.Read(totals + "/buzzerNumText"));
        Assert.Equal("6", Scene.Read(totals + "/doubleNumText"));
    }

    // The menu left for the records page and opened again.
    static void ReopenMenu()
    {
        // The menu is left and opened again, so it shows the saved times as they now stand.
        Tap("Canvas/StarPanel/rosImage");
        Tap("Canvas/RecordPanel/ReturmButton");
    }

    [Fact]
    public void GiftBagPays200ThenCountsDownFourHours()
    {
        // The config's gift time lies in the past, so the gift can be taken at launch.
        string gift = "Canvas/StarPanel/Giftbag/Giftbag";
        Assert.True(Get<Button>(gift).interactable);
        // The menu left while the button wobbles and opened again: once the gift is taken, the
        // button rests.
        Host.Run(1.5f);
        // The menu is left after 1.5 seconds of wobbling; once the gift is then taken, the
        // button's angles must settle back to zero.
        ReopenMenu();
        Tap(gift);
        Host.Run(2f);
        Assert.Equal(Vector3.zero, GameObject.Find(gift).transform.localEulerAngles);
        // The gift pays 200, and the button turns off with a countdown that starts just under four
        // hours.
        Assert.Equal(200, PlayerPrefs.GetInt("jewelKey"));
        Assert.Equal("200", Scene.Read("Canvas/StarPanel/jewelText"));
        Assert.False(Get<Button>(gift).interactable);
        Assert.StartsWith("03:59:", Scene.Read("Canvas/StarPanel/Giftbag/Text"));

        // Entry 3 is the gift time; four hours and one second ago is just past the wait, so the
        // gift is back after the menu reopens.
        SetTime(3, DateTime.Now.AddHours(-4).AddSeconds(-1));
        ReopenMenu();
        Assert.True(Get<Button>(gift).interactable);

        // On a day-first device, every saved time on the 13th of January.
        DayFirst();
        // All four times fall on day 13 on a day-first device, and both the gift and the sign-in
        // button must come back.
        for (int entry = 0; entry < 4; entry++)
        {
            SetTime(entry, new DateTime(2020, 1, 13));
        }
        ReopenMenu();
        Assert.True(Get<Button>(gift).interactable);
        Assert.True(Shown("Canvas/StarPanel/SignButton"));
    }

    [Fact]
    public void StringMessageSavesItsListsAndANewInstanceReadsThemBack()
    {
        // The live instance holds one level entry per config level, one sign entry per config
        // sign-in day and four time entries.
        StringMessage saved = StringMessage.instans;
        GameCofig config = Resources.Load<GameCofig>("GameConfig");
        Assert.Equal(config.levelList.Count, saved.useLevelDate.useLevelNumList.Count);
        Assert.Equal(config.signData_list.Count, saved.useSignDate.useSignDatalist.Count);
        Assert.Equal(4, saved.useDataTimeData.useDataTimeDataList.Count);

        // Three changes that are saved: the death level's progress, sign entry 0 signed, and time
        // entry 2.
        saved.addLevelNum(LevelType.death);
        saved.addLevelNumSipnOncick(0);
        saved.dateTimeSatr(new DateTime(2024, 2, 29, 13, 14, 15), 2);
        // Unsaved changes in memory: the new instance must take the saved values.
        saved.useLevelDate.useLevelNumList[1].thisLevelNum = 0;
        saved.useSignDate.useSignDatalist[0].Is_spine = false;
        saved.useDataTimeData.useDataTimeDataList[2].day = 1;

        // A new instance reads what was saved and not the in-memory edits made above.
        StringMessage read = new StringMessage();
        // The death level is entry 1 in config order; one addLevelNum gave it 10, and entry 0
        // stayed at 0.
        Assert.Equal(10, read.useLevelDate.useLevelNumList[1].thisLevelNum);
        Assert.Equal(0, read.useLevelDate.useLevelNumList[0].thisLevelNum);
        // Signing entry 0 sets Is_spine and clears Is_enable.
        Assert.True(read.useSignDate.useSignDatalist[0].Is_spine);
        Assert.False(read.useSignDate.useSignDatalist[0].Is_enable);
        DataTimeData time = read.useDataTimeData.useDataTimeDataList[2];
        // Every field of time entry 2 comes back as written.
        Assert.Equal((2024, 2, 29, 13, 14, 15), (time.year, time.month, time.day, time.time, time.branch, time.second));
    }
}
