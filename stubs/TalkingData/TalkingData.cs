// Stand-ins for the TalkingData game analytics SDK: each call that the game makes is recorded in
// TalkingDataGA.events and printed, nothing is sent anywhere.
using System.Collections.Generic;

public enum AccountType
{
    ANONYMOUS,
    REGISTERED,
    SINA_WEIBO,
    QQ,
}

public static class TalkingDataGA
{
    public static readonly List<string> events = new List<string>();

    internal static void Record(string e)
    {
        events.Add(e);
        System.Console.WriteLine("[TalkingData] " + e);
    }

    public static void OnStart(string appId, string channelId) { Record("OnStart " + appId + " " + channelId); }
    public static void OnEnd() { Record("OnEnd"); }
    public static string GetDeviceId() { return System.Environment.MachineName; }

    public static void OnEvent(string eventId, Dictionary<string, object> data)
    {
        // Only the keys of data are recorded and nothing is sent. The TalkingData SDK reports the
        // event with its values.
        Record("OnEvent " + eventId + " " + string.Join(",", data.Keys));
    }
}

public class TDGAAccount
{
    readonly string id;

    TDGAAccount(string id) { this.id = id; }

    public static TDGAAccount SetAccount(string accountId)
    {
        TalkingDataGA.Record("SetAccount " + accountId);
        return new TDGAAccount(accountId);
    }

    public void SetAccountType(AccountType type) { TalkingDataGA.Record(id + " type " + type); }
    public void SetAccountName(string name) { TalkingDataGA.Record(id + " name " + name); }
    public void SetLevel(int level) { TalkingDataGA.Record(id + " level " + level); }
    public void SetGender(Gender gender) { TalkingDataGA.Record(id + " gender " + gender); }
    public void SetAge(int age) { TalkingDataGA.Record(id + " age " + age); }
    public void SetGameServer(string server) { TalkingDataGA.Record(id + " server " + server); }
}

public static class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double amount, string currencyType, double virtualAmount, string paymentType)
    {
        TalkingDataGA.Record("OnChargeRequest " + orderId + " " + iapId + " " + amount + " " + currencyType + " " + virtualAmount + " " + paymentType);
    }

    public static void OnChargeSuccess(string orderId) { TalkingDataGA.Record("OnChargeSuccess " + orderId); }
    public static void OnReward(double virtualAmount, string reason) { TalkingDataGA.Record("OnReward " + virtualAmount + " " + reason); }
}

public static class TDGAItem
{
    public static void OnPurchase(string item, int count, double virtualCurrency) { TalkingDataGA.Record("OnPurchase " + item + " " + count + " " + virtualCurrency); }
    public static void OnUse(string item, int count) { TalkingDataGA.Record("OnUse " + item + " " + count); }
}

public static class TDGAMission
{
    public static void OnBegin(string missionId) { TalkingDataGA.Record("OnBegin " + missionId); }
    public static void OnCompleted(string missionId) { TalkingDataGA.Record("OnCompleted " + missionId); }
    public static void OnFailed(string missionId, string cause) { TalkingDataGA.Record("OnFailed " + missionId + " " + cause); }
}
