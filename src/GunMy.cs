/*
 * Holds a player gun with five upgrade levels, all parsed from one row of text fields. The
 * constructor reads index and id, then five blocks of eight fields, one block per level, and fills
 * the per-level arrays. i_level selects the current level: the in_bullet_number and v_s_a
 * properties send reads and writes to one of five private slots by it, and the Get methods index
 * the arrays with it. SetLevel changes it, and the constructor also uses it as its loop counter.
 */
using UnityEngine;

/// <summary>
/// 玩家子弹类();
/// </summary>
public class GunMy
{
    public int a_index;

    public int a_id;
    /// <summary>
    /// 子弹灯
    /// </summary>
    public int a_times;
    /// <summary>
    /// 间隔时间
    /// </summary>
    public int a_cd;
    public int a_bullet;
    /// <summary>
    /// 子弹表现
    /// </summary>
    public string b_imageId1;
    /// <summary>
    /// 方向十位数
    /// </summary>
    public string b_imageId2;
    /// <summary>
    /// 方向个位数
    /// </summary>
    public string b_imageId3;
    /// <summary>
    /// 间距十位数
    /// </summary>
    public string b_imageId4;
    /// <summary>
    /// 间距个位数
    /// </summary>
    public string b_imageId5;
    /// <summary>
    /// 查看当前枪械等级
    /// </summary>
    public int i_level;

    /// <summary>
    /// 子弹布局   比如100和010都有三颗子弹
    /// </summary>
    public string[] b_level = new string[5];
    /// <summary>
    /// 布局方式圆心或线
    /// </summary>
    public string[] b_point = new string[5];
    /// <summary>
    /// 间隔
    /// </summary>
    public float[] c_spacing = new float[5];
    /// <summary>
    /// 角度
    /// </summary>
    public float[] c_angle = new float[5];
    /// <summary>
    /// 子弹运行速度
    /// </summary>
    public float[] c_speed = new float[5];
    /// <summary>
    /// 伤害倍率
    /// </summary>
    public float[] c_hurt = new float[5];
    /// <summary>
    /// 子弹是否旋转 主要针对不是1方位的
    /// </summary>
    public float[] c_rotate = new float[5];
    /// <summary>
    /// 子弹数量
    /// </summary>
    public int[] a_limit = new int[5];

    /// <summary>
    /// Per-level slots behind in_bullet_number; slots 0 to 3 match i_level directly, and slot 4
    /// also serves any other value, including negatives and 5.
    /// </summary>
    private int[] in_bullet_number0;
    private int[] in_bullet_number1;
    private int[] in_bullet_number2;
    private int[] in_bullet_number3;
    private int[] in_bullet_number4;
    public int[] in_bullet_number
    {
        get
        {
            if (i_level == 0)
                return in_bullet_number0;
            else if (i_level == 1)
                return in_bullet_number1;
            else if (i_level == 2)
                return in_bullet_number2;
            else if (i_level == 3)
                return in_bullet_number3;
            else
                return in_bullet_number4;
        }
        set
        {
            if (i_level == 0)
                in_bullet_number0 = value;
            else if (i_level == 1)
                in_bullet_number1 = value;
            else if (i_level == 2)
                in_bullet_number2 = value;
            else if (i_level == 3)
                in_bullet_number3 = value;
            else
                in_bullet_number4 = value;
        }
    }

