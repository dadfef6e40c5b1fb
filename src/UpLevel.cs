/*
 * Parses one split text row into an upgrade entry: index, id, ten level values scaled by a base
 * value, and ten per-level costs.
 */
using UnityEngine;

public class UpLevel  {

    public int a_index;// 属性序号
    public int a_id;// 属性标记id
   
    public float[] c_level = new float[10];// 属性等级

    public float c_denominator;// 怪基值

    public int[] a_money = new int[10];// 属性金钱 按等级

    /// <summary>
    /// Reads at least 23 fields in this order; a missing or non-numeric field throws.
    /// </summary>
    public UpLevel(string[] ccc) {
        int g = 0;

        //基本属性
        a_index = int.Parse(ccc[g]); g++;
        a_id = int.Parse(ccc[g]);
        for (int i = 0; i < c_level.Length; i++) {
            g++; c_level[i] = float.Parse(ccc[g]);
        }
        g++; c_denominator = float.Parse(ccc[g]);
        for (int i = 0; i < c_level.Length;i++) {
            c_level[i] = c_level[i] / c_denominator;
        }
        for (int i = 0; i < a_money.Length;i++) {
            g++; a_money[i] = int.Parse(ccc[g]);
        }
    }
}
