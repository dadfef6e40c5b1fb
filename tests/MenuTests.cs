/*
 * Exercises the start menu through the Play helper, with no test run in parallel. Each test starts
 * a fresh game with its own prefs file, sometimes seeded with save lines. It then sends click,
 * press, wait and key commands. Outcomes are read from the State string, from panel positions
 * (shown at Vector3.zero, hidden at off) and from the message box. UnityPlayerActivity.paid
 * decides whether a purchase succeeds.
 */
using System;
using System.Globalization;
using com.unity3d.player;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Position of a hidden panel, compared against localPosition after each step.
    /// </summary>
    static readonly Vector3 off = new Vector3(1500, 0, 0);

    [Fact]
    public void DailyRewardIsTakenOnce()
    {
        using Play p = new Play();
        Menujs m = Play.One<Menujs>();
        Assert.Equal(Vector3.zero, m.t_everyday.localPosition);
        // Reward() has already taken the reward, so this second click must leave money at 500.
        p.Reward().Do("click Menujs.PressEveryDay");
        Assert.Contains("money=500 ", p.State);
        Assert.Contains("day=1/True", p.State);
        Assert.Equal(off, m.t_everyday.localPosition);
        Assert.Equal(Vector3.zero, m.t_menu.localPosition);
    }

    [Fact]
    public void SoundTurnsOffAndOn()
    {
        using Play p = new Play();
        // Turning sound off stores 1, both in the state and in the "mysound" pref.
        p.Reward().Do("click Menujs.changeSoundClose");
        AudioSource music = GameObject.Find("g_as_bg").GetComponent<AudioSource>();
        Assert.False(music.isPlaying);
        Assert.Contains("sound=1", p.State);
        Assert.Equal(1, PlayerPrefs.GetInt("mysound"));
        p.Do("click Menujs.changeSoundOpen");
        Assert.True(music.isPlaying);
        Assert.Contains("sound=0", p.State);
    }

    [Fact]
    public void LevelMapOpensOnlyOpenMapsAndRewardsANewOne()
    {
        // A save with map 3 newly opened: its reward, then the prompt to the upgrades.
        using Play p = new Play("i\ti_map_open\t3");
        Menujs m = Play.One<Menujs>();
        p.Reward().Do("click Menujs.ToGame");
        Assert.Contains("money=800 lives=11 ", p.State);
        Assert.Contains("maps=3/3", p.State);
        Assert.Equal(Vector3.zero, m.t_give.localPosition);
        // Map 5 is not open, so the selected map (second number) stays 3; map 1 is open and moves
        // the marker onto its button.
        p.Do("press CHOSELEVEL 5");
        Assert.Contains("maps=3/3", p.State);
        p.Do("press CHOSELEVEL 1");
        Assert.Contains("maps=3/1", p.State);
        Assert.Equal(m.t_choselevel[1].localPosition, m.t_choselevel_chose.localPosition);
        p.Do("press CHOSEOPENNEWLEVEL 0");
        Assert.Equal(off, m.t_give.localPosition);
        Assert.Equal(off, m.c_cloud[2].transform.localPosition);
        Assert.Equal(Vector3.zero, m.t_prompt.localPosition);
        p.Do("press CHOSEPROMPT 0");
        Assert.Equal(Vector3.zero, m.t_upc.localPosition);
        Assert.Equal(off, m.t_cl_c.localPosition);
    }

    [Fact]
    public void PlaneSelectPreviewsEveryPlaneAndStartsWithPower()
    {
        using Play p = new Play();
        Menujs m = Play.One<Menujs>();
        p.Reward().Do("click Menujs.ToGame", "press CHOSESTART 0", "press CHOSE 0");
        // Five planes in turn: each preview steps through five gun sprites, 103 frames apart,
        // firing live bullets every time.
        for (int plane = 0; plane < 5; plane++)
        {
            Assert.Contains("plane=" + plane + " ", p.State);
            string levels = "";
            for (int i = 0; i < 5; i++)
            {
                p.Do("wait 103");
                levels += m.cns_gunmy_level.spriteName;
                Assert.Contains(Engine.FindAll<Bullet>(), b => b.alive);
            }
            Assert.Equal(5, new System.Collections.Generic.HashSet<char>(levels).Count);
            p.Do("press CHOSEPLANER 0");
        }
        // Five presses to the right come back round to plane 0, so one press to the left lands on
        // plane 4.
        p.Do("press CHOSEPLANEL 0");
        Assert.Contains("plane=4 ", p.State);
        p.Do("press CHOSEPLANE 0");
        // Plane 4 cannot be started here: the box shows failure item 9.
        Assert.True(Play.Shows("ui_sb", 9));
        p.Do("press CHOSE 0");
        // Each start spends one power point, so the counter reads 9, 8, … down to 0 after each
        // start, with a return to the menu between starts.
        for (int power = 9; power >= 0; power--)
        {
            p.Do("press CHOSEPLANE 0", "wait 150");
            Assert.True(p.State.Contains("scene=2 "), p.State);
            Assert.Contains("power=" + power + " ", p.State);
            p.Do("click Game.Pause", "click Game.toMenu", "wait 2", "click Menujs.ToGame", "press CHOSESTART 0");
        }
        // With power at 0 the start is refused: the scene stays 1 and the box shows failure item
        // 5.
        p.Do("press CHOSEPLANE 0", "wait 150");
        Assert.Contains("scene=1 ", p.State);
        Assert.True(Play.Shows("ui_sb", 5));
        // A paid refill fills the power, though IGame1 gives it the pay code of the coin offer.
        UnityPlayerActivity.paid = true;
        p.Do("press CHOSEPLANE 0");
        // Money is unchanged: the paid refill touches only the power.
        Assert.Contains("money=500 lives=10 power=10 ", p.State);
        Assert.True(Play.Shows("ui_cg", 5));
    }

    [Fact]
    public void UpgradesAreBoughtWithCoinsOrOfferCoins()
    {
        using Play p = new Play();
        Menujs m = Play.One<Menujs>();
        // Back on the upgrades, the price shown is the selected one's, the price charged.
        p.Reward().Do("click Menujs.ToUpdate", "press UP 2", "press UPBACK 0", "click Menujs.ToUpdate");
        Assert.Equal(new[] { "3", "0", "0" }, Array.ConvertAll(m.cns_upmoney[..3], s => s.spriteName[^1..]));
        // The first level costs 300, which takes the 500 down to 200.
        p.Do("press UPLEVEL 0");
        Assert.Contains("money=200 ", p.State);
        Assert.Equal(2, GameDatajs.i_lv_spe);
        p.Do("press UP 0", "press UPLEVEL 0");
        Assert.Contains("money=0 ", p.State);
        Assert.Equal(1.25f, GameDatajs.i_v_money);
        // With no coins left, the level is not bought; the coin-offer panel opens instead.
        p.Do("press UPLEVEL 0");
        Assert.Equal(1.25f, GameDatajs.i_v_money);
        Assert.Equal(Vector3.zero, m.t_buy_money.localPosition);
        p.Do("press UPMONEY 0");
        // Unpaid, the coin offer fails with message item 4.
        Assert.True(Play.Shows("ui_sb", 4));
        // The speed level bought is the gun level a run starts at.
        p.Do("press UPBACK 0", "click Menujs.ToGame", "press CHOSESTART 0", "press CHOSEPLANE 0", "wait 150");
        Assert.Contains("gun=1 ", p.State);
    }

    [Fact]
    public void ShopSellsCoinsAndLivesOnlyWhenPaid()
    {
        using Play p = new Play();
        Menujs m = Play.One<Menujs>();
        p.Reward().Do("click Menujs.ToShoping");
        Assert.Equal(Vector3.zero, m.t_shopc.localPosition);
        // With payment off, the purchase fails and money stays at 500.
        p.Do("press SHOP 2");
        Assert.Contains("money=500 ", p.State);
        Assert.True(Play.Shows("ui_sb", 4));
        UnityPlayerActivity.paid = true;
        p.Do("press SHOP 2", "press SHOP 3");
        // Two paid items: 500 + 10000 coins and 10 + 5 lives.
        Assert.Contains("money=10500 lives=15 ", p.State);
        Assert.True(Play.Shows("ui_cg", 1));
        p.Do("press SHOPBACK 0");
        Assert.Equal(Vector3.zero, m.t_menu.localPosition);
    }

    [Fact]
    public void MoreGamesAsksTheSdk()
    {
        using Play p = new Play();
        Assert.Contains("[android] more games", Play.Said(() => p.Reward().Do("click Menujs.ToMoreGame")));
    }

    [Fact]
    public void BackKeySavesAndQuits()
    {
        // A save with power 5 and its timer 45 minutes old: one point regained on the start.
        string timer = DateTime.Now.AddMinutes(-45).ToString(CultureInfo.InvariantCulture);
        using Play p = new Play("i\ti_first\t1", "i\ts_my_life\t10", "i\ti_power\t5", "s\ts_power\t" + timer);
        Assert.Contains("power=6 ", p.State);
        // The timer moves on by the half hour regained, keeping the 15 minutes toward the next.
        Assert.Equal(DateTime.Parse(timer, CultureInfo.InvariantCulture).AddMinutes(30), DateTime.Parse(PlayerPrefs.GetString("s_power")));
        // Escape saves, quits the engine and logs "OnEnd" as its last analytics event.
        p.Reward().Do("key Escape", "wait 1");
        Assert.True(Engine.quit);
        Assert.Equal("OnEnd", TalkingDataGA.events[^1]);
        // Restart builds a new host on the same prefs file, so this checks that the saved values
        // load back.
        Assert.DoesNotContain("load table error", Play.Said(p.Restart));
        Assert.Contains("money=500 lives=10 power=6 ", p.State);
        Assert.Contains("day=1/True", p.State);
        Assert.Equal(Vector3.zero, Play.One<Menujs>().t_menu.localPosition);
        // Hours later, the menu's countdown fills the power to its top and keeps it.
        GameDatajs.s_power = DateTime.Now.AddMinutes(-200).ToString();
        p.Do("wait 60");
        Assert.Contains("power=10 ", p.State);
        Assert.Equal(10, PlayerPrefs.GetInt("i_power"));
    }
}
