/*
 * Covers the cash-out screens. The withdraw panel shows the balance and the WeChat binding state.
 * A withdrawal sends one server order per click and refreshes the balance. Local checks run before
 * anything is sent, and the history list is rebuilt without duplicate rows. Server-side state is
 * set through World.SetOnServer and read back from the GameServer.User order list.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

public class WithdrawTests
{
    const string Money = "CanvasGlobal/GiveMoneyPanel/";
    const string Draw = "CanvasGlobal/GiveMoneyPanel/WithDrawPanel/";

    /// <summary>
    /// Opens the money panel, then the withdraw sub-panel inside it.
    /// </summary>
    static void OpenWithdrawPanel()
    {
        Program.Click("CanvasGlobal/BottomPanel/Panel/GiveMoneyBtn");
        Program.Click(Money + "OpenPanelBtn");
    }

    [Fact]
    public void BindingWeChatFromTheWithdrawPanelMarksItBound()
    {
        World.Login();
        OpenWithdrawPanel();
        Assert.Equal("你尚未绑定提现账户", World.Text(Draw + "WxDesc"));

        Program.Click(Draw + "BangdingBtn");
        World.Until(() => World.Text(Draw + "WxDesc") == "微信已经绑定", "the binding comes back");

        Assert.False(World.Find(Draw + "BangdingBtn").activeSelf);
    }

    [Fact]
    public void WithdrawalGoesToTheServerOncePerClickShowsItsStateAndLowersTheBalance()
    {
        GameServer.User kept = World.Login();
        // The user starts with 250 hundredths of a yuan on the server, and the panels below show
        // the account as WeChat-bound.
        World.SetOnServer(kept, 250, 1);

        Program.Click("CanvasGlobal/BottomPanel/Panel/GiveMoneyBtn");
        World.Frames(3.1);
        Program.Click(Money + "CloseBtn");
        OpenWithdrawPanel();
        // 250 is shown as "余额：2.5元" on the money panel and as "2.5" on the withdraw panel.
        Assert.Equal("余额：2.5元", World.Text(Money + "Text"));
        Assert.Equal("满1元可以提现", World.Text(Money + "CanGetMoneyTx"));
        Assert.Equal(("2.5", "0", "微信已经绑定", "1", "id:" + kept.userId),
            (World.Text(Draw + "LastMoneyTx"), World.Text(Draw + "GotMoneyTx"), World.Text(Draw + "WxDesc"), World.Text(Draw + "WithDrawNum"), World.Text(Draw + "UserIdTx")));

        Program.Click(Draw + "WithdrawNowBtn");
        // One withdrawal of 1 yuan takes the balance from 2.5 to 1.5. The withdrawn total becomes
        // 1 and the status shows as under review.
        World.Until(() => World.Text(Draw + "LastMoneyTx") == "1.5", "the balance is refreshed");
        Assert.Equal("提现审核中...", World.Text(Money + "TxPanel/TxDesc"));
        Assert.Equal("余额：1.5元", World.Text(Money + "Text"));
        Assert.Equal("1", World.Text(Draw + "GotMoneyTx"));
        // One click must create exactly one server order.
        Assert.Single(kept.orders);
    }

    [Fact]
    public void WithdrawalRefusesTooLittleMoneyAndNoBindingAndShowsTheServersRefusal()
    {
        World.Login();
        OpenWithdrawPanel();

        Program.Click(Draw + "WithdrawNowBtn");
        Assert.Equal("达到指定金额才可提现", World.LastNotice());

        UserDataManager.GetInstance().SetUserMoney(100);
        Program.Click(Draw + "WithdrawNowBtn");
        // With 100 in hand the amount check passes, so the next refusal comes from the WeChat
        // binding check.
        Assert.Equal("没有绑定过微信，请先绑定微信", World.LastNotice());

        UserDataManager.GetInstance().SetWXFlag(1);
        Program.Click(Draw + "WithdrawNowBtn");
        World.Until(() => World.Find(Money + "TxPanel").activeSelf, "the server refuses");
        // With both local checks passed, the request reaches the server, and the server's refusal
        // text is shown in TxPanel.
        Assert.Equal("目前提现人数过于火爆，请稍后重试", World.Text(Money + "TxPanel/TxDesc"));
    }

    [Fact]
    public void HistoryListsOneRowAWithdrawalWithLocalTimeAndState()
    {
        GameServer.User kept = World.Login();
        World.SetOnServer(kept, 200, 1);
        SendProtocolLogic.TakeCash();
        SendProtocolLogic.TakeCash();
        World.Until(() => kept.orders.Count == 2, "both withdrawals are made");
        Transform rows = World.Find(Money + "ExchangePanel/Scroll View/Viewport/Content").transform;

        Program.Click("CanvasGlobal/BottomPanel/Panel/GiveMoneyBtn");
        Program.Click(Money + "ExchangeBtn");
        World.Until(() => rows.childCount == 2, "the history comes");
        // A second open of the history should rebuild the list, not add rows to it.
        Program.Click(Money + "ExchangeBtn");
        // Splitting on the log marker gives 3 pieces once it has been logged twice, one for each
        // history reply.
        World.Until(() => World.Output.Split("lst.orderList.Count").Length == 3, "the history comes again");
        World.Frames(0.1);

        Assert.Equal(2, rows.childCount);
        DateTime shown = DateTime.ParseExact(rows.GetChild(0).GetComponent<UnityEngine.UI.Text>().text, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        // The shown time must be in local time, within a minute of now.
        Assert.True(Math.Abs((DateTime.Now - shown).TotalMinutes) < 1);
        Assert.Equal("提现审核中，请耐心等待...", rows.GetChild(1).Find("desc").GetComponent<UnityEngine.UI.Text>().text);
    }
}