    private Vector3[,] v_s_a0;
    private Vector3[,] v_s_a1;
    private Vector3[,] v_s_a2;
    private Vector3[,] v_s_a3;
    private Vector3[,] v_s_a4;
    public Vector3[,] v_s_a
    {
        get
        {
            if (i_level == 0)
                return v_s_a0;
            else if (i_level == 1)
                return v_s_a1;
            else if (i_level == 2)
                return v_s_a2;
            else if (i_level == 3)
                return  v_s_a3;
            else
                return  v_s_a4;
        }
        set
        {
            if (i_level == 0)
                v_s_a0 = value;
            else if (i_level == 1)
                v_s_a1 = value;
            else if (i_level == 2)
                v_s_a2 = value;
            else if (i_level == 3)
                v_s_a3 = value;
            else
                v_s_a4 =value;
        }

    }
    /// <summary>
    /// Needs 42 entries: index, id, then for each level layout, point, spacing, angle, speed, hurt,
    /// rotate and limit. Each pass writes the properties while i_level equals the pass number, so
    /// pass 0 fills slot 0, and so on. Afterwards i_level is 5, so the properties read slot 4 while
    /// the Get methods return their fallback values until SetLevel is called.
    /// </summary>
    public GunMy(string[] ccc)
    {
        int iw = 0;
        a_index = int.Parse(ccc[iw]);
        iw++;
        a_id = int.Parse(ccc[iw]);
        for (int i = 0; i < 5; i++)
        {
            iw++;
            b_level[i] = ccc[iw];
            iw++;
            b_point[i] = ccc[iw];
            iw++;
            c_spacing[i] = float.Parse(ccc[iw]);
            iw++;
            c_angle[i] = float.Parse(ccc[iw]);
            iw++;
            // Speed is stored divided by 100, so a field of 250 becomes 2.5.
            c_speed[i] = float.Parse(ccc[iw]) / 100;
            iw++;
            c_hurt[i] = float.Parse(ccc[iw]);
            iw++;
            c_rotate[i] = float.Parse(ccc[iw]);
            iw++;
            a_limit[i] = int.Parse(ccc[iw]);
            // Each character of the layout becomes one integer, e.g. "101" gives {1, 0, 1}; a
            // non-digit character throws.
            in_bullet_number = new int[b_level[i].Length];
            for (int ii = 0; ii < in_bullet_number.Length; ii++)
            {
                in_bullet_number[ii] = int.Parse(b_level[i].Substring(ii, 1));
            }
            v_s_a = GameDatajs.Get_gun(b_level[i], c_spacing[i], c_angle[i],b_point[i]);
            i_level++;
        }
    }
    /// <summary>
    /// Caps the level at 4, so SetLevel(7) selects level 4; values below 0 are stored unchanged.
    /// </summary>
    public void SetLevel(int a)
    {
        if (a > 4)
            a = 4;
        i_level = a;
    }
    /// <summary>
    /// Returns 0 when i_level is outside 0 to 4, as GetRotate and GetLimit do.
    /// </summary>
    public float GetSpeed()
    {
        if (i_level >= 0 && i_level < c_speed.Length)
        {
            return c_speed[i_level];
        }
        return 0 ;
    }
    /// <summary>
    /// Rebuilds the digit array from the layout string on every call instead of returning a stored
    /// slot; an out-of-range level uses the level 0 layout. The bound check uses c_speed.Length,
    /// which is 5 like b_level.
    /// </summary>
    public int[] GetBullet()
    {
        string buwei;
        if (i_level >= 0 && i_level < c_speed.Length)
        {
            buwei = b_level[i_level];
        }
        else
        {
             buwei = b_level[0];
        }
        int[] in_bullet_number0 = new int[buwei.Length];
        for (int i = 0; i < buwei.Length; i++)
        {
            in_bullet_number0[i] = int.Parse(buwei.Substring(i, 1));
        }
        return in_bullet_number0;
    }

    /// <summary>
    /// Falls back to 1 rather than 0 when the level is out of range, so an unset level gives a
    /// damage multiplier of 1.
    /// </summary>
    public float GetHurt()
    {
        if (i_level >= 0 && i_level < c_hurt.Length)
        {
            return c_hurt[i_level]; 
        }
        return 1;
    }

    public float GetRotate()
    {
        if (i_level >= 0 && i_level < c_rotate.Length)
        {
            return c_rotate[i_level];
        }
        return 0;
    }

    public int GetLimit()
    {
        if (i_level >= 0 && i_level < a_limit.Length)
        {
            return a_limit[i_level];
        }
        return 0;
    }
}
