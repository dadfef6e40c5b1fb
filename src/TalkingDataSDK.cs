/*
 * Wraps the TalkingData game analytics API behind a JSON command interface. init starts the
 * session and registers an anonymous account whose id is the device id plus version. It also sets
 * the static name and version that the later handlers reuse, so it must run first. CallOnlyFun
 * reads fun_name and hands the whole JsonData to the matching private handler. Each handler pulls
 * its own keys and forwards them to TDGAAccount, TDGAVirtualCurrency, TDGAItem, TDGAMission or
 * TalkingDataGA.OnEvent. Unknown fun_name values are ignored.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class TalkingDataSDK {
    /// <summary>
    /// Holds "u" followed by the clock tick count taken at init, and stays empty until init runs.
    /// </summary>
    private static string name = string.Empty;
    private static string version = string.Empty;

	/// <summary>
	/// OnStart receives the code first and the channel second, the reverse of this method's
	/// parameter order.
	/// </summary>
	public static void init(string strChannel, string strCode, string sdkVersion)
	{
        DateTime dt = DateTime.Now;
        name = "u" + (dt.Ticks).ToString();
        version = sdkVersion;
        TalkingDataGA.OnStart(strCode, strChannel);
        string accountId = TalkingDataGA.GetDeviceId() + "_" + version;

        //account为该账号起的一个名字;
        //获取一个TDGAAccount的实例;
        TDGAAccount account = TDGAAccount.SetAccount(accountId);
        account.SetAccountType(AccountType.ANONYMOUS); //设置账号类型;        
        account.SetAccountName(name);   //设置账号名字;
        account.SetLevel(1);   //设置账号等级;
        account.SetGender(Gender.MALE);    //设置账号性别; 
        account.SetAge(0); //设置账号玩家年龄;
        account.SetGameServer("bpserver");
	}

    /// <summary>
    /// Reads fun_name as a string and matches it exactly and case-sensitively.
    /// </summary>
    public static void CallOnlyFun(JsonData data)
    {
        string funName = (string)data["fun_name"];
        if (funName == "TDSetAccount")
        {
            setAccount(data);
        }
        else if (funName == "TDSetLevel")
        {
            setLevel(data);
        }
        else if (funName == "TDOnChargeRequest")
        {
            onChargeRequest(data);
        }
        else if (funName == "TDOnChargeSuccess")
        {
            onChargeSuccess(data);
        }
        else if (funName == "TDOnReward")
        {
            onReward(data);
        }
        else if (funName == "TDOnPurchase")
        {
            onPurchase(data);
        }
        else if (funName == "TDOnUse")
        {
            onUse(data);
        }
        else if (funName == "TDOnMissionBegin")
        {
            onMissionBegin(data);
        }
        else if (funName == "TDOnMissionCompleted")
        {
            onMissionCompleted(data);
        }
        else if (funName == "TDOnMissionFailed")
        {
            onMissionFailed(data);
        }
        else if (funName == "TDOnEvent")
        {
            onEvent(data);
        }

    }

    // 当游戏退出的时候调用
    public static void OnDestory()
    {
        TalkingDataGA.OnEnd();
    }


    /// <summary>
    /// Only level comes from data, and it is cast straight to int; type, gender, age and server are
    /// fixed locals, so the chains below always pick REGISTERED and MALE.
    /// </summary>
    private static void setAccount(JsonData data)
    {
        string accountId = TalkingDataGA.GetDeviceId() + "_" + version;
        int type = 1;
        string name = TalkingDataSDK.name;
        int level = (int)data["level"];
        int gender = 1;
        int age =1;
        string gameServer = "1";

        AccountType accountType;
        if (type == 1)
        {
            accountType = AccountType.REGISTERED;
        }
        else if (type == 2)
        {
            accountType = AccountType.SINA_WEIBO;
        }
        else if (type == 3)
        {
            accountType = AccountType.QQ;
        }
        else
        {
            accountType = AccountType.ANONYMOUS;
        }

        Gender accountGender;
        if (gender == 2)
        {
            accountGender = Gender.FEMALE;
        }
        else
        {
            accountGender = Gender.MALE;
        }

        //account为该账号起的一个名字;
        //获取一个TDGAAccount的实例;
        TDGAAccount account = TDGAAccount.SetAccount(accountId);
        account.SetAccountType(accountType); //设置账号类型;        
        account.SetAccountName(name);   //设置账号名字;
        account.SetLevel(level);   //设置账号等级;
        account.SetGender(accountGender);    //设置账号性别; 
        account.SetAge(age); //设置账号玩家年龄;
        account.SetGameServer(gameServer); //设置账号所在服务器;
    }

    // 需要将等级设置到云端
    private static void setLevel(JsonData data)
    {
        string accountId = TalkingDataGA.GetDeviceId() + "_" + version;
        TDGAAccount account = TDGAAccount.SetAccount(accountId);

        // Here level arrives as a string and is parsed, unlike setAccount; Convert.ToInt32 throws
        // FormatException on non-numeric text.
        string levelStr = (string)data["level"];
        int level = Convert.ToInt32(levelStr); //账号等级;    
        account.SetLevel(level);
    }

    private static void onChargeRequest(JsonData data)
    {
        string orderId =(string)data["order_id"];
        string iapId = (string)data["iap_id"]; //充值名称
        string amountstr = (string)data["amount"];  //充值金额
        double amount = Convert.ToDouble(amountstr);
        string currencyType = (string)data["currency_type"]; //充值类型
        string virtualAmountstr = (string)data["virtual_amount"];
        double virtualAmount = Convert.ToDouble(virtualAmountstr); //获取虚拟币数量
        string payType = (string)data["pay_type"]; //充值方式

        string accountId = TalkingDataGA.GetDeviceId() + "_" + version;
        TDGAAccount account = TDGAAccount.SetAccount(accountId);
        // Each charge request re-registers the account and sets its level to 1 before reporting.
        account.SetLevel(1);

        TDGAVirtualCurrency.OnChargeRequest(orderId, iapId, amount, currencyType, virtualAmount, payType);
    }

    private static void onChargeSuccess(JsonData data)
    {
        string orderId = (string)data["order_id"]; //获取订单号
        TDGAVirtualCurrency.OnChargeSuccess(orderId);
    }

    private static void onReward(JsonData data)
    {
        // ToString on the JsonData lets the amount be sent either as a JSON number or as a numeric
        // string.
        double virtualAmount = Convert.ToDouble(data["virtual_amount"].ToString()); //编辑虚拟币数量，数值可以为负
        string reason = (string)data["reason"]; //获取虚拟币数量奖励
        TDGAVirtualCurrency.OnReward(virtualAmount, reason);
    }

    private static void onPurchase(JsonData data)
    {
        string item = (string)data["item"]; // 物品名称
        // number must be a JSON integer for the int cast, while virtual_currency goes through
        // ToString like onReward's amount.
        int count =(int) data["number"]; //物品数量
        double virtualCurrencyAmount = Convert.ToDouble(data["virtual_currency"].ToString());
        TDGAItem.OnPurchase(item, count, virtualCurrencyAmount);
    }

    private static void onUse(JsonData data)
    {
        string item = (string)data["item"]; 
        int count = (int)data["number"]; //物品数量
        TDGAItem.OnUse(item, count);
    }

    private static void onMissionBegin(JsonData data)
    {
        string missionId = (string)data["mission_id"]; 
        TDGAMission.OnBegin(missionId);
    }

    private static void onMissionCompleted(JsonData data)
    {
        string missionId = (string)data["mission_id"]; 
        TDGAMission.OnCompleted(missionId);
    }

    private static void onMissionFailed(JsonData data)
    {
        string missionId = (string)data["mission_id"]; 
        string cause = (string)data["cause"];
        TDGAMission.OnFailed(missionId, cause);
    }

    private static void onEvent(JsonData data)
    {
        // Re-registers the account with level 1 before sending, as onChargeRequest does.
        string accountId = TalkingDataGA.GetDeviceId() + "_" + version;
        TDGAAccount account = TDGAAccount.SetAccount(accountId);
        account.SetLevel(1);
        string eventId = (string)data["event_id"];
        // Copies every key except fun_name and event_id as a JsonData value, e.g. {fun_name,
        // event_id:"x", stage:3} sends event x with stage = 3.
        Dictionary<string, object> eventData = new Dictionary<string, object>();
        foreach (string key in data.Keys)
        {
            if (key == "fun_name" || key == "event_id")
            {
                continue;
            }
            eventData.Add(key, data[key]);
        }
        TalkingDataGA.OnEvent(eventId, eventData);
    }
}
