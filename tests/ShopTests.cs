/*
 * Drives the shop, main menu and in-game effects through scripted taps and clicks, then checks
 * saved PlayerPrefs values, displayed texts, toggle states and which panels are open. Shop tests
 * set PlayerPrefs keys such as jewels, best score and shot counters before OpenShop, so the values
 * are in place when the shop lists appear. Items are reached by hierarchy paths built from the
 * Shop, Balls and Themes prefixes and read back through Locked or their Toggle. Behaviour that
 * depends on time is advanced with Host.Run or Host.Frame before each assertion.
 */
using System.Collections.Generic;
using Polymer;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
    /// <summary>
    /// Ends in a slash so child names can be appended directly; for example, Shop + "Exit" gives
    /// "Canvas/ShopPanel/Exit".
    /// </summary>
    const string Shop = "Canvas/ShopPanel/";
    /// <summary>
    /// Root of the ball lists; the groups levelModel, ShowModel and missionModel and the group
    /// counters levelText, ShowText and missionText are addressed under it.
    /// </summary>
    const string Balls = Shop + "Balls/Prop_01/Model/";
    const string Themes = Shop + "Themes/Prop_01/Model/";

    /// <summary>
    /// Shop tests call this only after setting the PlayerPrefs they depend on.
    /// </summary>
    static void OpenShop()
    {
        Tap("Canvas/StarPanel/ShopButton");
    }

    /// <summary>
    /// An item counts as locked when its Lock child is active by its own flag. A wrong path makes
    /// GameObject.Find return null, so the test fails with an exception rather than a false result.
    /// </summary>
    static bool Locked(string item)
    {
        return GameObject.Find(item).transform.Find("Lock").gameObject.activeSelf;
    }

    // The lists show lock state, counters and the chosen ball.
    [Fact]
    public void ShopListsBallsWithLockStateAndCounters()
    {
        // With no keys set, the defaults apply: only BallItem1 is open, and it is the chosen ball.
        OpenShop();
        Assert.False(Locked(Balls + "levelModel/BallItem1"));
        Assert.True(GameObject.Find(Balls + "levelModel/BallItem1").GetComponent<Toggle>().isOn);
        Assert.True(Locked(Balls + "levelModel/BallItem2"));
        // A locked progress ball shows current progress over its requirement; the progress-panel
        // test shows the same pair as slider value over maxValue.
        Assert.Equal("0/3", Scene.Read(Balls + "levelModel/BallItem2/NumText"));
        Assert.Equal("Ball2", Picture(Balls + "levelModel/BallItem2/BallSprite"));
        // A jewel ball shows its price, 3000, in place of a progress counter.
        Assert.Equal("3000", Scene.Read(Balls + "ShowModel/BallItem25/NumText"));
        // Group counters read unlocked over total: 1 of 24 progress balls, 0 of 9 jewel balls and
        // 0 of 6 mission balls.
        Assert.Equal("1/24", Scene.Read(Balls + "levelText/Text"));
        Assert.Equal("0/9", Scene.Read(Balls + "ShowText/Text"));
        Assert.Equal("0/6", Scene.Read(Balls + "missionText/Text"));
    }

    // A progress unlock, chosen, is the ball the next round uses.
    [Fact]
    public void BallUnlockedByProgressAndChosenIsTheOneTheNextRoundUses()
    {
        // A best score of 20 alone is enough to unlock BallItem5.
        PlayerPrefs.SetInt("maxScortKey", 20);
        OpenShop();
        Assert.False(Locked(Balls + "levelModel/BallItem5"));
        // The tap saves the ball's id, 5, and the toggles act as a group, so BallItem1 turns off.
        Tap(Balls + "levelModel/BallItem5");
        Assert.Equal(5, PlayerPrefs.GetInt("ballDataIdKey"));
        Assert.True(GameObject.Find(Balls + "levelModel/BallItem5").GetComponent<Toggle>().isOn);
        Assert.False(GameObject.Find(Balls + "levelModel/BallItem1").GetComponent<Toggle>().isOn);
        Tap(Shop + "Exit");
        // Clicking the menu background starts a round; half a second of run time lets the game
        // panel come up before the ball is checked.
        Scene.Click("Canvas/StarPanel/bg");
        Host.Run(0.5f);
        Assert.True(Scene.Panel("GamePanel").activeSelf);
        Assert.Equal("Ball5", Scene.Ball().name);
    }

    // A locked jewel ball bought with just enough jewels.
    [Fact]
    public void LockedJewelBallBoughtWithEnoughJewelsIsUnlockedAndItsPriceTaken()
    {
        // Exactly the 3000 price of BallItem25, so a successful buy leaves 0; this tests the
        // equal-to-price edge.
        PlayerPrefs.SetInt("jewelKey", 3000);
        OpenShop();
        Tap(Balls + "ShowModel/BallItem25");
        // Tapping a locked jewel ball opens the buy confirmation instead of choosing the ball.
        Assert.True(Shown(Shop + "TipPanel"));
        Tap(Shop + "TipPanel/BuyButton");
        Assert.Equal(0, PlayerPrefs.GetInt("jewelKey"));
        Assert.Equal("0", Scene.Read(Shop + "JewelText"));
        Assert.False(Locked(Balls + "ShowModel/BallItem25"));
        // The jewel group counter moves from 0/9 to 1/9 once the ball is unlocked.
        Assert.Equal("1/9", Scene.Read(Balls + "ShowText/Text"));
        Assert.False(Shown(Shop + "TipPanel"));
    }

    // One jewel short, the not-enough panel opens and nothing is taken.
    [Fact]
    public void LockedJewelBallWithTooFewJewelsOpensNotEnoughPanel()
    {
        // One below the 3000 price, so the buy is refused.
        PlayerPrefs.SetInt("jewelKey", 2999);
        OpenShop();
        Tap(Balls + "ShowModel/BallItem25");
        Tap(Shop + "TipPanel/BuyButton");
        Assert.True(Shown(Shop + "TipNoPanel"));
        Assert.False(Shown(Shop + "TipPanel"));
        Assert.Equal(2999, PlayerPrefs.GetInt("jewelKey"));
        Assert.True(Locked(Balls + "ShowModel/BallItem25"));
    }

    // A locked progress ball shows how far it is; a mission ball leads to the challenges.
    [Fact]
    public void LockedProgressBallShowsProgressPanelAndMissionBallTaskPanel()
    {
        // A gameKey of 2 puts BallItem2 at two of the three it needs, so its progress panel shows
        // a slider at 2 of 3.
        PlayerPrefs.SetInt("gameKey", 2);
        OpenShop();
        Tap(Balls + "levelModel/BallItem2");
        Slider slider = GameObject.Find(Shop + "ShowPanel/ShowSlider").GetComponent<Slider>();
        Assert.Equal(2, slider.value);
        Assert.Equal(3, slider.maxValue);
        Assert.Equal("Ball2", Picture(Shop + "ShowPanel/BallSprite"));
        // The tip is the English unlock text of config entry 1; ballList is read with BallItem2 at
        // index 1.
        Assert.Equal(GameControer._GameCofig.ballList[1].EnglishBallUnlovk, Scene.Read(Shop + "ShowPanel/tip"));
        Tap(Shop + "ShowPanel/ShowButton");
        Assert.False(Shown(Shop + "ShowPanel"));

        // A locked mission ball opens TaskPanel, whose button leaves the shop for RanhingPanel and
        // keeps Ball1 as the ball in use.
        Tap(Balls + "missionModel/BallItem34");
        Assert.True(Shown(Shop + "TaskPanel"));
        Tap(Shop + "TaskPanel/TaskButton");
        Assert.True(Scene.Panel("RanhingPanel").activeSelf);
        Assert.False(Scene.Panel("ShopPanel").activeSelf);
        Assert.Equal("Ball1", Scene.Ball().name);
    }

    // With a score of 20 the menu points at the shop and the shop at ball 5.
    [Fact]
    public void ScoreGuideLeadsFromMenuToBallFive()
    {
        // The same score that unlocks BallItem5 also makes the menu guide appear once the shop has
        // been visited and left.
        PlayerPrefs.SetInt("maxScortKey", 20);
        OpenShop();
        Tap(Shop + "Exit");
        Assert.True(Shown("Canvas/StarPanel/Guide/ShopButton"));
        Tap("Canvas/StarPanel/Guide/ShopButton");
        // The guide's Ball_1 button chooses ball 5 directly and hides Guide_1; leaving the shop
        // afterwards hides the menu guide too.
        Tap(Shop + "Guide_1/Ball_1");
        Assert.Equal(5, PlayerPrefs.GetInt("ballDataIdKey"));
        Assert.False(Shown(Shop + "Guide_1"));
        Tap(Shop + "Exit");
        Assert.False(Shown("Canvas/StarPanel/Guide"));
        Assert.Equal("Ball5", Scene.Ball().name);
    }

    // With 3000 jewels the shop's guide opens the buy panel for ball 25.
    [Fact]
    public void JewelGuideOpensBuyPanelForBallTwentyFive()
    {
        // With exactly the price of ball 25, the shop guide's BallBuy_2 button opens the same
        // TipPanel as tapping the item.
        PlayerPrefs.SetInt("jewelKey", 3000);
        OpenShop();
        Tap(Shop + "Guide_1/BallBuy_2");
        Assert.False(Shown(Shop + "Guide_1"));
        Tap(Shop + "TipPanel/BuyButton");
        Assert.False(Locked(Balls + "ShowModel/BallItem25"));
        Assert.Equal(0, PlayerPrefs.GetInt("jewelKey"));
    }

    // A theme bought takes its price and can then be chosen.
    [Fact]
    public void ThemeBoughtTakesJewelsAndChosenIsSaved()
    {
        // 2500 minus the price leaves 500, so ThemeItem2 costs 2000.
        PlayerPrefs.SetInt("jewelKey", 2500);
        OpenShop();
        // The first tap on a locked theme opens the buy panel; the second tap, once the theme is
        // unlocked, chooses it.
        Tap(Themes + "ThemeItem2");
        Tap(Shop + "TipPanel/BuyButton");
        Assert.Equal(500, PlayerPrefs.GetInt("jewelKey"));
        Assert.Equal("500", Scene.Read(Shop + "JewelText"));
        Assert.False(Locked(Themes + "ThemeItem2"));
        Tap(Themes + "ThemeItem2");
        // The theme id is saved under themeDataiDkey, and the theme toggles act as a group, so
        // ThemeItem1 turns off.
        Assert.Equal(2, PlayerPrefs.GetInt("themeDataiDkey"));
        Assert.True(GameObject.Find(Themes + "ThemeItem2").GetComponent<Toggle>().isOn);
        Assert.False(GameObject.Find(Themes + "ThemeItem1").GetComponent<Toggle>().isOn);
    }

    // The store answers unpaid; jewels and ads stay as they were.
    [Fact]
    public void UnpaidPurchasesLeaveJewelsAndAds()
    {
        // With PayNextPurchase not set, none of the three buys pays out: jewels stay at 100,
        // CleanChaYe is never written and the banner stays.
        PlayerPrefs.SetInt("jewelKey", 100);
        OpenShop();
        Tap(Shop + "TopUp/Recharge_1/Image");
        Tap(Shop + "TopUp/Recharge_2/Image");
        Tap(Shop + "TopUp/Adblock");
        Assert.Equal(100, PlayerPrefs.GetInt("jewelKey"));
        Assert.Equal("100", Scene.Read(Shop + "JewelText"));
        Assert.False(PlayerPrefs.HasKey("CleanChaYe"));
        Assert.False(PolyBaseApi.BannerRemoved);
    }

    // A paid coin_1 adds 3000 jewels, a paid ads_1 takes the banner away.
    [Fact]
    public void PaidPurchasesAddJewelsAndRemoveAds()
    {
        OpenShop();
        // The flag is set before each buy that this test expects to pay.
        UnityPurchasing.PayNextPurchase = true;
        Scene.Click(Shop + "TopUp/Recharge_1/Image");
        // 3.5 seconds of run time pass before the balance is read, so both the saved count and the
        // text are checked after any delayed update.
        Host.Run(3.5f);
        Assert.Equal(3000, PlayerPrefs.GetInt("jewelKey"));
        Assert.Equal("3000", Scene.Read(Shop + "JewelText"));
        // LastSent holds the latest event name: shop_coins1 for the coin pack, then shop_ads for
        // the ad removal.
        Assert.Equal("shop_coins1", PolyBaseApi.LastSent);

        UnityPurchasing.PayNextPurchase = true;
        Tap(Shop + "TopUp/Adblock");
        Assert.Equal(1, PlayerPrefs.GetInt("CleanChaYe"));
        Assert.True(PolyBaseApi.BannerRemoved);
        Assert.Equal("shop_ads", PolyBaseApi.LastSent);
    }

    // No ad ready shows the notice; a watched ad adds 200 jewels.
    [Fact]
    public void NotEnoughPanelAdButtonShowsNoticeOrAddsJewelsForWatchedAd()
    {
        // No jewels are set, so buying BallItem25 fails and opens TipNoPanel, whose advert button
        // is under test.
        OpenShop();
        Tap(Balls + "ShowModel/BallItem25");
        Tap(Shop + "TipPanel/BuyButton");
        Tap(Shop + "TipNoPanel/AdvertButton");
        // With no rewarded ad ready, the AdvertisementTip notice shows and nothing is added.
        Assert.True(Scene.Panel("AdvertisementTip").activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("jewelKey"));

        // Two seconds pass before the reward is made ready; after the second click and three more
        // seconds, the notice is gone and the reward has landed.
        Host.Run(2f);
        PolyBaseApi.SetRewardReady(true);
        Scene.Click(Shop + "TipNoPanel/AdvertButton");
        Host.Run(3f);
        Assert.False(Scene.Panel("AdvertisementTip").activeSelf);
        Assert.Equal(200, PlayerPrefs.GetInt("jewelKey"));
        Assert.Equal("200", Scene.Read(Shop + "JewelText"));
    }

    // Sound off and back to the configured volumes; the Facebook button answers without the service.
    [Fact]
    public void SoundOffAndOnAndFacebookLogin()
    {
        // Muting sets every source to 0. Unmuting gives each source the volume at the same index
        // of audioSourse_list, so the two lists must line up by index.
        AudioSource[] sources = Scene.Panel("StarPanel").GetComponent<StarPanel>().everyAudiosour;
        Scene.Click("Canvas/StarPanel/AudioImage");
        Assert.All(sources, source => Assert.Equal(0, source.volume));
        Scene.Click("Canvas/StarPanel/AudioImage/AudioImage_01");
        List<float> volumes = GameControer._GameCofig.audioSourse_list;
        for (int i = 0; i < sources.Length; i++)
        {
            Assert.Equal(volumes[i], sources[i].volume);
        }

        // The Facebook button leaves the menu panel up even though the service is not there.
        Tap("Canvas/StarPanel/LoginFacebook");
        Assert.True(Scene.Panel("StarPanel").activeSelf);
    }

    // Vibration on makes a swish shake the phone; off it does not.
    [Fact]
    public void VibrationOffAndOn()
    {
        Scene.Click("Canvas/StarPanel/Shake");
        Scene.Click("Canvas/StarPanel/Shake/Shake_1");
        Assert.False(GameControer.Is_shake);
        Scene.Click("Canvas/StarPanel/Shake");
        Assert.True(GameControer.Is_shake);
        // A round is started and the active hoop is passed; one frame later, exactly one vibration
        // has been recorded, because Is_shake was turned back on.
        Scene.Click("Canvas/StarPanel/bg");
        Host.Run(0.5f);
        Scene.Pass(Scene.ActiveHoop());
        Host.Frame();
        Assert.Equal(1, Handheld.vibrations);
    }

    // The coin flight helper, run from a manager's Update, counts up to its total once.
    class CoinsManager : MonoBehaviour
    {
        /// <summary>
        /// The coin flight is driven with each frame's delta time, and its result is kept so the
        /// test can watch for completion.
        /// </summary>
        public CoinsAmt coins;
        public bool finished;

        void Update()
        {
            // Each Update overwrites finished, so it reflects only the latest Run call.
            finished = coins.Run(Time.deltaTime);
        }
    }

    [Fact]
    public void CoinFlightReachesItsTotal()
    {
        // The coin and root are plain objects made for the test; the CoinsAmt constructor gives
        // the root six children, as the next check confirms.
        GameObject coin = Scene.Make("coin", null);
        GameObject root = Scene.Make("coins", null);
        Text label = GameObject.Find("Canvas/StarPanel/jewelText").GetComponent<Text>();
        int arrived = 0, done = 0;
        // The flight goes from the origin to (3, 8, 0), and done counts calls of the completion
        // callback.
        var coins = new CoinsAmt(coin, root, label, Vector3.zero, new Vector3(3, 8, 0), () => done++);
        Assert.Equal(6, root.transform.childCount);
        // Only Init's second argument, 100, is checked, coming back from GetUnitTotal; arrived
        // counts per-coin arrivals, six in the end, one per child.
        coins.Init(40, 100, () => arrived++);
        Assert.True(root.activeSelf);
        CoinsManager manager = Scene.Make("CoinsManager", null, typeof(CoinsManager)).GetComponent<CoinsManager>();
        manager.coins = coins;
        // 0.3 seconds in, the flight is still running; by 1.8 seconds in total it has finished,
        // with a single done call.
        Host.Run(0.3f);
        Assert.False(manager.finished);
        Host.Run(1.5f);
        Assert.True(manager.finished);
        Assert.Equal(100, coins.GetUnitTotal());
        Assert.Equal(6, arrived);
        Assert.Equal(1, done);
        Assert.True(coins.CheckIsFinished());
        // A reverse run that has ended stays at its begin value.
        var timer = new clTimerBetweenValue(1, 0, 10);
        // A step of 2 against a length of 1 ends the reverse run; the next call still returns 0,
        // and the Vector3 form likewise returns Vector3.zero.
        timer.fRunReverse(2);
        Assert.Equal(0, timer.fRunReverse(0.1f));
        var path = new clTimerBetweenValue(1, Vector3.zero, Vector3.one);
        path.vRunReverse(2);
        Assert.Equal(Vector3.zero, path.vRunReverse(0.1f));
    }

    // A slow ball wobbles the net, a fast one the hoop; each comes back to rest.
    [Fact]
    public void BallHitWobblesNetOrHoopAndTheyComeBack()
    {
        GameObject hoop = GameObject.Find("BasketRight");
        Transform net = hoop.transform.Find("BaskeNet");
        Collider ball = Scene.Ball().GetComponent<Collider>();
        // The collision is sent as a message, not simulated, so the ball's velocity at send time
        // decides the case: 5 downward moves only the net, 30 moves the hoop.
        Scene.Ball().GetComponent<Rigidbody>().velocity = new Vector3(0, -5, 0);
        Host.Send(hoop, "OnCollisionEnter", new Collision(ball));
        Host.Run(0.05f);
        Assert.NotEqual(Quaternion.identity, net.localRotation);
        Assert.Equal(Quaternion.identity, hoop.transform.localRotation);
        Host.Run(0.5f);
        Assert.Equal(Quaternion.identity, net.localRotation);

        Scene.Ball().GetComponent<Rigidbody>().velocity = new Vector3(0, -30, 0);
        Host.Send(hoop, "OnCollisionEnter", new Collision(ball));
        Host.Run(0.05f);
        Assert.NotEqual(Quaternion.identity, hoop.transform.localRotation);
        Host.Run(0.5f);
        Assert.Equal(Quaternion.identity, hoop.transform.localRotation);
    }

    // The shadow keeps under the ball and narrows as it rises; the board followers keep under their hoops.
    [Fact]
    public void ShadowAndBoardFollowersTrackTheirTargets()
    {
        Transform shadow = GameObject.Find("BlallPanrt/yingzi").transform;
        // A first frame lets the followers pick up the starting state before the ball moves.
        Host.Frame();
        Scene.Ball().transform.localPosition = new Vector3(3, 1, 0);
        Host.Frame();
        // With the ball at (3, 1, 0), the shadow keeps the ball's x but sits at y -0.6 and z 2.
        Assert.Equal(new Vector3(3, -0.6f, 2), shadow.localPosition);
        Scene.Ball().transform.localPosition = new Vector3(-2, 14, 0);
        Host.Frame();
        Assert.Equal(-2, shadow.localPosition.x);
        // At height 14, the shadow's x scale is 0.5.
        Assert.Equal(0.5f, shadow.localScale.x);

        GameObject hoop = GameObject.Find("BasketLeft");
        hoop.transform.position = new Vector3(-7, 6, 9);
        Host.Frame();
        // BasketLeft at (-7, 6, 9) puts BanLeft at (-7, -9, 15): same x, 15 lower and 6 further
        // back.
        Assert.Equal(new Vector3(-7, -9, 15), GameObject.Find("BanLeft").transform.position);
    }

    // While the sink switch is on the floor sinks and deepens each frame, and stops when off.
    [Fact]
    public void SinkEffectLowersTheFloorWhileOn()
    {
        Transform floor = GameObject.Find("group").transform;
        Vector3 start = floor.localPosition;
        MyTransForm.is_text = true;
        Host.Run(10 / 60f);
        // After ten frames of 1/60 second, the floor is 0.05 lower and its z scale is 1.01;
        // precision 3 allows for float drift.
        Assert.Equal(start.y - 0.05f, floor.localPosition.y, 3);
        Assert.Equal(1.01f, floor.localScale.z, 3);
        MyTransForm.is_text = false;
        Host.Run(10 / 60f);
        // Ten more frames with the switch off leave y where it stopped.
        Assert.Equal(start.y - 0.05f, floor.localPosition.y, 3);
    }

    // The score text's trigger logger names what entered and notes a ball.
    [Fact]
    public void TriggerLoggerLogsWhatEnters()
    {
        var log = new List<string>();
        // Log lines go into a local list; the finally block clears Host.Log so later tests do not
        // write into it.
        Host.Log = log.Add;
        try
        {
            Scene.Click("Canvas/StarPanel/bg");
            Host.Run(0.5f);
            GameObject logger = GameObject.Find("Canvas/GamePanel/textMove");
            // A collider on the jewel object logs its tag but not the fixed ball message, which
            // appears only once the ball's own collider is sent.
            Host.Send(logger, "OnTriggerEnter2D", GameObject.Find("jewel").AddComponent<Collider2D>());
            Assert.Contains(log, line => line.EndsWith("other.tag=jewel"));
            Assert.DoesNotContain("碰到啦", log);
            Host.Send(logger, "OnTriggerEnter2D", Scene.Ball().AddComponent<Collider2D>());
            Assert.Contains("碰到啦", log);
        }
        finally
        {
            Host.Log = null;
        }
    }

    // Progress unlocks by type. LeiJiTeShu adds the four special-shot counters, JieSuo counts
    // the balls already unlocked, and a jewel ball never unlocks from progress (it shows its price).
    [Fact]
    public void UnlocksByProgressType()
    {
        foreach (string key in new[] { "hollowKey", "flopShortKey", "buzzerKey", "bankKey" })
        {
            // Four counters at 5 each give a LeiJiTeShu sum of 20, shown as 20/100 on BallItem24.
            PlayerPrefs.SetInt(key, 5);
        }
        PlayerPrefs.SetInt("jewelKey", 99999);
        OpenShop();
        Assert.False(Locked(Balls + "levelModel/BallItem11"));
        Assert.Equal("20/100", Scene.Read(Balls + "levelModel/BallItem24/NumText"));
        // BallItem18 reads 6/10, so six balls count as unlocked with these settings.
        Assert.Equal("6/10", Scene.Read(Balls + "levelModel/BallItem18/NumText"));
        // Even 99999 jewels leave BallItem25 locked and showing its price.
        Assert.True(Locked(Balls + "ShowModel/BallItem25"));
        Assert.Equal("3000", Scene.Read(Balls + "ShowModel/BallItem25/NumText"));
    }

    // A theme with too few jewels opens the not-enough panel, takes nothing and stays locked.
    [Fact]
    public void ThemeWithTooFewJewelsOpensNotEnoughPanel()
    {
        // 2999 jewels are too few for ThemeItem3, so the buy is refused.
        PlayerPrefs.SetInt("jewelKey", 2999);
        OpenShop();
        Tap(Themes + "ThemeItem3");
        Tap(Shop + "TipPanel/BuyButton");
        Assert.True(Shown(Shop + "TipNoPanel"));
        Assert.Equal(2999, PlayerPrefs.GetInt("jewelKey"));
        Assert.True(Locked(Themes + "ThemeItem3"));
    }
}
