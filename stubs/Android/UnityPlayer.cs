// Stand-in for the game's Android activity, the object behind
// AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic("currentActivity"). It answers as
// the carrier SDKs would, through UnitySendMessage: the phone state from the setting PHONE_STATE
// (1 or 0, 0 by default), the sound state, closing, more games, and billing that always answers
// unpaid (OnOrderFailed) unless a test's own call set `paid`.
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace com.unity3d.player
{
    public static class UnityPlayer
    {
        public static AndroidJavaObject currentActivity = new UnityPlayerActivity();

        /// <summary>Delivers a message to a script method of the named object.</summary>
        public static void UnitySendMessage(string target, string method, string text)
        {
            GameObject g = GameObject.Find(target);
            if (g != null) g.SendMessage(method, text);
        }
    }

    public class UnityPlayerActivity : AndroidJavaObject
    {
        /// <summary>Whether orders are charged; only a test may set it.</summary>
        public static bool paid;
        static int s_orders;

        public void CheckPhoneState(string target)
        {
            string state = System.Environment.GetEnvironmentVariable("PHONE_STATE");
            UnityPlayer.UnitySendMessage(target, "CheckPhoneStateCallBack", state == "1" ? "1" : "0");
        }

        /// <summary>Answers the sound setting that the player chose last (1 is off).</summary>
        public void CheckSoundState(string target)
        {
            UnityPlayer.UnitySendMessage(target, "CheckSDKSoundStateCallBack", PlayerPrefs.GetInt("mysound").ToString());
        }

        public void Close(string target)
        {
            Debug.Log("[android] close");
            Application.Quit();
        }

        public void OpenSDKMoreGame(string target) { Debug.Log("[android] more games"); }

        public void init_sdk() { Debug.Log("[android] init_sdk"); }

        public void order(string payCode, string target) { Order(payCode, target); }

        public void order(string payCode, string amount, string name, string desc, string target) { Order(payCode, target); }

        public void order_n(string payCode, string target, int count) { Order(payCode, target); }

        static void Order(string payCode, string target)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            result["payCode"] = payCode;
            if (paid)
            {
                s_orders++;
                result["fun_name"] = "OnOrderSuccess";
                result["orderID"] = "order" + s_orders;
                result["tradeID"] = result["orderID"];
                result["orderType"] = "0";
                result["leftDay"] = "0";
            }
            else
            {
                result["fun_name"] = "OnOrderFailed";
            }
            Debug.Log("[android] order " + payCode + ": " + result["fun_name"]);
            UnityPlayer.UnitySendMessage(target, "PayResult", JsonMapper.ToJson(result));
        }
    }
}
