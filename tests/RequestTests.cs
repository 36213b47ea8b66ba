using UnityEngine;
using Xunit;

public class RequestTests
{
    [Fact]
    public void LoginIsQueuedNumberedSentAndItsRepliesLandInUserData()
    {
        World.Start();
        new GameObject("AndroidGameManager").AddComponent<AndroidGameManager>();
        Singleton<GameTempData>.Instance.opToken = "op1";
        Singleton<GameTempData>.Instance.token = "tk1";
        Singleton<GameTempData>.Instance.operatorvalue = "CM";

        SendProtocolLogic.SendProtocol_PhoneRegister();

        CreateHttpParam queued = NetManager.Instance.needSend[0];
        Assert.Equal(100001, queued.only_protocol_long_key);
        Assert.StartsWith(World.Server + "/api?key=1001&", queued.getFullPath());
        UserDataManager user = UserDataManager.GetInstance();
        World.Until(() => user.GetWithdraw() > 0, "the user info reply is applied");
        GameServer.User kept = GameServer.users[user.GetUserId()];
        Assert.Equal(kept.token, user.GetServerToken());
        Assert.Equal(kept.userId, user.GetLocalUserId());
        Assert.Equal((kept.hongbao, kept.withdraw, kept.adCount, kept.zhuanpanCount, kept.randomNum),
            (user.GetUserMoney(), user.GetWithdraw(), user.GetLastAdCount(), user.GetLastZhuanPanelNum(), user.GetAdsRandomNum()));
        Assert.Contains("video ad loaded for " + kept.userId, World.Output);
    }

    [Fact]
    public void FailedRequestKeepsItsReplyTextAndIsNotHandled()
    {
        World.Start();
        UserDataManager.GetInstance().SetUserMoney(7);
        CreateHttpParam param = new CreateHttpParam { key = "1011", force_http_path = "/missing" };

        Https.Instance.send(param);
        World.Until(() => param.receiveContent.Length > 0, "the failed reply arrives");

        Assert.False(param.isSuccess);
        Assert.Equal("not found: /missing", param.receiveContent);
        Assert.Equal(7, UserDataManager.GetInstance().GetUserMoney());
    }

    [Fact]
    public void RefusedLoginIsNotApplied()
    {
        World.Start();
        UserDataManager.GetInstance().SetUserIdToLocal("10001");
        UserDataManager.GetInstance().SetTokenToLocal("wrong");
        UserDataManager.GetInstance().SetUserId(null);

        SendProtocolLogic.SendProtocol_LoginOfToken();
        World.Until(() => World.Output.Contains("\"status\":401"), "the server refuses the token");
        World.Frames(0.2);

        Assert.Null(UserDataManager.GetInstance().GetUserId());
    }
}
