using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GunDataTests
{
    /// <summary>The eight cells of a level in the mygun row with that id.</summary>
    static string[] Cells(int id, int level)
    {
        foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "mygun.txt")))
        {
            string[] c = line.Split(',');
            if (c[1] == id.ToString()) return c[(2 + level * 8)..(10 + level * 8)];
        }
        throw new ArgumentException("no row " + id);
    }

    static Vector3[] Column(Vector3[,] v, int col)
    {
        Vector3[] r = new Vector3[v.GetLength(0)];
        for (int i = 0; i < r.Length; i++) r[i] = v[i, col];
        return r;
    }

    [Fact]
    public void GunDataHandsBackTheMygunRowsPatternForAPlaneAndLevel()
    {
        using Play p = new Play();
        GunData data = new GunData();

        // Plane 1, level 3: group d is row 103002, groups a, b, c the rows 106011 to 106013.
        string[] d = Cells(103002, 3);
        Vector3[,] layout = GameDatajs.Get_gun(d[0], float.Parse(d[2]), float.Parse(d[3]), d[1]);
        Assert.Equal(Column(layout, 0), data.Get_gun_v(1, 3));
        Assert.Equal(Column(layout, 1), data.Get_gun_r(1, 3));
        Assert.Equal(Array.ConvertAll(d[0].ToCharArray(), c => c - '0'), data.Get_gun_i(1, 3));
        Assert.Equal(float.Parse(d[4]) / 100, data.Get_gun_speed(1, 3));
        Assert.Equal((int)Math.Round(float.Parse(d[5]) * 100), data.Get_gun_hurt(1, 3));
        Assert.Null(data.Get_gun_limit_d(1, 3));
        Assert.Equal(0.1f, data.Get_gun_space(1, 3));

        string[] a = Cells(106011, 3), b = Cells(106012, 3), c = Cells(106013, 3);
        Assert.Equal(a[0].Length, data.Get_gun_a_v(1, 3).Length);
        Assert.Null(data.Get_gun_limit_a(1, 3));
        Assert.Equal("2", b[7]);
        Assert.Equal(new[] { 2, 2 }, data.Get_gun_limit_b(1, 3));
        Assert.Equal(c[0][0] - '0', data.Get_gun_c_i(1, 3));
        Assert.Equal(float.Parse(c[6]), data.Get_gun_rotate_c(1, 3));
        Assert.Equal(0.5f, data.Get_gun_space_c(1, 3));

        // A group with no guns at a level: empty arrays and no groups to cycle.
        Assert.Equal("", Cells(106011, 0)[0]);
        Assert.Empty(data.Get_gun_a_v(1, 0));
        Assert.Empty(data.Get_gun_a_i(1, 0));
        Assert.Null(data.Get_gun_limit_a(1, 0));
        Assert.Equal(0, data.Get_gun_c_i(1, 0));
    }
}
