/*
 * Holds two lookup tables of strings, each indexed by a digit from 0 to 9.
 */
using UnityEngine;

public static class NUMBERNAME {
public static string[] s_up_nb = new string[]{"up_0","up_1","up_2","up_3","up_4","up_5","up_6","up_7","up_8","up_9"};
public static string[] s_blue_nb = new string[]{"0","1","2","3","4","5","6","7","8","9"};
}
