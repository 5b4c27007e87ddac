/*
 * Plays classic and challenge rounds through the Host and Scene helpers: shots are made with
 * Basket, and a round ends when its clock runs out frame by frame and the ball lands on the floor.
 * The tests check the score and combo rules, the saved shot totals, the trail and bloom effects,
 * the hoop swap and the revive offer with and without a rewarded ad. They also check when the
 * interstitial ad plays, pausing, and the back key. PolyBaseApi's ready flags are set by hand to
 * choose which ad path a round takes. The helpers at the end read panels, the clock slider and the
 * effects from fixed scene paths.
 */
using System;
using System.Linq;
using Polymer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The classic round and the screens around it, played as the example plays it.
public class RoundTests : GameTest
{
    [Fact]
    public void RoundFromMenuEndsInFrontWithScoreBestAndJewelsOnceThenPlaysAgain()
    {
        // StartRound leaves the game panel open, with the clock waiting for the first basket.
        StartRound();
        Assert.True(Open("GamePanel"));
        for (int i = 0; i < 3; i++)
        {
            // Three touches and one mouse click, each in its own frame, put four taps into
            // Double_inputKey.
            Host.Press(new Vector3(540, 960, 0));
            Host.Frame();
        }
        // A mouse click, with no touch, is a tap too.
        Host.Press(new Vector3(540, 960, 0), false);
        Host.Frame();
        Assert.Equal(4, PlayerPrefs.GetInt("Double_inputKey"));
        // A swish worth 1 and a bank shot in combo worth 2 give the score of 3 checked at the end.
        Basket();
        Basket("Board");
        GameObject jewel = GameObject.Find("jewel");
        // Picking up the jewel is what puts the 10 jewels into jewelKey.
        Host.Send(jewel, "OnTriggerEnter", Scene.Ball().GetComponent<Collider>());
        Host.Run(0.6f);
        Assert.False(jewel.activeSelf);
        EndRound();
        // No rewarded ad is ready, so no revive offer appears and the end panel comes at once.
        Assert.False(Offer().activeSelf);
        Assert.True(Open("EndPanel") && Open("GamePanel"));
        // While the end panel is up, the canvas sorts at 10.
        Assert.Equal(10, Order());
        Assert.Equal(new[] { "3", "3" }, EndTexts());
        Assert.Equal(10, PlayerPrefs.GetInt("jewelKey"));
        // The ball bounces on, off the board and onto the floor: the round does not end again.
        Scene.Hit(Scene.Part(Scene.ActiveHoop(), "Board"));
        Host.Run(0.6f);
        Floor();

        // PlayeBtn starts a new round after its 1.5-second wait, with the score reset to 0.
        Scene.Click("Canvas/EndPanel/PlayeBtn");
        Host.Run(1.5f);
        Assert.False(Open("EndPanel"));
        Assert.Equal("0", Scene.Read("Canvas/GamePanel/ScoreText"));
        // A rim basket scores 1; the best stays at 3, and no jewel is picked up, so jewelKey stays
        // at 10.
        Basket("Rim");
        EndRound();
        Assert.Equal(new[] { "1", "3" }, EndTexts());
        Assert.Equal(3, PlayerPrefs.GetInt("maxScortKey"));
        Assert.Equal(10, PlayerPrefs.GetInt("jewelKey"));
    }

    [Fact]
    public void ShotKindsScoreByComboAndAddToTheirSavedTotals()
    {
        // Normal shots saved by earlier sessions.
        PlayerPrefs.SetInt("commonlyKey", 5);
        // Each basket in an unbroken run scores its place in the run, and a rim shot breaks the
        // run, so 1 + 2 + 3 + 4 + 1 = 11, and the buzzer basket adds 1 for 12.
        StartRound();
        Basket();
        Shows("1", "Swish", "No combo", "");
        Basket("Board");
        Shows("3", "Bank shot", "Combo", "X  2");
        // A downward speed of 60 is past the 50 that makes a high shot.
        Basket(null, 60);
        Shows("6", "High shot", "Super combo", "X  3");
        Basket(null, 60);
        Basket("Rim");
        Shows("11", "Normal", "No combo", "");
        // The buzzer shot is the basket made after the time-up mask is up, and it takes the mask
        // down again.
        RunOutClock();
        Basket();
        Shows("12", "Buzzer", "No combo", "");
        Assert.False(Mask().activeSelf);
        // commonlyKey reads 6, the 5 saved above plus the one rim shot; every other kind starts
        // from 0 in this test.
        string[] keys = { "hollowKey", "bankKey", "flopShortKey", "commonlyKey", "buzzerKey", "doubleKey", "Double_GaopaoKey" };
        Assert.Equal(new[] { 1, 1, 2, 6, 1, 4, 1 }, keys.Select(PlayerPrefs.GetInt));
    }

