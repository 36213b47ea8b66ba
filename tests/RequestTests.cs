/*
 * Covers the request pipeline. A protocol call queues a CreateHttpParam in NetManager.needSend
 * with a numbered key and a server URL, and the reply is stored on that same object. A failed send
 * keeps the reply text but leaves the game state as it was.
 */
using Xunit;

public class RequestTests
{
    [Fact]
    public void RequestIsQueuedNumberedSentAndItsReplyHandled()
    {
        World.Start();
        Singleton<GameTempData>.Instance.opToken = "op1";

        SendProtocolLogic.SendProtocol_PhoneRegister();

        CreateHttpParam queued = NetManager.Instance.needSend[0];
        // The first request after World.Start is expected to get 100001 as its long key.
        Assert.Equal(100001, queued.only_protocol_long_key);
        Assert.StartsWith(World.Server + "/api?key=1001&", queued.getFullPath());
        World.Until(() => queued.isSuccess, "the reply arrives");
        Assert.Contains("\"userId\":\"" + UserDataManager.GetInstance().GetUserId() + "\"", queued.receiveContent);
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
        // No success handler runs, so user money keeps its earlier value of 7 and the Canvas
        // loading panel stays up.
        Assert.True(World.Find("Canvas/loadingPanel").activeSelf);
    }
}
