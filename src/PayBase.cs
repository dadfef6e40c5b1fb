/*
 * Shared base for the payment channel classes. It holds the static Java activity handle, the
 * item-code and price tables that each channel's init fills, and the name of the object that Java
 * calls back. Each public helper forwards one named call to the activity together with that
 * callback name.
 */
using UnityEngine;
using System.Collections.Generic;

public class PayBase {
	public enum ItemId {
		item1 = 1,
		item2 = 2,
		item3 = 3,
		item4 = 4,
		item5 = 5,
		item6 = 6,
		item7 = 7,
		item8 = 8,
		item9 = 9,
		item10 = 10
	}

	public enum PayChannel {
		PC_YDMM,
		PC_ANDGAME,
		PC_IGAME1,
		PC_IGAME2,
		PC_UNICOM1,
		PC_OPPO
	};

	protected static AndroidJavaObject s_jo;
	protected static Dictionary<int, string> s_payCodes;
	protected static Dictionary<string, int> s_payCodeMoney;
    protected static Dictionary<string, string> s_payCodeName;
    protected static Dictionary<string, string> s_payCodeDesc;

	/// <summary>
	/// Passed to every Java call as the name of the object that receives results.
	/// </summary>
	protected static string s_target = "GameContraller";

	/// <summary>
	/// Caches currentActivity from UnityPlayer; a failed lookup leaves s_jo null, so the next call
	/// tries again.
	/// </summary>
	protected static void GetJavaObject() {
		if(null == s_jo) {
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			s_jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			if(null == s_jo) {
				Debug.LogError("get static object fail ***");
			} else {
				Debug.LogError("jni init finish");
			}
		}
	}

    /// <summary>
    /// Each helper logs and returns without calling Java when no activity is available.
    /// </summary>
    public static void OnCheckPhoneState() {
        Debug.LogError("CheckPhoneState ========================");
        GetJavaObject();
        if (null != s_jo) {
            s_jo.Call("CheckPhoneState", s_target);
        }
        else {
            Debug.LogError("CheckPhoneState s_jo == null");
        }
    }

    public static void OnClose() {
        Debug.LogError("OnClose ====");
        GetJavaObject();
        if(null != s_jo) {
            s_jo.Call("Close", s_target);
        }
        else {
            Debug.LogError("OnClose s_jo == null");
        }
    }

    public static void CheckSoundState() {
        Debug.LogError("CheckSoundState ====");
        GetJavaObject();
        if (null != s_jo) {
            s_jo.Call("CheckSoundState", s_target);
        }
        else {
            Debug.LogError("CheckSoundState s_jo == null");
        }
    }

    public static void OpenSDKMoreGame() {
        Debug.LogError("OpenSDKMoreGame ====");
        GetJavaObject();
        if (null != s_jo) {
            s_jo.Call("OpenSDKMoreGame", s_target);
        }
        else {
            Debug.LogError("OpenSDKMoreGame s_jo == null");
        }
    }

}