    [Fact]
    public void ComboTiersSwitchTrailEffectsAndBloom()
    {
        StartRound();
        Basket();
        Assert.Equal(1, Trail());
        // The glow is taken from the hoop in play now; Basket swaps the hoops, so this is the hoop
        // the board shot below goes through.
        GameObject glow = Scene.ActiveHoop().transform.Find("BaskeNet/Glow").gameObject;
        Basket("Board");
        // A run of two turns on Eff_LianJiBoWen and the glow; a run of three adds Eff_Hui and the
        // bloom's super state.
        Assert.Equal(2, Trail());
        Assert.True(Effect("Eff_LianJiBoWen") && !Effect("Eff_Hui") && glow.activeSelf);
        Basket();
        Assert.Equal(3, Trail());
        Assert.True(Effect("Eff_Hui") && BloomEffect.Instance.Is_super);
        Basket();
        Basket();
        Basket();
        // Six baskets in a run reach the top trail; the rim shot goes back to the plain trail and
        // ends the super bloom.
        Assert.Equal(4, Trail());
        Basket("Rim");
        Assert.Equal(1, Trail());
        Assert.False(BloomEffect.Instance.Is_super);
    }

    [Fact]
    public void BasketSendsTheOtherHoopToItsPlaceAndSwapsTheActiveNet()
    {
        StartRound();
        GameObject right = GameObject.Find("BasketRight");
        GameObject left = GameObject.Find("BasketLeft");
        // Passing the right hoop brings the left hoop to x = -11 within half a second and moves
        // the live net over to it.
        Scene.Pass(right);
        Host.Run(0.5f);
        Assert.Equal(-11f, left.transform.position.x, 3);
        Assert.True(Net(left).enabled && !Net(right).enabled);
        Assert.Same(left, Scene.ActiveHoop());
        // Half a second later the right hoop has moved off to x = 19, and passing the left hoop
        // brings it back to 11.
        Host.Run(0.5f);
        Assert.Equal(19f, right.transform.position.x, 3);
        Scene.Pass(left);
        Host.Run(0.5f);
        Assert.Equal(11f, right.transform.position.x, 3);
        Assert.True(Net(right).enabled && !Net(left).enabled);
        // Past one edge the ball comes in at the other, and stays there.
        foreach (float edge in new[] { 15f, -15f })
        {
            // The ball is placed one unit past each edge, at 16 and -16; after two frames it sits
            // on the opposite edge, at -15 and 15.
            Scene.Ball().transform.position = new Vector3(edge + Math.Sign(edge), 5, 0);
            Host.Frame();
            Host.Frame();
            Assert.Equal(-edge, Scene.Ball().transform.position.x);
        }
    }

    [Fact]
    public void ReviveWithAnAdRefillsTheClockOnceAndTheRoundGoesOn()
    {
        // The reward ad is marked ready before the round, so the revive offer shows when time runs
        // out.
        PolyBaseApi.SetRewardReady(true);
        StartRound();
        Basket("Rim");
        RunOutClock();
        Floor();
        Host.Run(0.2f);
        Assert.True(Offer().activeSelf);
        Assert.False(Open("EndPanel"));
        // Taking the revive hides the offer and the mask and refills the clock to 1.
        Scene.Click("Canvas/GamePanel/IsStar/GuangGaoButton");
        Host.Run(0.5f);
        Assert.False(Offer().activeSelf || Mask().activeSelf);
        Assert.Equal(1f, Clock().value);
        // Eleven seconds later, with no basket made, the round is still going.
        Host.Run(11f);
        Assert.False(Open("EndPanel"));
        Basket("Rim");
        Assert.Equal("2", Scene.Read("Canvas/GamePanel/ScoreText"));
        // The ad is ready again, yet the second time-out brings no offer, because the revive is
        // given once per round.
        PolyBaseApi.SetRewardReady(true);
        EndRound();
        Assert.False(Offer().activeSelf);
        // Both end texts read 2: the score after the two rim shots and the best score for this
        // launch.
        Assert.Equal(new[] { "2", "2" }, EndTexts());
    }

