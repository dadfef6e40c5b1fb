/*
 * Bridges in-game purchases to a native payment object held in s_jo and turns its JSON results
 * back into game events. init must run before PayOrder, since it fills the shared tables
 * s_payCodes (item number to pay code) and s_payCodeMoney (pay code to amount). PayOrder remembers
 * the last valid item and count, then calls the native method named by m_mmF. PayResult dispatches
 * a result on its fun_name; a successful order is mapped back to an item for PayItem.CallBack and
 * reported to TalkingDataSDK as a charge request and a charge success.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class PayYDMM : PayBase
{
	/// <summary>
	/// Each member's name is passed through ToString as the native method name, so renaming a
	/// member changes which Java method is called.
	/// </summary>
	public enum mmFunc
	{
		order_n,
		order_time,
		query,
		unsubscribe
	}
	
	static PayYDMM.mmFunc m_mmF;

	static PayBase.ItemId m_payCode = PayBase.ItemId.item1;
	/// <summary>
	/// Only a positive count replaces it, so 0 or a negative count reuses the previous value, which
	/// starts at 1.
	/// </summary>
	static int m_count = 1;
	
	static bool m_isNextCycle = false;

    /// <summary>
    /// Fetches the native object and builds both tables; each table is filled only while null, so
    /// repeat calls keep the existing entries.
    /// </summary>
    public static void init()
    {
        GetJavaObject();
        if (s_payCodes == null)
        {
            s_payCodes = new Dictionary<int, string>();
            s_payCodes.Add(1,"30000883723801");
            s_payCodes.Add(2,"30000883723802");
            s_payCodes.Add(3, "30000883723803");
            s_payCodes.Add(4,"30000883723804");
            s_payCodes.Add(5,"30000883723805");
            s_payCodes.Add(6,"30000883723806");
            s_payCodes.Add(7,"30000883723807");
            s_payCodes.Add(8,"30000883723808");
            s_payCodes.Add(9,"30000883723809");
            s_payCodes.Add(10, "30000883723810");
            Debug.LogError("mm s_payCodes init finish");
        }

        if (s_payCodeMoney==null)
        {
            s_payCodeMoney = new Dictionary<string,int>();
            s_payCodeMoney.Add("30000883723801",2);
            s_payCodeMoney.Add("30000883723802",2);
            s_payCodeMoney.Add("30000883723803",15);
            s_payCodeMoney.Add("30000883723804",20);
            s_payCodeMoney.Add("30000883723805",2);
            s_payCodeMoney.Add("30000883723806",2);
            s_payCodeMoney.Add("30000883723807",5);
            s_payCodeMoney.Add("30000883723808",5);
            s_payCodeMoney.Add("30000883723809",3);
            s_payCodeMoney.Add("30000883723810",10);
            Debug.LogError("mm s_payCodeMoney init finish");
        }
   }

    public static void init_sdk()
    {
        Debug.LogError("init_sdk==");
        GetJavaObject();
        if (s_jo != null)
        {
            s_jo.Call("init_sdk");
        }
        else
        {
            Debug.LogError("init_sdk s_jo == null");
        }
    }

	public static void PayOrder(PayBase.ItemId itemId,int count)
	{
        // An item outside 1 to 10 keeps the previously chosen m_payCode, e.g. PayOrder((ItemId)12,
        // 3) after an order for item 2 orders item 2 with count 3.
        if ((int)itemId >= 1 &&
			(int)itemId <= 10)
        {
			m_payCode = itemId;
        }
        if(count > 0)
        {
            m_count = count;
        }

        Debug.LogError("PayOrder itemId" + itemId.ToString() + " count:" + count + " m_mmF:" + m_mmF.ToString());
        // The lookup uses m_payCode rather than itemId, so only a value that passed the range
        // check above reaches it.
        string itemCode = s_payCodes[(int)m_payCode];
		if(itemCode == null || itemCode == string.Empty)
		{
            Debug.LogError("get item id error!!!!");
			return;
		}

        string name = m_mmF.ToString();
        Debug.LogError("mm function name : " + name);
        Debug.LogError("item id : " + itemCode);
        Debug.LogError("callBack object name : " + s_target);
        Debug.LogError("buy count : " + m_count);
        GetJavaObject();
        if (s_jo == null)
        {
            Debug.LogError("s_jo == null");
            return;
        }
        // The argument lists differ: every call starts with the pay code and s_target, then
        // order_n adds the count, order_time adds the count, m_isNextCycle and an empty string,
        // query adds an empty string, and unsubscribe adds nothing.
        switch (m_mmF)
        {
            case mmFunc.order_n:
                s_jo.Call(name, itemCode, s_target, m_count);
                break;
            case mmFunc.order_time:
                s_jo.Call(name, itemCode, s_target, m_count, m_isNextCycle,string.Empty);
                break;
            case mmFunc.query:
                s_jo.Call(name, itemCode, s_target, string.Empty);
                break;
            case mmFunc.unsubscribe:
                s_jo.Call(name, itemCode, s_target);
                break;
            default:
                Debug.LogError("please select a mm function");
                break;
        }

	}

    /// <summary>
    /// Parses the result JSON and dispatches on its fun_name field; names not listed fall through
    /// and do nothing, and a JsonException is logged instead of thrown.
    /// </summary>
    public static void PayResult(string result)
    {
        try
        {
            Debug.LogError("PayResult:" + result);
            JsonData jd = JsonMapper.ToObject(result);
            string retFun = (string)jd["fun_name"];
            Debug.LogError("retFun:=========================" + retFun);
            Debug.LogError(jd);
            switch (retFun)
            {
                case "OnHasAuth":
                    OnHasAuth(jd);
                    break;
                case "OnOrderSuccess":
                    OnOrderSuccess(jd);
                    break;
                case "OnOrderFailed":
                    OnOrderFailed(jd);
                    break;
                case "OnUnsubSuccess":
                    OnUnsubSuccess(jd);
                    break;
                case "OnUnsubFailde":
                    OnUnsubFailde(jd);
                    break;
                case "OnQuerySuccess":
                    OnQuerySuccess(jd);
                    break;
                case "OnQueryFailed":
                    OnQueryFailed(jd);
                    break;
                default:
                    break;
            }
        }
        catch (JsonException je)
        {
            Debug.LogError(je.ToString());
        }
    }

	static void OnHasAuth(JsonData data)
	{
        Debug.LogError("OnHasAuth result:");
        Debug.LogError(data);
	}

	static void OnOrderSuccess(JsonData data)
	{
        Debug.LogError("OnOrderSuccess result:");
        Debug.LogError(data);
      
        string orderID = (string)data["orderID"];
        string tradeID = (string)data["tradeID"];
        string payCode = (string)data["payCode"];
        string orderType = (string)data["orderType"];
        string leftDay = (string)data["leftDay"];


        // A mismatch with the last ordered item is only logged; the granted item comes from the
        // returned payCode below.
        string tCode = s_payCodes[(int)m_payCode];
        if (tCode != payCode)
        {
            Debug.LogError("m_payCode != payCode! m_payCode:" + tCode + " payCode:" + payCode);
        }

        //支付成功，获取payCode对应itemId
        int itemId = 0;
        // Reverse lookup of payCode in s_payCodes; if nothing matches, itemId stays 0 and ItemId 0
        // is passed to the callback.
        foreach (int i in s_payCodes.Keys)
        {
            string t_payCode = s_payCodes[i];
            if (t_payCode == payCode)
            {
                itemId = i;
                break;
            }
        }

        PayBase.ItemId itemIdRe = (PayBase.ItemId)itemId;
        // Result 0 reports success, matching the 1 that OnOrderFailed sends.
        PayItem.CallBack(itemIdRe, 0);


        //TalkingData需求，充值时发起的charge请求
        JsonData jd = new JsonData();
        jd["fun_name"] = "TDOnChargeRequest";
        jd["order_id"] = orderID;
        jd["iap_id"] = payCode;//ITEM ID
        // The amount comes from s_payCodeMoney, e.g. item 3's pay code maps to 15 and is sent as
        // the string "15".
        jd["amount"] = s_payCodeMoney[payCode].ToString();
        jd["currency_type"] = "CNY";
        jd["virtual_amount"] = "1";
        jd["pay_type"] = "YDMM";
        TalkingDataSDK.CallOnlyFun(jd);


        //TalkingData需求，充值成功
        JsonData jd1 = new JsonData();
        // The success event follows immediately, using the same order_id as the request.
        jd1["fun_name"] = "TDOnChargeSuccess";
        jd1["order_id"] = orderID;
        TalkingDataSDK.CallOnlyFun(jd1);
	}

	static void OnOrderFailed(JsonData data)
	{
        Debug.LogError("OnOrderFailed result:");
        Debug.LogError(data);
		// The failure data isn't parsed for an item, so the remembered m_payCode is reported with
		// result 1.
		PayItem.CallBack(m_payCode, 1);
	}

	static void OnUnsubSuccess(JsonData data)
	{
        Debug.LogError("OnUnsubSuccess result:");
        Debug.LogError(data);
	}

	static void OnUnsubFailde(JsonData data)
	{
        Debug.LogError("OnUnsubFailde result:");
        Debug.LogError(data);
	}

	static void OnQuerySuccess(JsonData data)
	{
        Debug.LogError("OnQuerySuccess result:");
        Debug.LogError(data);
	}

	static void OnQueryFailed(JsonData data)
	{
        Debug.LogError("OnQueryFailed result:");
        Debug.LogError(data);
	}
}
