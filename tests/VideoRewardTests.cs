/*
 * Exercises every rewarded video path: the life panel, the red envelope panel, the lottery wheel,
 * and the boost and go-on callbacks. Each path either refuses with a fly-text notice or plays an
 * ad. The result then comes back through AndroidGameManager.showVideo and the look-ad source set
 * on UserDataManager. The checks cover the reward granted, the server-side counters on the
 * GameServer.User, and the event names logged to World.Output.
 */
using System.Text.RegularExpressions;
using com.syrodor.match;
using UnityEngine;
using Xunit;

public class VideoRewardTests
{
    /// <summary>
    /// These are path prefixes for the panels under CanvasGlobal, joined with a child name in
    /// World.Find and World.Text.
    /// </summary>
    const string Power = "CanvasGlobal/AddPowerPanel/";
    const string RedBag = "CanvasGlobal/GetRedBagPanel/";
    const string Roll = "CanvasGlobal/RollTablePanel/";

    [Fact]
    public void VideoForALifeAddsOneAndSendsTheAdCount()
    {
        GameServer.User kept = World.Login();
        int lives = InitScript.lifes;

        Program.Click("CanvasGlobal/BottomPanel/Panel/AddPowerBtn");
        Assert.Contains("feed ad shown 600", World.Output);
        Assert.False(World.Find(Power + "CloseBtn").activeSelf);
        // The close button stays hidden while the panel opens and only appears after 3.1 has
        // passed.
        World.Frames(3.1);
        Assert.True(World.Find(Power + "CloseBtn").activeSelf);

        Program.Click(Power + "FreeAddPowerBtn");
        World.Until(() => UserDataManager.GetInstance().GetLastAdCount() == 9, "the ad count comes back");
        Assert.Equal(lives + 1, InitScript.lifes);
        // The server record's ad count must match the count the client now holds (9), which shows
        // that the watched ad was reported.
        Assert.Equal(9, kept.adCount);
    }

    [Fact]
    public void VideoForALifeRefusesFullLivesAndUsedUpAds()
    {
        World.Login();
        Program.Click("CanvasGlobal/BottomPanel/Panel/AddPowerBtn");

        InitScript.lifes = 20;
        Program.Click(Power + "FreeAddPowerBtn");
        Assert.Equal("体力已经满了", World.LastNotice());

        InitScript.lifes = 5;
        UserDataManager.GetInstance().SetLastAdCount(0);
        Program.Click(Power + "FreeAddPowerBtn");
        Assert.Equal("今日广告次数已经用完", World.LastNotice());
        World.Frames(0.2);
        // Neither refusal starts a video, even after 0.2 more, so no "video ad played" line
        // appears.
        Assert.DoesNotContain("video ad played", World.Output);
    }

    [Fact]
    public void VideoForARedEnvelopePaysTheRewardShown()
    {
        GameServer.User kept = World.Login();

        Program.Click("CanvasGlobal/BottomPanel/Panel/RedBagBtn");
        Program.Click(RedBag + "OpenVideoBtn");
        World.Until(() => !World.Find(RedBag + "OpenVideoBtn").activeSelf, "the red envelope arrives");

        Assert.Equal(kept.hongbao, UserDataManager.GetInstance().GetUserMoney());
        // Money is kept in hundredths of a yuan. For example, a hongbao of 250 would show as
        // "余额：2.5元" and "2.5元".
        Assert.Equal("余额：" + kept.hongbao / 100f + "元", World.Text(RedBag + "LastMoney"));
        Assert.Equal(kept.hongbao / 100f + "元", World.Text(RedBag + "CanGetMoneyNum"));
        Assert.Equal("满1元可以提现", World.Text(RedBag + "ManMoneyLb"));
    }

    [Fact]
    public void ClosingTheRedEnvelopeClosesOrPlaysOneAdByTheServersThreshold()
    {
        GameServer.User kept = World.Login();
        Program.Click("CanvasGlobal/BottomPanel/Panel/RedBagBtn");
        World.Frames(3.1);
        // Which way the close button goes depends on the random number. With 0 the panel simply
        // closes; with 100, the second round below, it plays an ad instead.
        UserDataManager.GetInstance().SetRandomNum(0);
        Program.Click(RedBag + "CloseBtn");
        Assert.False(World.Find("CanvasGlobal/GetRedBagPanel").activeSelf);

        Program.Click("CanvasGlobal/BottomPanel/Panel/RedBagBtn");
        World.Frames(3.1);
        UserDataManager.GetInstance().SetRandomNum(100);
        Program.Click(RedBag + "CloseBtn");
        // The ad pays a new red envelope on the server, and the panel stays open to show it.
        World.Until(() => kept.hongbao > 0 && !World.Find(RedBag + "OpenVideoBtn").activeSelf, "the ad pays a red envelope");
        Assert.True(World.Find("CanvasGlobal/GetRedBagPanel").activeSelf);
        // Exactly one close-button ad click is logged, which shows the close played only one ad.
        Assert.Single(Regex.Matches(World.Output, "TK_OPEN_VIDEO_CLICK_NEW_RIGHT: CLOSE_RED_BAG_PANEL_CLICK"));
        Assert.Contains("{TK_OPEN_VIDEO_SUCCESS_NEW: CLOSE_RED_BAG_PANEL_CLICK}", World.Output);
    }

