using UnityEngine;

/// <summary>
/// The player's guns for a plane p and a gun level, read from the mygun rows: group d is the row
/// i_plane_start + p, groups a, b and c the rows i_bullet_start + p * 10 plus 0, 1 and 2.
/// </summary>
public class GunData
{
	//每组射击间隔（秒），表里没有这一列
	const float f_space_d = 0.1f;
	const float f_space_a = 0.25f;
	const float f_space_b = 0.25f;
	const float f_space_c = 0.5f;

	GunMy Gun(int p, int level, int group)
	{
		// Group -1 is the plane row. For plane 2, group 1 is row i_bullet_start + 21.
		int id = group < 0 ? GameDatajs.i_plane_start + p : GameDatajs.i_bullet_start + p * 10 + group;
		GunMy g = GameDatajs.Get_gunmy_id(id);
		g.SetLevel(level);
		return g;
	}

	//v_s_a [i,0] 位置  [i,1] 角度
	Vector3[] Column(GunMy g, int col)
	{
		Vector3[,] vsa = g.v_s_a;
		Vector3[] v = new Vector3[vsa.GetLength(0)];
		for (int i = 0; i < v.Length; i++) {
			v[i] = vsa[i, col];
		}
		return v;
	}

	//0 全部一起射击；n 每次射击 n 个，轮流
	int[] Limit(GunMy g)
	{
		int n = g.GetLimit();
		int all = g.GetBullet().Length;
		// A limit of zero or less, or no bullets, gives null, so all bullets fire together.
		if (n <= 0 || all == 0) {
			return null;
		}
		// This is division rounded up: 7 bullets with a limit of 3 give the groups {3, 3, 1}.
		int[] groups = new int[(all + n - 1) / n];
		for (int i = 0; i < groups.Length; i++) {
			groups[i] = System.Math.Min(n, all - i * n);
		}
		return groups;
	}

	public Vector3[] Get_gun_v(int p, int level) { return Column(Gun(p, level, -1), 0); }
	public Vector3[] Get_gun_r(int p, int level) { return Column(Gun(p, level, -1), 1); }
	public int[] Get_gun_i(int p, int level) { return Gun(p, level, -1).GetBullet(); }
	/// <summary>
	/// The interval is fixed and ignores the plane and the level.
	/// </summary>
	public float Get_gun_space(int p, int level) { return f_space_d; }
	public float Get_gun_speed(int p, int level) { return Gun(p, level, -1).GetSpeed(); }
	public int[] Get_gun_limit_d(int p, int level) { return Limit(Gun(p, level, -1)); }
	public float Get_gun_rotate_d(int p, int level) { return Gun(p, level, -1).GetRotate(); }
	//伤害百分比，1.0 为 100
	public int Get_gun_hurt(int p, int level) { return (int)System.Math.Round(Gun(p, level, -1).GetHurt() * 100); }

	public Vector3[] Get_gun_a_v(int p, int level) { return Column(Gun(p, level, 0), 0); }
	public Vector3[] Get_gun_a_r(int p, int level) { return Column(Gun(p, level, 0), 1); }
	public int[] Get_gun_a_i(int p, int level) { return Gun(p, level, 0).GetBullet(); }
	public float Get_gun_space_a(int p, int level) { return f_space_a; }
	public float Get_gun_speed_a(int p, int level) { return Gun(p, level, 0).GetSpeed(); }
	public int[] Get_gun_limit_a(int p, int level) { return Limit(Gun(p, level, 0)); }
	public float Get_gun_rotate_a(int p, int level) { return Gun(p, level, 0).GetRotate(); }

	public Vector3[] Get_gun_b_v(int p, int level) { return Column(Gun(p, level, 1), 0); }
	public Vector3[] Get_gun_b_r(int p, int level) { return Column(Gun(p, level, 1), 1); }
	public int[] Get_gun_b_i(int p, int level) { return Gun(p, level, 1).GetBullet(); }
	public float Get_gun_space_b(int p, int level) { return f_space_b; }
	public float Get_gun_speed_b(int p, int level) { return Gun(p, level, 1).GetSpeed(); }
	public int[] Get_gun_limit_b(int p, int level) { return Limit(Gun(p, level, 1)); }
	public float Get_gun_rotate_b(int p, int level) { return Gun(p, level, 1).GetRotate(); }

	public Vector3[] Get_gun_c_v(int p, int level) { return Column(Gun(p, level, 2), 0); }
	public Vector3[] Get_gun_c_r(int p, int level) { return Column(Gun(p, level, 2), 1); }
	//c 组所有子弹同一个图片：第一位数字，没有则 0
	public int Get_gun_c_i(int p, int level)
	{
		int[] i = Gun(p, level, 2).GetBullet();
		return i.Length > 0 ? i[0] : 0;
	}
	public float Get_gun_space_c(int p, int level) { return f_space_c; }
	public float Get_gun_speed_c(int p, int level) { return Gun(p, level, 2).GetSpeed(); }
	public int[] Get_gun_limit_c(int p, int level) { return Limit(Gun(p, level, 2)); }
	public float Get_gun_rotate_c(int p, int level) { return Gun(p, level, 2).GetRotate(); }
}
