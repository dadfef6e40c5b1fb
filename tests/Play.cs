// Test helper: a fresh host with its own PlayerPrefs file, driven by the example's commands, and
// a player who steers the plane under the enemies and onto the props.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play : IDisposable
{
    public Host host;
    public readonly string prefs = Path.Combine(Path.GetTempPath(), "planeshooter-" + Guid.NewGuid() + ".txt");

    /// <summary>Starts the game; saved lines ("i", key, value) are a save from an earlier play.</summary>
    public Play(params string[] saved)
    {
        if (saved.Length > 0) File.WriteAllLines(prefs, saved);
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        Environment.SetEnvironmentVariable("PHONE_STATE", null);
        com.unity3d.player.UnityPlayerActivity.paid = false;
        // What a new process starts with.
        GameDatajs.game_mode = GAMEMODE.no;
        GameDatajs.i_myplane = 0;
        Restart();
    }

    public void Restart()
    {
        host = new Host();
        Do("wait 2");
    }

    public void Dispose()
    {
        com.unity3d.player.UnityPlayerActivity.paid = false;
        File.Delete(prefs);
        Assert.Empty(Engine.exceptions);
    }

    public Play Do(params string[] commands)
    {
        foreach (string c in commands) host.Run(c);
        return this;
    }

    public string State { get { return host.State(); } }

    public static T One<T>() where T : Component { return Engine.FindAll<T>()[0]; }

    /// <summary>Takes the daily reward and waits for its panel to go.</summary>
    public Play Reward() { return Do("wait 40", "click Menujs.PressEveryDay", "wait 120"); }

    /// <summary>From the menu into the first map with the first plane, then frames of play.</summary>
    public Play StartLevel(int frames = 150)
    {
        return Reward().Do("click Menujs.ToGame", "press CHOSESTART 0", "press CHOSE 0", "press CHOSEPLANE 0", "wait " + frames);
    }

    /// <summary>What the game prints while it does something.</summary>
    public static string Said(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter said = new StringWriter();
        Console.SetOut(said);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return said.ToString();
    }

    public Transform Man { get { return GameObject.Find("t_man").transform; } }

    /// <summary>The message box shows result a ("ui_cg" paid, "ui_sb" failed) for item b.</summary>
    public static bool Shows(string result, int item)
    {
        MessageShow m = One<MessageShow>();
        return m.transform.localPosition == Vector3.zero && m.cns_yn.spriteName == result
            && (item == 0 || m.t_content[item].localPosition == new Vector3(0, -480, 0));
    }

    /// <summary>Plays frame by frame until seen, at most frames, and says whether it was.</summary>
    public bool Seen(int frames, Func<bool> seen)
    {
        for (int i = 0; i < frames && !seen(); i++) Do("wait 1");
        return seen();
    }

    /// <summary>Plays frame by frame, dragging the plane a little each frame toward aim (else Aim).</summary>
    public Play Fight(int frames, Func<bool> until, Func<Vector3> aim = null)
    {
        for (int i = 0; i < frames && !until(); i++)
        {
            Vector3 d = (aim ?? Aim)() - Man.localPosition;
            float dx = Math.Clamp(d.x, -12f, 12f), dy = Math.Clamp(d.y, -12f, 12f);
            if (Math.Abs(dx) + Math.Abs(dy) > 1f) Do("drag " + dx + " " + dy);
            Do("wait 1");
        }
        Assert.True(until(), State);
        return this;
    }

    /// <summary>Onto a prop, else under the lowest enemy or a live boss part.</summary>
    public static Vector3 Aim()
    {
        foreach (Prop p in Engine.FindAll<Prop>())
        {
            if (p.alive && p.GetComponent<UISprite>().spriteName != "play_money" && Math.Abs(p.transform.localPosition.y) < 400) return p.transform.localPosition;
        }
        Vector3 aim = new Vector3(0f, -300f, 0f);
        Vector3? target = Target();
        if (target.HasValue) aim.x = target.Value.x;
        return aim;
    }

    /// <summary>The lowest enemy on screen, else a live boss part.</summary>
    public static Vector3? Target()
    {
        Vector3? best = null;
        foreach (EnemyPlane e in Engine.FindAll<EnemyPlane>())
        {
            Vector3 v = e.transform.localPosition;
            if (e.alive && v.y < 420 && (best == null || v.y < best.Value.y)) best = v;
        }
        if (best != null) return best;
        foreach (BossPart b in Engine.FindAll<BossPart>())
        {
            if (b.alive && b.b_canbehit) return b.c_boss.transform.localPosition + b.transform.localPosition;
        }
        return null;
    }
}
