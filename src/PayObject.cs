/*
 * MonoBehaviour that keeps the active payment channel in static state and dispatches each payment
 * operation to the class chosen by m_curPayChannel. When andgame_igame1_flag is 1, Start asks
 * PayBase.OnCheckPhoneState for the phone state. It then waits for CheckPhoneStateCallBack to pick
 * PC_ANDGAME or PC_IGAME1 before running init_sdk; otherwise init_sdk runs at once with the preset
 * channel. init_sdk initialises that channel's class and then TalkingDataSDK. The private handlers
 * that take one string receive results and forward them, chosen by whatever channel is current
 * when they run.
 */
using UnityEngine;

public class PayObject : MonoBehaviour
{
    /// <summary>
    /// Passed as the version argument to TalkingDataSDK.init.
    /// </summary>
    public static string m_sdkVersion = "v5";

    /// <summary>
    /// The active channel; every dispatch switch reads it, and CheckPhoneStateCallBack may
    /// overwrite it before init_sdk runs.
    /// </summary>
    public static PayBase.PayChannel m_curPayChannel = PayBase.PayChannel.PC_IGAME1;

    /// <summary>
    /// When 1, Start defers init_sdk until CheckPhoneStateCallBack, PayIGame1.init receives this
    /// value, and init_sdk replaces the analytics channel and key with the combined AndGame_IGame1
    /// pair.
    /// </summary>
    public static int andgame_igame1_flag = 1;


    void Start()
    {
        if (andgame_igame1_flag == 1)
        {
            PayBase.OnCheckPhoneState();
        }
        else
        {
            init_sdk();
        }
    }

    /// <summary>
    /// Each case sets the analytics channel and key and initialises one channel class; PC_ANDGAME
    /// also requests the sound state right after its init.
    /// </summary>
    void init_sdk()
    {
        string channel_flag = string.Empty;
        string key_flag = string.Empty;
        switch (m_curPayChannel)
        {
            case PayBase.PayChannel.PC_YDMM:
                channel_flag = "YDMM";
                key_flag = "YOUR_TALKINGDATA_APP_KEY_YDMM";
                PayYDMM.init();
                break;
            case PayBase.PayChannel.PC_ANDGAME:
                channel_flag = "AndGame";
                key_flag = "YOUR_TALKINGDATA_APP_KEY_ANDGAME";
                PayAndGame.init();
                CheckSoundState();
                break;
            case PayBase.PayChannel.PC_IGAME1:
                channel_flag = "IGame1";
                key_flag = "YOUR_TALKINGDATA_APP_KEY_IGAME1";
                PayIGame1.init(andgame_igame1_flag);
                break;
            case PayBase.PayChannel.PC_IGAME2:
                channel_flag = "IGame2";
                key_flag = "YOUR_TALKINGDATA_APP_KEY_IGAME2";
                PayIGame2.init();
                break;
            case PayBase.PayChannel.PC_UNICOM1:
                channel_flag = "Unicom1";
                key_flag = "YOUR_TALKINGDATA_APP_KEY_UNICOM1";
                PayUnicom1.init();
                break;
            case PayBase.PayChannel.PC_OPPO:
                channel_flag = "Oppo";
                key_flag = "YOUR_TALKINGDATA_APP_KEY_OPPO";
                PayOppo.init();
                break;
        }

        // A channel with no case leaves both strings empty, so analytics is not initialised at
        // all.
        if (channel_flag == string.Empty || key_flag == string.Empty)
        {
            return;
        }

        Debug.LogError("channel_flag");

        // With the flag at 1, both channels CheckPhoneStateCallBack can pick report under one
        // analytics channel and key.
        if (andgame_igame1_flag == 1)
        {
            channel_flag = "AndGame_IGame1";
            key_flag = "YOUR_TALKINGDATA_APP_KEY_ANDGAME_IGAME1";
        }
        TalkingDataSDK.init(channel_flag, key_flag, m_sdkVersion); 
    }
    
