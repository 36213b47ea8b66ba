/*
 * Walks through startup and every login route. The first start shows the privacy notice and logs
 * the analytics and tracking setup. A restart that keeps PlayerPrefs skips the notice. Phone,
 * stored-token and WeChat logins are checked against the server's stored user record and the
 * request keys written to World.Output.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartAndLoginTests
{
    [Fact]
    public void StartBringsUpTheAndroidSideAndShowsThePrivacyNoticeOnTheFirstRunOnly()
    {
        World.Start();
        Assert.True(World.Find("Canvas/YinsiPanel").activeSelf);
        Assert.Contains("[TalkingData] OnStart YOUR_TALKINGDATA_APP_ID channel local", World.Output);
        Assert.Contains("[TalkingData] SetAccount " + TalkingDataGA.GetDeviceId(), World.Output);
        Assert.Contains("[Tracking] init YOUR_HOTCLOUD_APP_KEY channel local", World.Output);

        com.syrodor.match.UnityPlayerActivity.videoLoaded = true;
        AndroidGameManager.showVideo();
        World.Frames(0.1);
        Assert.Contains("[Tracking] setEvent event_1", World.Output);

        // Restarting with the same PlayerPrefs shows that the notice is remembered and not shown
        // again.
        World.Start(keepPrefs: true);
        Assert.False(World.Find("Canvas/YinsiPanel").activeSelf);
    }

    [Fact]
    public void PhoneLoginRegistersAndOpensTheGameWithTheUsersData()
    {
        World.Start();
        World.Frames(0.1);
        // The phone pre-verification message is expected within 0.1 of startup, before any button
        // is clicked.
        Assert.Contains("pre-verified", World.Output);

        Program.Click("Canvas/LoginPanel/PhoneLoginBtn");
        World.InGame();

        UserDataManager user = UserDataManager.GetInstance();
        GameServer.User kept = GameServer.users[user.GetUserId()];
        Assert.Equal(kept.token, user.GetLocalToken());
        // Every counter the client keeps must equal the value held in GameServer.users for that
        // user id.
        Assert.Equal((kept.hongbao, kept.withdraw, kept.adCount, kept.zhuanpanCount, kept.randomNum),
            (user.GetUserMoney(), user.GetWithdraw(), user.GetLastAdCount(), user.GetLastZhuanpanNum(), user.GetAdsRandomNum()));
        Assert.Contains("video ad loaded for " + kept.userId, World.Output);
    }

    [Fact]
    public void NextStartLogsInByTheStoredTokenStraightIntoTheGame()
    {
        GameServer.User kept = World.Login();

        World.Start(keepPrefs: true);
        World.InGame();

        Assert.Equal(kept.userId, UserDataManager.GetInstance().GetUserId());
        Assert.Contains("key=1002&userId=" + kept.userId, World.Output);
        // A token login sends key 1002 with the stored user id and never starts phone
        // pre-verification.
        Assert.DoesNotContain("pre-verified", World.Output);
    }

    [Fact]
    public void RefusedStoredTokenStaysOnTheLoginScreen()
    {
        World.Start();
        UserDataManager.GetInstance().SetUserIdToLocal("10001");
        UserDataManager.GetInstance().SetTokenToLocal("wrong");

        World.Until(() => World.Output.Contains("\"status\":401"), "the server refuses the token");
        // The extra 0.2 gives a 401 reply time to be handled before the check that the scene is
        // still "main".
        World.Frames(0.2);

        Assert.Equal("main", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void WeChatLoginOpensTheGameBound()
    {
        World.Start();
        GameTempData.Instance.headTexture = null;

        Program.Click("Canvas/LoginPanel/WXLoginBtn");
        World.InGame();

        // A WeChat login sends key 1003 with an empty userId and token and a code of "wx".
        Assert.Contains("key=1003&userId=&token=&code=wx", World.Output);
        Assert.True(UserDataManager.GetInstance().IsBangWxSta());
        World.Until(() => !GameTempData.Instance.isHeadNull(), "the head image is kept");
        Assert.Equal(1, GameTempData.Instance.headTexture.width);
    }
}
