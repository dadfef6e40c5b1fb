/*
 * Static facade between game code and the payment layer. Each BuyItemN method logs and forwards a
 * one-unit order to PayObject.PayOrder, and CallBack routes a channel's purchase result back to
 * the matching GameDatajs handler. The numbering is offset by one in both directions: BuyItem0
 * orders ItemId.item1, a result for item1 goes to GameDatajs.CallBackPress, and item2 through
 * item10 go to BuyItem1CallBack through BuyItem9CallBack. Close, CheckSoundState and MoreGame pass
 * through to PayObject, whose current channel decides what happens. The sound and pause callbacks
 * go straight to GameDatajs.
 */
using UnityEngine;

public static class PayItem
{
    /// <summary>
    /// Returns the numeric code for the active channel as PayObject.GetCurChannelType computes it,
    /// or 0 when no channel case matches.
    /// </summary>
    public static int GetCurChannelType()
    {
        return PayObject.GetCurChannelType();
    }

    /// <summary>
    /// Every BuyItemN requests a count of 1; PayOppo and PayUnicom1 accept count but never read it.
    /// </summary>
    public static void BuyItem0()
    {
        Debug.Log("sdk send message BuyItem0");
        PayObject.PayOrder(PayBase.ItemId.item1, 1);
    }

    public static void BuyItem1()
    {
        Debug.Log("sdk send message BuyItem1");
        PayObject.PayOrder(PayBase.ItemId.item2, 1);
    }

    public static void BuyItem2()
    {
        Debug.Log("sdk send message BuyItem2");
        PayObject.PayOrder(PayBase.ItemId.item3, 1);
    }

    public static void BuyItem3()
    {
        Debug.Log("sdk send message BuyItem3");
        PayObject.PayOrder(PayBase.ItemId.item4, 1);
    }

    public static void BuyItem4()
    {
        Debug.Log("sdk send message BuyItem4");
        PayObject.PayOrder(PayBase.ItemId.item5, 1);
    }

    public static void BuyItem5()
    {
        Debug.Log("sdk send message BuyItem5");
        PayObject.PayOrder(PayBase.ItemId.item6, 1);
    }

    public static void BuyItem6()
    {
        Debug.Log("sdk send message BuyItem6");
        PayObject.PayOrder(PayBase.ItemId.item7, 1);
    }

    public static void BuyItem7()
    {
        Debug.Log("sdk send message BuyItem7");
        PayObject.PayOrder(PayBase.ItemId.item8, 1);
    }

    public static void BuyItem8()
    {
        Debug.Log("sdk send message BuyItem8");
        PayObject.PayOrder(PayBase.ItemId.item9, 1);
    }

    public static void BuyItem9()
    {
        Debug.Log("sdk send message BuyItem9");
        PayObject.PayOrder(PayBase.ItemId.item10, 1);
    }

    /// <summary>
    /// PayOppo and PayUnicom1 call this with flag 0 on success and 1 on failure. Any itemId other
    /// than item1 to item10, such as the value cast from 0 when a success payCode is not found,
    /// matches no case and is dropped.
    /// </summary>
    public static void CallBack(PayBase.ItemId itemId, int flag)
    {
        switch (itemId)
        {
            case PayBase.ItemId.item1:
                GameDatajs.CallBackPress(flag);
                break;
            case PayBase.ItemId.item2:
                GameDatajs.BuyItem1CallBack(flag);
                break;
            case PayBase.ItemId.item3:
                GameDatajs.BuyItem2CallBack(flag);
                break;
            case PayBase.ItemId.item4:
                GameDatajs.BuyItem3CallBack(flag);
                break;
            case PayBase.ItemId.item5:
                GameDatajs.BuyItem4CallBack(flag);
                break;
            case PayBase.ItemId.item6:
                GameDatajs.BuyItem5CallBack(flag);
                break;
            case PayBase.ItemId.item7:
                GameDatajs.BuyItem6CallBack(flag);
                break;
            case PayBase.ItemId.item8:
                GameDatajs.BuyItem7CallBack(flag);
                break;
            case PayBase.ItemId.item9:
                GameDatajs.BuyItem8CallBack(flag);
                break;
            case PayBase.ItemId.item10:
                GameDatajs.BuyItem9CallBack(flag);
                break;
        }
    }

    public static void Close()
    {
        Debug.Log("send Close msg.");
        PayObject.OnClose();
    }

    public static void CheckSoundState()
    {
        Debug.Log("send CheckSoundState msg.");
        PayObject.CheckSoundState();
    }

    /// <summary>
    /// Receives the sound state as the int parsed by a channel class's CheckSDKSoundState and hands
    /// it to GameDatajs unchanged.
    /// </summary>
    public static void CheckSoundStateCallBack(int flag)
    {
        Debug.Log("send CallBackCheckSoundState msg.");
        GameDatajs.SoundOpenCallBack(flag);
    }

    public static void MoreGame()
    {
        Debug.Log("send MoreGame msg.");
        PayObject.OpenSDKMoreGame();
    }

    /// <summary>
    /// Reached from PayObject.PauseCallBack, which ignores its string argument.
    /// </summary>
    public static void PauseCallBack()
    {
        GameDatajs.PauseCallBack();
    }

}
