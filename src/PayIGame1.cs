/*
 * Channel adapter for IGame1. init fills the shared PayBase tables, and PayOrder sends the full
 * item code with the callback name to the Java activity. PayResult parses the JSON reply and
 * routes it by fun_name. Unlike PayAndGame and PayIGame2, init takes a flag and does not fetch the
 * Java object; PayOrder does that before ordering. Success tells PayItem.CallBack the item with
 * status 0 and reports charge events through TalkingDataSDK.CallOnlyFun; failure reports the last
 * ordered item with status 1.
 */
using System.Collections.Generic;

using UnityEngine;
using LitJson;

public class PayIGame1 : PayBase {
	private static ItemId m_payCode = ItemId.item1;

	public static void init(int flag) {
		// Both branches fill the same tables, and they run only while the shared PayBase tables
		// are still null.
		if(flag==0){
		if(null == s_payCodes) {
			s_payCodes = new Dictionary<int, string>();
			s_payCodes.Add((int)ItemId.item1, "5130812");
			s_payCodes.Add((int)ItemId.item2, "5130813");
			s_payCodes.Add((int)ItemId.item3, "5130814");
			s_payCodes.Add((int)ItemId.item4, "5130815");
			s_payCodes.Add((int)ItemId.item5, "5130816");
			// item5 and item6 share one code, so s_payCodeMoney holds nine entries for ten items.
			s_payCodes.Add((int)ItemId.item6, "5130816");
			s_payCodes.Add((int)ItemId.item7, "5130817");
			s_payCodes.Add((int)ItemId.item8, "5130818");
			s_payCodes.Add((int)ItemId.item9, "5130819");
			s_payCodes.Add((int)ItemId.item10, "5130820");
			Debug.LogError("andgame s_payCodes init finish");
		}

		if(null == s_payCodeMoney) {
			s_payCodeMoney = new Dictionary<string, int>();
			s_payCodeMoney.Add("5130812", 2);
			s_payCodeMoney.Add("5130813", 2);
			s_payCodeMoney.Add("5130814", 15);
			s_payCodeMoney.Add("5130815", 20);
			s_payCodeMoney.Add("5130816", 2);
			s_payCodeMoney.Add("5130817", 5);
			s_payCodeMoney.Add("5130818", 5);
			s_payCodeMoney.Add("5130819", 3);
			s_payCodeMoney.Add("5130820", 10);
			Debug.LogError("andgame s_payCodeMoney init finish");
		}
		}else{
			if(null == s_payCodes) {
				s_payCodes = new Dictionary<int, string>();
				s_payCodes.Add((int)ItemId.item1, "5130812");
				s_payCodes.Add((int)ItemId.item2, "5130813");
				s_payCodes.Add((int)ItemId.item3, "5130814");
				s_payCodes.Add((int)ItemId.item4, "5130815");
				s_payCodes.Add((int)ItemId.item5, "5130816");
				s_payCodes.Add((int)ItemId.item6, "5130816");
				s_payCodes.Add((int)ItemId.item7, "5130817");
				s_payCodes.Add((int)ItemId.item8, "5130818");
				s_payCodes.Add((int)ItemId.item9, "5130819");
				s_payCodes.Add((int)ItemId.item10, "5130820");
				Debug.LogError("andgame s_payCodes init finish");
			}
			
			if(null == s_payCodeMoney) {
				s_payCodeMoney = new Dictionary<string, int>();
				s_payCodeMoney.Add("5130812", 2);
				s_payCodeMoney.Add("5130813", 2);
				s_payCodeMoney.Add("5130814", 15);
				s_payCodeMoney.Add("5130815", 20);
				s_payCodeMoney.Add("5130816", 2);
				s_payCodeMoney.Add("5130817", 5);
				s_payCodeMoney.Add("5130818", 5);
				s_payCodeMoney.Add("5130819", 3);
				s_payCodeMoney.Add("5130820", 10);
				Debug.LogError("andgame s_payCodeMoney init finish");
			}
		}
	}

	public static void init_sdk() {
		Debug.LogError("init_sdk==");
		GetJavaObject();
		if(null != s_jo) {
			s_jo.Call("init_sdk");
		} else {
			Debug.LogError("init_sdk s_jo == null");
		}
	}

