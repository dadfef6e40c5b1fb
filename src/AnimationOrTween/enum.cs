using UnityEngine;

public enum BUT {
    CHOSE,
    CHOSEPLANE,
    SHOP,
    SHOPBACK,
    UPBACK,
    UP,
    UPMONEY,
    UPSHOP,
    UPLEVEL,
    CHOSELEVEL,
    CHOSEBACK,
    CHOSESTART,
    GAMELEVEL,
    GAMELOSE,
    PAY_BIBI,
    CHOSEOPENNEWLEVEL,
    CHOSEPROMPT,
    CHOSEPLANEL,
    CHOSEPLANER
}
/// <summary>
/// Values match Unity layer indices, which run 0 to 31.
/// </summary>
public enum MYLAYER
{
    seven = 7,
    me = 8,
    mybullet = 9,
    enemy = 10,
    enemybullet = 11,
}

public enum PLANEMODE { 
    action,
    ok,
    hurt,
}

public enum GAMEMODE { 
    no,
    level,
    free,
}

public enum GAMESTATE {
    ready,
    gamerun,
    level,
    up,
    pause,
    big,
    lose,
    showPlane,
    grab,
}

public enum PROPACTION
{
    nomal,
    waitCollider,
    stay,
}

public enum BulletOf
{
    me,
    enemy
}

public enum PROPTYPE
{
    money, //金币
    prop, //道具
}


/// <summary>
/// Item codes are plain ints in one block so they can be compared with ids read from data.
/// </summary>
public static  class PROP
{
    public const int uplevel = 123001; //武器升级
    public const int bomb = 123002;//爆炸
    public const int life = 123003;//加血
    public const int money = 123004;//金币
    public const  int addmoney = 123005;//金币突破
    public const int uplevel_max = 123006;//武器满级
}

public enum Gender
    {
        UNKNOW, MALE, FEMALE
    }


namespace AnimationOrTween
{
	/// <summary>
	/// What to do when the tween isn't playing.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Reverse is -1 so that it matches the sign of Direction.Reverse.
		/// </summary>
		DoNotDisable = 0,
		DisableAfterForward = 1,
		DisableAfterReverse = -1,
	}

	/// <summary>
	/// What to do when the tween is played.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}

	/// <summary>
	/// Which way the TweenScale tween should play.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Signed values let the direction be flipped by negating it.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