    [Fact]
    public void ReviveOfferWithoutAnAdShowsTheNoticeThenGameOver()
    {
        // The offer appears because an ad is ready; making it unready before the click sends the
        // round down the no-ad path.
        PolyBaseApi.SetRewardReady(true);
        StartRound();
        Basket();
        RunOutClock();
        Floor();
        Host.Frame();
        PolyBaseApi.SetRewardReady(false);
        Scene.Click("Canvas/GamePanel/IsStar/GuangGaoButton");
        Host.Frame();
        Assert.True(Open("AdvertisementTip"));
        // The notice closes the offer within 1.1 seconds, and the end panel follows within another
        // second.
        Host.Run(1.1f);
        Assert.False(Offer().activeSelf || Open("EndPanel"));
        Host.Run(1f);
        Assert.True(Open("EndPanel"));
    }

    [Fact]
    public void ReviveOfferLeftAloneEndsTheRoundWhenItsCountdownRunsOut()
    {
        PolyBaseApi.SetRewardReady(true);
        StartRound();
        Basket();
        RunOutClock();
        Floor();
        // The offer's own countdown ends between 9 and 11.5 seconds after the ball lands.
        Host.Run(9f);
        Assert.False(Open("EndPanel"));
        Host.Run(2.5f);
        Assert.True(Open("EndPanel"));
    }

    [Fact]
    public void EndPanelShopOpensTheShopWithTheBallOffTheCourt()
    {
        StartRound();
        Basket();
        EndRound();
        // Opening the shop from the end panel closes both round panels, and no ball is left in the
        // scene.
        Scene.Click("Canvas/EndPanel/Shop");
        Host.Run(0.5f);
        Assert.True(Open("ShopPanel"));
        Assert.False(Open("EndPanel") || Open("GamePanel"));
        Assert.Null(Scene.Ball());
    }

    [Fact]
    public void EndPanelQuitOpensSignInOnANewDayAndTheMenuOnTheSameDay()
    {
        // Last played yesterday just before midnight, less than a day ago: the play streak steps.
        StringMessage.instans.dateTimeSatr(DateTime.Now.Date.AddSeconds(-1), 2);
        // One second before midnight is less than a day ago but on an earlier calendar day, so the
        // check goes by date and not by 24 hours; the streak steps to 1.
        QuitRoundTo("SignInPanel");
        Assert.Equal(1, PlayerPrefs.GetInt("double_dayKeyTime"));
        Scene.Click("Canvas/SignInPanel/ReturnButton");
        Host.Run(0.7f);
        // The first quit saved today as the last play, so the second quit lands on the menu.
        QuitRoundTo("StarPanel");
        Assert.False(Open("SignInPanel") || Open("GamePanel"));

        // Last played on the 13th of January, on a day-first device: the streak starts again.
        DayFirst();
        StringMessage.instans.dateTimeSatr(new DateTime(2020, 1, 13), 2);
        // A time on day 13, saved month first, must still read back as that long-past day, so the
        // streak resets to 0.
        QuitRoundTo("SignInPanel");
        Assert.Equal(0, PlayerPrefs.GetInt("double_dayKeyTime"));
    }

    // A round played and ended, then the end panel's quit button.
    static void QuitRoundTo(string panel)
    {
        StartRound();
        Basket();
        EndRound();
        Scene.Click("Canvas/EndPanel/Quit");
        Host.Run(0.5f);
        Assert.True(Open(panel));
    }

