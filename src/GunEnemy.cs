/*
 * Builds one enemy bullet pattern from a row of text fields: index, id, a digit string, spacing,
 * angle and a point string. The digit string is split into single-digit integers, and the string,
 * spacing, angle and point are passed to GameDatajs.Get_gun, whose result is kept in v_s_a.
 */
using UnityEngine;
/// <summary>
/// 子弹类
/// </summary>
public class GunEnemy
{
    public int a_index;
    /// <summary>
    /// id
    /// </summary>
    public int a_id;
    /// <summary>
    /// 子弹位置
    /// </summary>
    public string b_bullet_number;
    //圆点  线
    /// <summary>
    /// 间隔
    /// </summary>
    public float c_spacing;
    /// <summary>
    /// 角度
    /// </summary>
    public float c_angle;
    /// <summary>
    /// 点
    /// </summary>
    public string b_point;

    public int[] in_bullet_number;
    public Vector3[,] v_s_a;
    /// <summary>
    /// Needs at least six entries in ccc; a missing entry, or a field that int.Parse or float.Parse
    /// cannot read, throws.
    /// </summary>
    public GunEnemy(string[] ccc)
    {
        int iw = 0;
        a_index = int.Parse(ccc[iw]);
        iw++;
        a_id = int.Parse(ccc[iw]);
        iw++;
        b_bullet_number = ccc[iw];
        iw++;
        c_spacing = float.Parse(ccc[iw]);
        iw++;
        c_angle = float.Parse(ccc[iw]);
        iw++;
        b_point = ccc[iw];
        in_bullet_number = new int[b_bullet_number.Length];
        for (int i = 0; i < in_bullet_number.Length; i++)
        {
            in_bullet_number[i] = int.Parse(b_bullet_number.Substring(i, 1));
        }
        v_s_a = GameDatajs.Get_gun(b_bullet_number, c_spacing, c_angle, b_point);
    }
}
