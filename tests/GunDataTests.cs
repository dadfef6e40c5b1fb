/*
 * Checks that gun a on plane 0 at gun level 3 alternates between its groups. The lines passed to
 * Play follow PlayerPrefs' type<TAB>key<TAB>value file form.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GunDataTests
{
    [Fact]
    public void GunAFiresItsGroupsInTurn()
    {
        // The speed upgrade at its top starts plane 0 at gun level 3, where its row gives gun a
        // four guns fired two at a time.
        using Play p = new Play("i\ti_first\t1", "i\ts_my_life\t10", "i\ti_power\t10", "i\t122003\t4");
        p.StartLevel();
        Assert.Contains("gun=3 ", p.State);
        List<string> volleys = new List<string>();
        Dictionary<Bullet, float> seen = new Dictionary<Bullet, float>();
        for (int frame = 0; frame < 100; frame++)
        {
            if (frame > 0) p.Do("wait 1");
            List<float> fired = new List<float>();
            foreach (Bullet b in Engine.FindAll<Bullet>())
            {
                if (!b.alive || b.g_bullet.GetComponent<UISprite>().spriteName != "play_0_bullet_3") continue;
                float y = b.transform.localPosition.y;
                // A bullet counts as fired when it is first seen or when its y has dropped since
                // the last frame, which means the same Bullet was sent out again.
                if (!seen.TryGetValue(b, out float before) || y < before) fired.Add(System.MathF.Round(b.transform.localPosition.x - p.Man.localPosition.x));
                seen[b] = y;
            }
            fired.Sort();
            // Frame 0 is skipped because every bullet is new there.
            if (fired.Count > 0 && frame > 0) volleys.Add(string.Join(" ", fired));
        }
        Assert.True(volleys.Count > 4, string.Join(" | ", volleys));
        for (int i = 0; i < volleys.Count; i++)
        {
            Assert.Equal(2, volleys[i].Split(' ').Length);
            // Each volley has two bullets and differs from the one before, so the two groups take
            // turns.
            if (i > 0) Assert.NotEqual(volleys[i - 1], volleys[i]);
        }
    }
}
