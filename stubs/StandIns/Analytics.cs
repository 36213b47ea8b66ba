// Stand-ins for the analytics services: the TalkingData game analytics SDK (TalkingDataGA, TDGAAccount,
// TDGAVirtualCurrency) and the HotCloud Tracking SDK. Each prints the call it gets.
using System;
using System.Collections.Generic;
using System.Linq;

public static class TalkingDataGA
{
    public static void OnStart(string appId, string channelId)
    {
        Console.WriteLine("[TalkingData] OnStart " + appId + " channel " + channelId);
    }

    public static void OnEvent(string eventId, Dictionary<string, object> eventData)
    {
        Console.WriteLine("[TalkingData] OnEvent " + eventId + " {" + string.Join(", ", eventData.Select(pair => pair.Key + ": " + pair.Value)) + "}");
    }

    public static string GetDeviceId()
    {
        return "device-" + Environment.MachineName;
    }
}

public class TDGAAccount
{
    public static TDGAAccount SetAccount(string accountId)
    {
        Console.WriteLine("[TalkingData] SetAccount " + accountId);
        return new TDGAAccount();
    }

    public void SetGameServer(string gameServer)
    {
        Console.WriteLine("[TalkingData] SetGameServer " + gameServer);
    }
}

public static class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
    {
        Console.WriteLine("[TalkingData] OnChargeRequest " + orderId + " " + iapId + " " + currencyAmount + " " + currencyType);
    }

    public static void OnChargeSuccess(string orderId)
    {
        Console.WriteLine("[TalkingData] OnChargeSuccess " + orderId);
    }
}

public class Tracking
{
    public static readonly Tracking Instance = new Tracking();

    public void init(string appKey, string channelId)
    {
        Console.WriteLine("[Tracking] init " + appKey + " channel " + channelId);
    }

    public void setPrintLog(bool print)
    {
        Console.WriteLine("[Tracking] setPrintLog " + print);
    }

    public void setEvent(string eventName)
    {
        Console.WriteLine("[Tracking] setEvent " + eventName);
    }
}