    void Update()
    {
        // Escape is the Android back key in Unity. The channel close runs before
        // GameDatajs.Close(0), the reverse of the order KeyCodeBack uses.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // 返回键 退到桌面
            OnClose();
            GameDatajs.Close(0);
        }
    }

    void OnApplicationQuit()
    {
        // Lets the analytics SDK shut down when the app exits.
        TalkingDataSDK.OnDestory();
    }

    /// <summary>
    /// Maps the channel to 1 through 6 in case order; for example, PC_IGAME1 gives 3, and any
    /// unlisted value gives 0.
    /// </summary>
    public static int GetCurChannelType()
    {
        int type = 0;
        switch (m_curPayChannel)
        {
            case PayBase.PayChannel.PC_YDMM:
                type = 1;
                break;

            case PayBase.PayChannel.PC_ANDGAME:
                type = 2;
                break;

            case PayBase.PayChannel.PC_IGAME1:
                type = 3;
                break;

            case PayBase.PayChannel.PC_IGAME2:
                type = 4;
                break;

            case PayBase.PayChannel.PC_UNICOM1:
                type = 5;
                break;

            case PayBase.PayChannel.PC_OPPO:
                type = 6;
                break;
        }
        return type;
    }

    /// <summary>
    /// A channel without a case here makes the order a silent no-op.
    /// </summary>
    public static void PayOrder(PayBase.ItemId itemId, int count)
    {
        switch (m_curPayChannel)
        {
            case PayBase.PayChannel.PC_YDMM:
                PayYDMM.PayOrder(itemId, count);
                break;

            case PayBase.PayChannel.PC_ANDGAME:
                PayAndGame.PayOrder(itemId, count);
                break;

            case PayBase.PayChannel.PC_IGAME1:
                PayIGame1.PayOrder(itemId, count);
                break;

            case PayBase.PayChannel.PC_IGAME2:
                PayIGame2.PayOrder(itemId, count);
                break;

            case PayBase.PayChannel.PC_UNICOM1:
                PayUnicom1.PayOrder(itemId, count);
                break;

            case PayBase.PayChannel.PC_OPPO:
                PayOppo.PayOrder(itemId, count);
                break;
        }
    }

    /// <summary>
    /// Every listed channel runs the same PayBase.OnClose, so the switch only filters out unlisted
    /// channels.
    /// </summary>
    public static void OnClose()
    {
        switch (m_curPayChannel)
        {
            case PayBase.PayChannel.PC_YDMM:
                PayBase.OnClose();
                break;

            case PayBase.PayChannel.PC_ANDGAME:
                PayBase.OnClose();
                break;

            case PayBase.PayChannel.PC_IGAME1:
                PayBase.OnClose();
                break;

            case PayBase.PayChannel.PC_IGAME2:
                PayBase.OnClose();
                break;

            case PayBase.PayChannel.PC_UNICOM1:
                PayBase.OnClose();
                break;

            case PayBase.PayChannel.PC_OPPO:
                PayBase.OnClose();
                break;
        }
    }

    /// <summary>
    /// Only PC_ANDGAME queries the SDK; its answer later arrives in CheckSDKSoundStateCallBack.
    /// </summary>
    public static void CheckSoundState()
    {
        switch (m_curPayChannel)
        {
            case PayBase.PayChannel.PC_YDMM:
                break;

            case PayBase.PayChannel.PC_ANDGAME:
                PayBase.CheckSoundState();
                break;

            case PayBase.PayChannel.PC_IGAME1:
                break;

            case PayBase.PayChannel.PC_IGAME2:
                break;

            case PayBase.PayChannel.PC_UNICOM1:
                break;

            case PayBase.PayChannel.PC_OPPO:
                break;
        }
    }

    /// <summary>
    /// PC_YDMM and PC_OPPO have no more-games entry, so the call does nothing for them.
    /// </summary>
    public static void OpenSDKMoreGame()
    {
        switch (m_curPayChannel)
        {
            case PayBase.PayChannel.PC_YDMM:
                break;

            case PayBase.PayChannel.PC_ANDGAME:
                PayBase.OpenSDKMoreGame();
                break;

            case PayBase.PayChannel.PC_IGAME1:
                PayBase.OpenSDKMoreGame();
                break;

            case PayBase.PayChannel.PC_IGAME2:
                PayBase.OpenSDKMoreGame();
                break;

            case PayBase.PayChannel.PC_UNICOM1:
                PayBase.OpenSDKMoreGame();
                break;

            case PayBase.PayChannel.PC_OPPO:
                break;
        }
    }

    /// <summary>
    /// Routes the SDK's result string, JSON for the channel classes shown, by the current channel;
    /// the receiving class parses it.
    /// </summary>
    private void PayResult(string result)
    {
        Debug.LogError("PayResult:" + result);
        switch (m_curPayChannel)
        {
            case PayBase.PayChannel.PC_YDMM:
                PayYDMM.PayResult(result);
                break;

            case PayBase.PayChannel.PC_ANDGAME:
                PayAndGame.PayResult(result);
                break;

            case PayBase.PayChannel.PC_IGAME1:
                PayIGame1.PayResult(result);
                break;

            case PayBase.PayChannel.PC_IGAME2:
                PayIGame2.PayResult(result);
                break;

            case PayBase.PayChannel.PC_UNICOM1:
                PayUnicom1.PayResult(result);
                break;

            case PayBase.PayChannel.PC_OPPO:
                PayOppo.PayResult(result);
                break;
        }
    }

    private void CheckSDKSoundStateCallBack(string result)
    {
        Debug.LogError("CheckSDKSoundStateCallBack:" + result);

        switch (m_curPayChannel)
        {
            case PayBase.PayChannel.PC_YDMM:
                break;

            case PayBase.PayChannel.PC_ANDGAME:
                PayAndGame.CheckSDKSoundState(result);
                break;

            case PayBase.PayChannel.PC_IGAME1:
                break;

            case PayBase.PayChannel.PC_IGAME2:
                break;

            case PayBase.PayChannel.PC_UNICOM1:
                break;

            case PayBase.PayChannel.PC_OPPO:
                break;
        }
    }

    void PauseCallBack(string result)
    {
        PayItem.PauseCallBack();
    }

    /// <summary>
    /// Same two steps as the Escape branch in Update, in the opposite order.
    /// </summary>
    void KeyCodeBack(string result)
    {
        GameDatajs.Close(0);
        Debug.LogError("GameDatajs.Close(0):==============================");
        OnClose();
    }

    /// <summary>
    /// "1" selects PC_ANDGAME and "0" or any other number selects PC_IGAME1. A non-numeric string
    /// makes Convert.ToInt32 throw, so the channel stays unchanged and init_sdk does not run.
    /// </summary>
    void CheckPhoneStateCallBack(string result)
    {
        Debug.LogError("CheckPhoneStateCallBack result:==============================");
        Debug.LogError(result);

        int isUnicom = System.Convert.ToInt32(result);
        if (isUnicom == 1)
        {
            m_curPayChannel = PayBase.PayChannel.PC_ANDGAME;
        }
        else
        {
            m_curPayChannel = PayBase.PayChannel.PC_IGAME1;
        }
        init_sdk();
    }

}