    [Fact]
    public void InterstitialPlaysAtTheFourthEndAfterTheFirst()
    {
        // The interstitial stays ready through the first four ends and is used at the fifth.
        PolyBaseApi.SetInterstitialReady(true);
        StartRound();
        for (int end = 1; end <= 5; end++)
        {
            Basket();
            EndRound();
            Assert.Equal(end < 5, PolyBaseApi.isInterstitialReady("inter_video"));
            Scene.Click("Canvas/EndPanel/PlayeBtn");
            Host.Run(0.5f);
        }
    }

    [Fact]
    public void PauseFreezesTheRoundResumeGoesOnAndQuitLeavesToTheMenu()
    {
        StartRound();
        Basket();
        Scene.Click("Canvas/GamePanel/pauseButton");
        // While paused, the clock holds its value through a second of frames, and the K key opens
        // no quit dialog.
        float left = Clock().value;
        Host.Run(1f);
        Assert.Equal(left, Clock().value);
        Assert.NotNull(GameObject.Find("Canvas/GamePanel/Pause/BG_01"));
        Host.Key(KeyCode.K);
        Host.Frame();
        Assert.False(Open("QuitPanel"));
        // Pause_01 resumes the round: the pause background goes away and the clock runs down
        // again.
        Scene.Click("Canvas/GamePanel/Pause/Pause_01");
        Host.Run(0.5f);
        Assert.Null(GameObject.Find("Canvas/GamePanel/Pause/BG_01"));
        Assert.True(Clock().value < left);
        Scene.Click("Canvas/GamePanel/pauseButton");
        Scene.Click("Canvas/GamePanel/Pause/Quit");
        // Quitting from pause takes up to 1.6 seconds to reach the menu and leaves timeScale back
        // at 1.
        Host.Run(1.6f);
        Assert.True(Open("StarPanel"));
        Assert.False(Open("GamePanel"));
        Assert.Equal(1f, Time.timeScale);
        // Leaving a round is no sign-in: the menu still offers it.
        Assert.NotNull(GameObject.Find("Canvas/StarPanel/SignButton"));
    }

