// Test helper: a fresh host (its own PlayerPrefs file) driven by the example's commands, and a
// player who steers the plane under the enemies and onto the props.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play : IDisposable
{
    public readonly Host host;
    readonly string prefs = Path.Combine(Path.GetTempPath(), "planeshooter-" + Guid.NewGuid() + ".txt");

    public Play(string phoneState = "0")
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        Environment.SetEnvironmentVariable("PHONE_STATE", phoneState);
        com.unity3d.player.UnityPlayerActivity.paid = false;
        host = new Host();
        Do("wait 2");
    }

    public void Dispose()
    {
        com.unity3d.player.UnityPlayerActivity.paid = false;
        File.Delete(prefs);
    }

    public Play Do(params string[] commands)
    {
        foreach (string c in commands) host.Run(c);
        return this;
    }

    public string State { get { return host.State(); } }

    /// <summary>Takes the daily reward and waits for its panel to go.</summary>
    public Play Reward() { return Do("wait 40", "click Menujs.PressEveryDay", "wait 120"); }

    /// <summary>From the menu into a level or free play with the first plane.</summary>
    public Play StartLevel(string mode = "Menujs.ToGame")
    {
        Reward().Do("click " + mode);
        if (mode == "Menujs.ToGame") Do("press CHOSESTART 0");
        return Do("press CHOSE 0", "press CHOSEPLANE 0", "wait 150");
    }

    public Transform Man { get { return GameObject.Find("t_man").transform; } }

    /// <summary>Plays n frames, moving the plane a little each frame toward what it wants.</summary>
    public Play Fight(int frames, Func<bool> until = null)
    {
        for (int i = 0; i < frames && (until == null || !until()); i++)
        {
            Vector3 aim = Aim();
            Vector3 d = aim - Man.localPosition;
            float dx = Math.Clamp(d.x, -12f, 12f), dy = Math.Clamp(d.y, -12f, 12f);
            if (Math.Abs(dx) + Math.Abs(dy) > 1f) Do("drag " + dx + " " + dy);
            Do("wait 1");
        }
        return this;
    }

    Vector3 Aim()
    {
        foreach (Prop p in Engine.FindAll<Prop>())
        {
            string s = p.GetComponent<UISprite>().spriteName;
            if (p.alive && s != "play_money" && Math.Abs(p.transform.localPosition.y) < 400) return p.transform.localPosition;
        }
        Vector3 aim = new Vector3(0f, -300f, 0f);
        float best = float.MaxValue;
        foreach (EnemyPlane e in Engine.FindAll<EnemyPlane>())
        {
            Vector3 v = e.transform.localPosition;
            if (e.alive && v.y < 420 && v.y < best) { best = v.y; aim.x = v.x; }
        }
        foreach (BossPart b in Engine.FindAll<BossPart>())
        {
            if (b.alive && b.b_canbehit) { aim.x = b.c_boss.transform.localPosition.x + b.transform.localPosition.x; break; }
        }
        return aim;
    }
}