	public static void PayOrder(ItemId itemId,int count) {
		// Out-of-range items keep the previous m_payCode, item1 at start.
		if(itemId >= ItemId.item1 && itemId <= ItemId.item10) {
			m_payCode = itemId;
		} 
		string payCode = s_payCodes[(int)m_payCode];
		if(null == payCode || payCode == string.Empty) {
			Debug.LogError("get item id error!!!!");
			return;
		}
		
		// The whole code is sent, and the reply's payCode is compared with it unchanged.
		string payCodeSub = payCode;
		Debug.LogError("item id : " + itemId);
		Debug.LogError("payCode : " + payCode);
		Debug.LogError("payCodeSub : " + payCodeSub);
		Debug.LogError("callBack object name : " + s_target);
		
		GetJavaObject();
		if(null == s_jo) {
			Debug.LogError("s_jo == null" );
			return;
		}
		
		s_jo.Call("order",payCodeSub,s_target);
	}

	public static void PayResult(string result) {
		JsonData jData = JsonMapper.ToObject(result);
		string funName = (string)jData["fun_name"];
		if(funName == "OnOrderSuccess") {
			OnOrderSuccess(jData);
		} else if(funName == "OnOrderFailed") {
			OnOrderFailed(jData);
		} else if(funName == "OnOrderCancel") {
			OnOrderCancel(jData);
		}
	}

	private static void OnOrderSuccess(JsonData data) {
		Debug.LogError("OnOrderSuccess result:");
		Debug.LogError(data);
		string orderId = (string)data["orderID"];
			
		string payCode = (string)data["payCode"];
		string c_payCode = s_payCodes[(int)m_payCode];
		
		if(c_payCode != payCode) {
			Debug.LogError("m_payCode != payCode! m_payCode:" + c_payCode + " payCode:" + payCode);
		}
		
		// item5 and item6 share a code, so a scan alone would return whichever of them the
		// enumeration meets first. Trusting m_payCode when it matches keeps an item6 purchase from
		// being reported as item5. Otherwise the scan runs, and itemId stays 0 if no code matches.
		int itemId = c_payCode == payCode ? (int)m_payCode : 0;
		foreach (int payItemId in s_payCodes.Keys) {
			string pCode = s_payCodes[payItemId];
			if (itemId == 0 && pCode == payCode) {
				itemId = payItemId;
				break;
			}
		}
			
		ItemId m_itemId = (ItemId)itemId;
		
		PayItem.CallBack(m_itemId,0);
		
		JsonData jData = new JsonData();
		jData["fun_name"] = "TDOnChargeRequest";
		jData["order_id"] = orderId;
		jData["iap_id"] = payCode;
		// Shared codes share one price entry, so item5 and item6 both report 2.
		string amountStr = s_payCodeMoney[payCode].ToString();
		jData["amount"] = amountStr;
		jData["currency_type"] = "CNY";
		jData["virtual_amount"] = "1";
		jData["pay_type"] = "IGame1";
		TalkingDataSDK.CallOnlyFun(jData);
		
		JsonData onChargeSuccessData = new JsonData();
		onChargeSuccessData["fun_name"] = "TDOnChargeSuccess";
		onChargeSuccessData["order_id"] = orderId;
		TalkingDataSDK.CallOnlyFun(onChargeSuccessData);
	}

	private static void OnOrderFailed(JsonData data) {
		Debug.LogError("OnOrderFailed result:");
		Debug.LogError(data);
		// Reports the most recently ordered item with status 1, not an item parsed from the reply.
		PayItem.CallBack(m_payCode, 1);
	}

	private static void OnOrderCancel(JsonData data) {
		Debug.LogError("OnOrderCancel result:");
		Debug.LogError(data);
	}

	/// <summary>
	/// Convert.ToInt32 throws FormatException on non-numeric text; the parsed number is forwarded
	/// to PayItem.
	/// </summary>
	public static void CheckSDKSoundState(string result) {
		Debug.LogError("CheckSDKSoundState result:");
		Debug.LogError(result);
		int soundState = System.Convert.ToInt32(result);
		PayItem.CheckSoundStateCallBack(soundState);
	}
}