    [Fact]
    public void BackKeyOpensTheQuitDialogReturnResumesAndKThenQuitLeaves()
    {
        StartRound();
        // Escape opens the quit dialog at sort order 10, and within half a second time is stopped
        // with timeScale at 0.
        Host.Key(KeyCode.Escape);
        Host.Frame();
        Assert.True(Open("QuitPanel"));
        Assert.Equal(10, Order());
        Host.Run(0.5f);
        Assert.Equal(0f, Time.timeScale);
        // ReturnButton undoes both, setting timeScale back to 1 and the order back to 0.
        Scene.Click("Canvas/QuitPanel/ReturnButton");
        Host.Run(0.5f);
        Assert.False(Open("QuitPanel"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0, Order());
        // K opens the same dialog, and QuitButton asks the application to quit, which
        // Application.quitCount counts.
        Host.Key(KeyCode.K);
        Host.Frame();
        Assert.True(Open("QuitPanel"));
        Scene.Click("Canvas/QuitPanel/QuitButton");
        Assert.Equal(1, Application.quitCount);
    }

    [Fact]
    public void ClassicClockRunsFromTheFirstBasketAndStopsAtZero()
    {
        StartRound();
        // Before the first basket, the clock stays full for two seconds.
        Host.Run(2f);
        Assert.Equal(1f, Clock().value);
        Basket();
        float left = Clock().value;
        Host.Run(0.5f);
        // GameControer.Is_pause reads true while the clock runs and false once the clock reaches
        // 0.
        Assert.True(Clock().value < left && GameControer.Is_pause);
        RunOutClock();
        Assert.Equal(0f, Clock().value);
        Assert.False(GameControer.Is_pause);
    }

    // Challenge lists in config order: 1 time limit, 2 death, 3 insane, 4 special ball.
    [Theory]
    [InlineData(1, true)]
    [InlineData(2, false)]
    [InlineData(3, true)]
    [InlineData(4, false)]
    public void ChallengeClockRunsOnlyInTimedModes(int level, bool timed)
    {
        // Scene.Click is used with explicit waits instead of Tap: half a second to open the list,
        // and 0.6 seconds to start the round.
        Scene.Click("Canvas/StarPanel/RanhingButton");
        Host.Run(0.5f);
        Scene.Click("Canvas/RanhingPanel/level/Prop_01/Model/MissionItem" + level);
        Scene.Click("Canvas/RanhingPanel/TipPanel/PlayerButton");
        Host.Run(0.6f);
        // Only timed levels show the clock, and only in those does a basket start it.
        Assert.Equal(timed, Clock().gameObject.activeSelf);
        Basket();
        float left = Clock().value;
        Host.Run(2f);
        Assert.Equal(timed, Clock().value < left);
        // Two seconds are not enough for the time-up mask to show in any of the four levels.
        Assert.False(Mask().activeSelf);
    }

    // From the menu: the start button, then the game screen after its short wait.
    internal static void StartRound()
    {
        // The menu's bg object starts the round; half a second covers the switch to the game
        // panel.
        Scene.Click("Canvas/StarPanel/bg");
        Host.Run(0.5f);
    }

    // Frames until the game shows its time-up mask.
    static void RunOutClock()
    {
        // The 6000-frame cap bounds the wait, so a clock that never ends fails the assertion
        // instead of looping forever.
        for (int i = 0; i < 6000 && !Mask().activeSelf; i++)
        {
            Host.Frame();
        }
        Assert.True(Mask().activeSelf);
    }

    static void Floor()
    {
        // Hitting the group collider plays the ball landing on the floor.
        Scene.Hit(GameObject.Find("group").GetComponent<Collider>());
    }

    internal static void EndRound()
    {
        // Expects no revive offer to follow, so callers either leave the reward ad unready or have
        // already used the revive.
        RunOutClock();
        Floor();
        Host.Run(1.5f);
        Assert.True(Open("EndPanel"));
    }

    static void Shows(string score, string kind, string combo, string times)
    {
        // Collects the score text, the names of the two badge sprites and the multiplier text, in
        // the order Shows takes them.
        string[] shown =
        {
            Scene.Read("Canvas/GamePanel/ScoreText"), Badge("SpeBallImage"), Badge("IsDoubleImage"),
            Scene.Read("Canvas/GamePanel/textMove/doubleNumText"),
        };
        Assert.Equal(new[] { score, kind, combo, times }, shown);
    }

    static string Badge(string image)
    {
        return Picture("Canvas/GamePanel/textMove/" + image);
    }

    static string[] EndTexts()
    {
        return new[] { Scene.Read("Canvas/EndPanel/thisNumText"), Scene.Read("Canvas/EndPanel/maxNumText") };
    }

    // The one ball trail on: 1 plain, 2 combo of two, 3 combo of three to five, 4 six and more.
    static int Trail()
    {
        // Single fails the test unless exactly one of the four trails is on.
        return Enumerable.Range(1, 4).Single(i => Scene.Ball().transform.Find("Eff_TuoWei_" + i).gameObject.activeSelf);
    }

    static bool Effect(string name)
    {
        // The effect is found from Eff_parnt, so one that is switched off reads false instead of
        // failing the lookup.
        return GameObject.Find("Eff_parnt").transform.Find(name).gameObject.activeSelf;
    }

    static bool Open(string name)
    {
        return Scene.Panel(name).activeSelf;
    }

    static GameObject Offer()
    {
        // IsStar under the game panel is the revive offer; it is reached through the panel, so it
        // is found even while hidden.
        return Scene.Panel("GamePanel").transform.Find("IsStar").gameObject;
    }

    static GameObject Mask()
    {
        // bg under the game panel is the time-up mask, found even while hidden.
        return Scene.Panel("GamePanel").transform.Find("bg").gameObject;
    }

    static Slider Clock()
    {
        // The clock slider, whose value runs from 1 down to 0.
        return Scene.Panel("GamePanel").transform.Find("Slider").GetComponent<Slider>();
    }

    static Cloth Net(GameObject hoop)
    {
        // The net's Cloth is enabled only on the hoop in play.
        return hoop.transform.Find("BaskeNet/Plane").GetComponent<Cloth>();
    }

    static int Order()
    {
        // The canvas's sorting order is 10 while the end panel or the quit dialog is up, and 0
        // during play.
        return GameObject.Find("Canvas").GetComponent<Canvas>().sortingOrder;
    }
}
