/*
 * Drives a scripted Play session through the shop on several pay channels and through combat,
 * checking granted money, the charge events TalkingDataGA records, a beam kill and preview bullet
 * speeds. PayObject.m_curPayChannel and the PayBase pay-code fields are static, so the tests that
 * change them set them back in a finally block.
 */
using System.Linq;
using System.Reflection;
using com.unity3d.player;
using UnityEngine;
using Xunit;

public class ChannelAndGunTests
{
    /// <summary>
    /// The newest charge-request event, or null when none was recorded, which makes the EndsWith
    /// checks fail.
    /// </summary>
    static string LastCharge()
    {
        return TalkingDataGA.events.FindLast(e => e.StartsWith("OnChargeRequest"));
    }

    [Fact]
    public void IGame2ResultsAreIGame2s()
    {
        using Play p = new Play();
        p.Reward().Do("click Menujs.ToShoping", "press SHOP 2");
        Assert.True(Play.Shows("ui_sb", 4));
        try
        {
            // Unpaid, item 0 on IGame2 shows ui_sb 2; once UnityPlayerActivity.paid is set, the
            // same press grants money and reports the charge.
            PayObject.m_curPayChannel = PayBase.PayChannel.PC_IGAME2;
            p.Do("press SHOP 0");
            Assert.True(Play.Shows("ui_sb", 2));
            UnityPlayerActivity.paid = true;
            p.Do("press SHOP 0");
            // The trailing space makes this an exact match, so money=805000 would not pass.
            Assert.Contains("money=80500 ", p.State);
            Assert.EndsWith(" IGame2", LastCharge());
        }
        finally
        {
            PayObject.m_curPayChannel = PayBase.PayChannel.PC_IGAME1;
        }
    }

    [Theory]
    [InlineData(PayBase.PayChannel.PC_OPPO, " 1005 2 CNY 1 Oppo")]
    [InlineData(PayBase.PayChannel.PC_YDMM, " 30000883723805 2 CNY 1 YDMM")]
    public void PaidOrdersOnAChannelAreGrantedAndReportedAsIt(PayBase.PayChannel channel, string charge)
    {
        using Play p = new Play();
        p.Reward().Do("click Menujs.ToShoping");
        // One channel's pay codes a run: as on a phone with that channel's build.
        FieldInfo[] codes = typeof(PayBase).GetFields(BindingFlags.Static | BindingFlags.NonPublic).Where(f => f.Name.StartsWith("s_payCode")).ToArray();
        foreach (FieldInfo f in codes) f.SetValue(null, null);
        try
        {
            PayObject.m_curPayChannel = channel;
            if (channel == PayBase.PayChannel.PC_OPPO) PayOppo.init();
            else PayYDMM.init();
            UnityPlayerActivity.paid = true;
            p.Do("press SHOP 2");
            Assert.Contains("money=10500 ", p.State);
            Assert.EndsWith(charge, LastCharge());
        }
        finally
        {
            foreach (FieldInfo f in codes) f.SetValue(null, null);
            PayObject.m_curPayChannel = PayBase.PayChannel.PC_IGAME1;
        }
    }

    [Fact]
    public void BeamKillEndsAPlaneOnce()
    {
        using Play p = new Play();
        p.StartLevel();
        EnemyPlane target = null;
        // The assignment inside the predicate keeps the enemy0 found on the frame the search
        // succeeds.
        p.Fight(300, () => (target = Engine.FindAll<EnemyPlane>().Find(e => e.alive && e.GetComponent<UISprite>().spriteName == "enemy0" && e.transform.localPosition.y < 400)) != null, () => p.Man.localPosition);
        // Shifts the plane sideways by the x gap so that it lines up with the target.
        p.Do("drag " + (target.transform.localPosition.x - p.Man.localPosition.x) + " 0");
        Play.One<Game>().Gun_level_max();
        p.Fight(100, () => !target.alive, () => p.Man.localPosition);
        // With the gun at its maximum, the target takes hits across frames, yet the tally at index
        // 0 must read exactly 1.
        Assert.Equal(1, GameDatajs.in_kill[0]);
    }

    [Fact]
    public void PreviewGunsBAndCUseTheirOwnCountAndSpeeds()
    {
        using Play p = new Play();
        p.Reward().Do("click Menujs.ToGame", "press CHOSESTART 0", "press CHOSE 0", "wait 320");
        Menujs m = Play.One<Menujs>();
        Assert.Equal("4", m.cns_gunmy_level.spriteName);
        // Plane 0 at level 3: gun a has four guns, gun b two; b flies at 1.2, c at 0.6 (a at 1.1)
        // world units a second, 480 pixels each.
        Assert.Equal(1.2f * Time.deltaTime / (2f / 960f), Step("play_0_bullet_5", p), 3);
        Assert.Equal(0.6f * Time.deltaTime / (2f / 960f), Step("play_0_bullet_7", p), 3);
    }

    /// <summary>
    /// Waits up to 30 frames for a live bullet of that sprite below y 200, then returns how far it
    /// moves in one frame. If none appears, b stays null and the test fails on the read below.
    /// </summary>
    static float Step(string sprite, Play p)
    {
        Bullet b = null;
        for (int i = 0; i < 30 && b == null; i++)
        {
            b = Engine.FindAll<Bullet>().Find(x => x.alive && x.transform.localPosition.y < 200 && x.g_bullet.GetComponent<UISprite>().spriteName == sprite);
            if (b == null) p.Do("wait 1");
        }
        Vector3 from = b.transform.localPosition;
        p.Do("wait 1");
        return (b.transform.localPosition - from).magnitude;
    }
}