    [Fact]
    public void RedEnvelopeVideoRefusesUsedUpAdsAndLoadsAnAdWhenNoneIsReady()
    {
        World.Login();
        Program.Click("CanvasGlobal/BottomPanel/Panel/RedBagBtn");

        UserDataManager.GetInstance().SetLastAdCount(0);
        Program.Click(RedBag + "OpenVideoBtn");
        Assert.Equal("今日广告次数已经用完", World.LastNotice());

        UserDataManager.GetInstance().SetLastAdCount(1);
        UnityPlayerActivity.videoLoaded = false;
        Program.Click(RedBag + "OpenVideoBtn");
        Assert.Equal("广告没有准备好，请稍后重试", World.LastNotice());
        // When no video is ready, the click shows the notice and also starts a load, which sets
        // videoLoaded back to true.
        Assert.True(UnityPlayerActivity.videoLoaded);
    }

    [Fact]
    public void WheelTurnsToTheServersSlotShowsAndGrantsThatPrize()
    {
        GameServer.User kept = World.Login();
        int lives = InitScript.lifes;
        Program.Click("CanvasGlobal/BottomPanel/Panel/RollTableBtn");
        Assert.Equal("剩余转盘次数：5次", World.Text(Roll + "LastZhuanPanCount"));
        Assert.Contains("banner ad shown", World.Output);

        // World.Fixed(2) makes the server's random slot 2, which is a life prize.
        GameServer.random = new World.Fixed(2);
        Program.Click(Roll + "LotteryBtn");
        World.Until(() => World.Find(Roll + "GetPanel").activeSelf, "the wheel stops");
        // The wheel stops at three full turns backwards (-1080) plus a further 90 for slot 2,
        // giving -1170, checked to one decimal place.
        Assert.Equal(-1080f - 90, World.Find(Roll + "RollBack").transform.localEulerAngles.z, 1);
        Assert.True(World.Find(Roll + "GetPanel/2").activeSelf);
        Assert.Equal(lives + 1, InitScript.lifes);
        Assert.Equal("剩余转盘次数：4次", World.Text(Roll + "LastZhuanPanCount"));

        Program.Click(Roll + "GetPanel/CloseBtn");
        GameServer.random = new World.Fixed(6);
        Program.Click(Roll + "LotteryBtn");
        // Slot 6 pays red envelope money, so the wait lasts until the balance reaches 6 and the
        // slot 6 prize view is shown.
        World.Until(() => World.Find(Roll + "GetPanel").activeSelf && UserDataManager.GetInstance().GetUserMoney() == 6, "the red envelope prize is paid");
        Assert.True(World.Find(Roll + "GetPanel/6").activeSelf);
        Assert.False(World.Find(Roll + "GetPanel/2").activeSelf);

        Program.Click(Roll + "GetPanel/CloseBtn");
        Program.Click(Roll + "CloseBtn");
        Assert.False(World.Find("CanvasGlobal/RollTablePanel").activeSelf);
        // Closing the wheel also closes the banner ad that opened with it.
        Assert.Contains("banner ad closed", World.Output);
    }

    [Fact]
    public void WheelRefusesNoSpinsUsedUpAdsAndAnUnreadyAdWithItsCloseButtonKept()
    {
        World.Login();
        Program.Click("CanvasGlobal/BottomPanel/Panel/RollTableBtn");
        World.Frames(3.1);

        UserDataManager.GetInstance().SetLastZhuanpanNum(0);
        Program.Click(Roll + "LotteryBtn");
        Assert.Equal("转盘次数已经用完，请明日再试", World.LastNotice());

        UserDataManager.GetInstance().SetLastZhuanpanNum(1);
        UserDataManager.GetInstance().SetLastAdCount(0);
        Program.Click(Roll + "LotteryBtn");
        Assert.Equal("今日广告次数已经用完", World.LastNotice());

        UserDataManager.GetInstance().SetLastAdCount(1);
        UnityPlayerActivity.videoLoaded = false;
        Program.Click(Roll + "LotteryBtn");
        Assert.Equal("广告没有准备好，请稍后重试", World.LastNotice());
        // After a refusal because no ad is ready, the wheel's close button is still shown.
        Assert.True(World.Find(Roll + "CloseBtn").activeSelf);
    }

    [Fact]
    public void BoostAndGoOnRewardsComeThroughTheVideoCallback()
    {
        World.Login();
        GameConstants.boostTypeStr = "Boost1";
        // Both sources grant one of the boost named by boostTypeStr, so two runs give Boost1 a
        // count of 2.
        foreach (int source in new[] { GameConstants.CHOOSE_PROP_TO_START, GameConstants.GET_PROP_ON_FAIL })
        {
            UserDataManager.GetInstance().SetLookAdFromType(source);
            AndroidGameManager.showVideo();
            World.Frames(0.1);
        }
        // PlayerPrefs holds the boost count under the boost's name.
        Assert.Equal(2, PlayerPrefs.GetInt("Boost1"));
        Assert.Contains("{TK_OPEN_VIDEO_SUCCESS_NEW: CHOOSE_PROP_TO_START}", World.Output);
        Assert.Contains("{TK_LOOK_VIDEO_TO_GET_PROP_MAP: Boost1}", World.Output);
        Assert.Contains("{TK_OPEN_VIDEO_SUCCESS_NEW: GET_PROP_ON_FAIL}", World.Output);

        World.Find("CanvasGlobal/PreFailed").SetActive(true);
        UserDataManager.GetInstance().SetLookAdFromType(GameConstants.GO_ON_PLAY_TYPE);
        AndroidGameManager.showVideo();
        World.Frames(0.1);
        Assert.False(World.Find("CanvasGlobal/PreFailed").activeSelf);
        // Every showVideo call above logs one show-success event, three calls in all.
        Assert.Equal(3, Regex.Matches(World.Output, "OnEvent TK_VIDEO_SHOW_SUCCESS").Count);
    }
}
