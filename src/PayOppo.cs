/*
 * Payment class for PC_OPPO that fills PayBase's static tables and talks to a Java object through
 * s_jo. init builds s_payCodes, which maps item numbers 1 to 10 to pay codes. It also builds
 * s_payCodeMoney, s_payCodeName and s_payCodeDesc, which map each pay code to price, name and
 * description, then starts the SDK. PayOrder records the item in m_payCode and passes all four
 * values plus s_target to the Java order call. The JSON result returns through PayObject.PayResult
 * to PayResult, which dispatches on fun_name. On success the pay code is mapped back to an item,
 * reported to PayItem.CallBack with flag 0, and sent to TalkingDataSDK as a charge request
 * followed by a charge success.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class PayOppo : PayBase
{
    /// <summary>
    /// The pending item, kept across the asynchronous SDK round trip so the failure report and the
    /// success cross-check know what was ordered; starts at item1.
    /// </summary>
    private static ItemId m_payCode = ItemId.item1;

    public static void init()
    {
        // Each table is built only while it is null, so repeated init calls avoid duplicate-key
        // exceptions from Add and leave tables already set on PayBase unchanged.
        if (s_payCodes == null)
        {
            s_payCodes = new Dictionary<int, string>();
            s_payCodes.Add(1, "1001");
            s_payCodes.Add(2, "1002");
            s_payCodes.Add(3, "1003");
            s_payCodes.Add(4, "1004");
            s_payCodes.Add(5, "1005");
            s_payCodes.Add(6, "1006");
            s_payCodes.Add(7, "1007");
            s_payCodes.Add(8, "1008");
            s_payCodes.Add(9, "1009");
            s_payCodes.Add(10, "1010");
            Debug.LogError("andgame s_payCodes init finish");
        }

        if (s_payCodeMoney == null)
        {
            s_payCodeMoney = new Dictionary<string, int>();
            s_payCodeMoney.Add("1001", 2);
            s_payCodeMoney.Add("1002", 2);
            s_payCodeMoney.Add("1003", 15);
            s_payCodeMoney.Add("1004", 20);
            s_payCodeMoney.Add("1005", 2);
            s_payCodeMoney.Add("1006", 2);
            s_payCodeMoney.Add("1007", 5);
            s_payCodeMoney.Add("1008", 5);
            s_payCodeMoney.Add("1009", 3);
            s_payCodeMoney.Add("1010", 10);
			Debug.LogError("andgame s_payCodeMoney init finish");
        }

        if (s_payCodeName == null)
        {
            s_payCodeName = new Dictionary<string, string>();
            s_payCodeName.Add("1001", "复活");
            s_payCodeName.Add("1002", "补充保险");
            s_payCodeName.Add("1003", "购买超级礼包");
            s_payCodeName.Add("1004", "购买土豪礼包");
            s_payCodeName.Add("1005", "补充10000金币");
            s_payCodeName.Add("1006", "补充体力");
            s_payCodeName.Add("1007", "开启猫战机");
            s_payCodeName.Add("1008", "开启狗战机");
            s_payCodeName.Add("1009", "开启牛战机");
            s_payCodeName.Add("1010", "开启羊战机");
            Debug.LogError("andgame s_payCodeName init finish");
        }

        if (s_payCodeDesc == null)
        {
            s_payCodeDesc = new Dictionary<string, string>();
            s_payCodeDesc.Add("1001", "全状态复活");
            s_payCodeDesc.Add("1002", "补充5个保险");
            s_payCodeDesc.Add("1003", "补充80000金币");
            s_payCodeDesc.Add("1004", "补充150000金币");
            s_payCodeDesc.Add("1005", "补充10000金币");
            s_payCodeDesc.Add("1006", "补满体力");
            s_payCodeDesc.Add("1007", "开启猫战机");
            s_payCodeDesc.Add("1008", "开启狗战机");
            s_payCodeDesc.Add("1009", "开启牛战机");
            s_payCodeDesc.Add("1010", "开启羊战机");
            Debug.LogError("andgame s_payCodeDesc init finish");
        }
        // The SDK start runs after the table checks on every init call.
        init_sdk();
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

    /// <summary>
    /// An itemId outside item1 to item10 leaves m_payCode at the previous item, so that item is
    /// ordered instead.
    /// </summary>
    public static void PayOrder(ItemId itemId, int count)
    {
        if (itemId >= ItemId.item1 && itemId <= ItemId.item10)
        {
            m_payCode = itemId;
        }

        // The indexer throws KeyNotFoundException for an item number with no entry, so the check
        // below only catches a stored null or empty code.
        string payCode = s_payCodes[(int)m_payCode];
        if (payCode == null || payCode == string.Empty)
        {
            Debug.LogError("get item id error!!!!");
            return;
        }
        // Price travels as a string; for example, item3 gives payCode "1003" and amount "15".
        string amount = System.Convert.ToString(s_payCodeMoney[payCode]);
        string name = s_payCodeName[payCode];
        string desc = s_payCodeDesc[payCode];

        Debug.LogError("item id : " + itemId);
        Debug.LogError("payCode : " + payCode);
        Debug.LogError("amount : " + amount);
        Debug.LogError("callBack object name : " + s_target);

        GetJavaObject();
        if (s_jo == null)
        {
            Debug.LogError("s_jo == null");
            return;
        }
        // Argument order is pay code, amount, name, description, then s_target as the callback
        // object name.
        s_jo.Call("order", payCode, amount, name, desc, s_target);
    }

    /// <summary>
    /// Any fun_name other than the three handled is ignored.
    /// </summary>
    public static void PayResult(string result)
    {
        JsonData info = LitJson.JsonMapper.ToObject(result);
        string funName = (string)info["fun_name"];

        if (funName == "OnOrderSuccess")
        {
            OnOrderSuccess(info);
        }
        else if (funName == "OnOrderFailed")
        {
            OnOrderFailed(info);
        }
        else if (funName == "OnOrderCancel")
        {
            OnOrderCancel(info);
        }
    }

    static private void OnOrderSuccess(JsonData data)
    {
        Debug.LogError("OnOrderSuccess result:");
        Debug.LogError(data);
        string orderID = (string)data["orderID"];
        string payCode = (string)data["payCode"];

        // A mismatch with the pending item is only logged; the item reported is taken from the
        // SDK's payCode, not from m_payCode.
        string m_payCodeTmp = s_payCodes[(int)m_payCode];
        if (m_payCodeTmp != payCode)
        {
            Debug.LogError("m_payCode != payCode! m_payCode:" + m_payCodeTmp + " payCode:" + payCode);
        }

        // Reverse lookup over s_payCodes; for example, payCode "1007" yields 7, cast to item7
        // below. An unknown code leaves 0, and s_payCodeMoney[payCode] further down then throws.
        int itemIdInt = 0;
        foreach (int itemIdTmp in s_payCodes.Keys)
        {
            string value = s_payCodes[itemIdTmp];
            if (value == payCode)
            {
                itemIdInt = itemIdTmp;
                break;
            }
        }
     
        ItemId itemId = (ItemId)itemIdInt;

        PayItem.CallBack(itemId, 0);

        JsonData result1 = new JsonData();
        result1["fun_name"] = "TDOnChargeRequest";
        result1["order_id"] = orderID;
        result1["iap_id"] = payCode;
        string amount = s_payCodeMoney[payCode].ToString();
        result1["amount"] = amount;
        result1["currency_type"] = "CNY";
        // Currency is always CNY and virtual_amount is always "1", whatever the item.
        result1["virtual_amount"] = "1";
        result1["pay_type"] = "Oppo";
        TalkingDataSDK.CallOnlyFun(result1);

        // The success event carries only the order id, which ties it to the request event sent
        // just before.
        JsonData result2 = new JsonData();
        result2["fun_name"] = "TDOnChargeSuccess";
        result2["order_id"] = orderID;
        TalkingDataSDK.CallOnlyFun(result2);
    }

    static private void OnOrderFailed(JsonData data)
    {
        Debug.LogError("OnOrderFailed result:");
        Debug.LogError(data);
        // Failure reports the pending m_payCode with flag 1, reading nothing from data.
        PayItem.CallBack(m_payCode, 1);
    }

    /// <summary>
    /// Cancel only logs; PayItem.CallBack is not called, so the game gets no result for a cancelled
    /// order.
    /// </summary>
    static private void OnOrderCancel(JsonData data)
    {
        Debug.LogError("OnOrderCancel result:");
        Debug.LogError(data);
    }

    public static void CheckSDKSoundState(string result)
    {
        Debug.LogError("CheckSDKSoundState result:");
        Debug.LogError(result);

        // Convert.ToInt32 throws on a non-numeric string before PayItem is reached.
        int isOpen = System.Convert.ToInt32(result);
        PayItem.CheckSoundStateCallBack(isOpen);
    }
}
