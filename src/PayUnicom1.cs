/*
 * Payment class for PC_UNICOM1 with the same order and result flow as PayOppo, except that only
 * the last three characters of a pay code go to the Java order call. init fetches s_jo and, while
 * they are null, fills only s_payCodes and s_payCodeMoney; starting the SDK is the separate
 * init_sdk call. On success the SDK's payCode is matched back to the full stored code by those
 * three characters. The item is then reported to PayItem.CallBack with flag 0 and logged to
 * TalkingDataSDK as a charge request and success under pay_type Unicom.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class PayUnicom1 : PayBase
{
    /// <summary>
    /// The pending item between PayOrder and the SDK's result; starts at item1.
    /// </summary>
    private static ItemId m_payCode = ItemId.item1;

    public static void init()
    {
        // Fetched before the tables and again in PayOrder, so s_jo is looked up on both paths.
        GetJavaObject();
        if (s_payCodes == null)
        {
            s_payCodes = new Dictionary<int, string>();
            s_payCodes.Add(1, "YOUR_UNICOM_PAYCODE_007");
            s_payCodes.Add(2, "YOUR_UNICOM_PAYCODE_008");
            s_payCodes.Add(3, "YOUR_UNICOM_PAYCODE_009");
            s_payCodes.Add(4, "YOUR_UNICOM_PAYCODE_010");
            s_payCodes.Add(5, "YOUR_UNICOM_PAYCODE_011");
            s_payCodes.Add(6, "YOUR_UNICOM_PAYCODE_012");
            s_payCodes.Add(7, "YOUR_UNICOM_PAYCODE_013");
            s_payCodes.Add(8, "YOUR_UNICOM_PAYCODE_014");
            s_payCodes.Add(9, "YOUR_UNICOM_PAYCODE_015");
            s_payCodes.Add(10, "YOUR_UNICOM_PAYCODE_016");
            Debug.LogError("unicompay1 s_payCodes init finish");
        }

        // Only prices are stored here; no name or description tables are built.
        if (s_payCodeMoney == null)
        {
            s_payCodeMoney = new Dictionary<string, int>();
            s_payCodeMoney.Add("YOUR_UNICOM_PAYCODE_007", 2);
            s_payCodeMoney.Add("YOUR_UNICOM_PAYCODE_008", 2);
            s_payCodeMoney.Add("YOUR_UNICOM_PAYCODE_009", 15);
            s_payCodeMoney.Add("YOUR_UNICOM_PAYCODE_010", 20);
            s_payCodeMoney.Add("YOUR_UNICOM_PAYCODE_011", 2);
            s_payCodeMoney.Add("YOUR_UNICOM_PAYCODE_012", 2);
            s_payCodeMoney.Add("YOUR_UNICOM_PAYCODE_013", 5);
            s_payCodeMoney.Add("YOUR_UNICOM_PAYCODE_014", 5);
            s_payCodeMoney.Add("YOUR_UNICOM_PAYCODE_015", 3);
            s_payCodeMoney.Add("YOUR_UNICOM_PAYCODE_016", 10);
            Debug.LogError("unicompay1 s_payCodeMoney init finish");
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

    public static void PayOrder(ItemId itemId, int count)
    {
        if (itemId >= ItemId.item1 && itemId <= ItemId.item10)
        {
            m_payCode = itemId;
        }

        // The indexer throws for an item number missing from s_payCodes, before the empty check
        // can run.
        string payCode = s_payCodes[(int)m_payCode];
        if (payCode == null || payCode == string.Empty)
        {
            Debug.LogError("get item id error!!!!");
            return;
        }

        // Substring(Length - 3) needs a code of at least three characters; a shorter one throws
        // ArgumentOutOfRangeException.
        string payCodeSub = payCode.Substring(payCode.Length - 3);

        Debug.LogError("item id : " + itemId);
        Debug.LogError("payCode : " + payCode);
        Debug.LogError("payCodeSub : " + payCodeSub);
        Debug.LogError("callBack object name : " + s_target);

        GetJavaObject();
        if (s_jo == null)
        {
            Debug.LogError("s_jo == null");
            return;
        }
        // Only the short code and s_target reach Java; the price stays on the C# side for
        // analytics.
        s_jo.Call("order", payCodeSub, s_target);
    }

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

        string m_payCodeTmp = s_payCodes[(int)m_payCode];
        if (m_payCodeTmp != payCode)
        {
            Debug.LogError("m_payCode != payCode! m_payCode:" + m_payCodeTmp + " payCode:" + payCode);
        }

        // Comparing only the last three characters accepts a short or a full code from the SDK. On
        // a match, payCode becomes the full stored code so the reverse lookup and s_payCodeMoney
        // can find it; otherwise it stays as returned.
        string payCodeSub = payCode.Substring(payCode.Length - 3);
        string m_payCodeTmpSub = m_payCodeTmp.Substring(m_payCodeTmp.Length - 3);
        if (payCodeSub == m_payCodeTmpSub)
        {
            payCode = m_payCodeTmp;
        }

        // Reverse lookup; with no match itemIdInt stays 0, and s_payCodeMoney[payCode] below then
        // throws KeyNotFoundException.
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
        result1["virtual_amount"] = "1";
        result1["pay_type"] = "Unicom";
        TalkingDataSDK.CallOnlyFun(result1);

        JsonData result2 = new JsonData();
        result2["fun_name"] = "TDOnChargeSuccess";
        result2["order_id"] = orderID;
        TalkingDataSDK.CallOnlyFun(result2);
    }

    static private void OnOrderFailed(JsonData data)
    {
        Debug.LogError("OnOrderFailed result:");
        Debug.LogError(data);
        // Reports the pending item with flag 1, regardless of what data contains.
        PayItem.CallBack(m_payCode, 1);
    }

    /// <summary>
    /// Logs only; the game receives no callback for a cancel.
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

        // Non-numeric input makes Convert.ToInt32 throw before PayItem is called.
        int isOpen = System.Convert.ToInt32(result);
        PayItem.CheckSoundStateCallBack(isOpen);
    }
}
