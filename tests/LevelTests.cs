/*
 * Plays whole levels through a Play session. It covers pause and its countdown, a full map through
 * its boss, the grab panel and the tally to the next map, losing and the paid revive, free mode's
 * boss sequence, and a bullet leaving the side. Each test reads results from p.State text, the
 * static GameDatajs values and the components the Engine finds.
 */
using System;
using System.Linq;
using com.unity3d.player;
using UnityEngine;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Where a hidden panel is parked; the revive test expects the lose panel back here.
    /// </summary>
    static readonly Vector3 off = new Vector3(1500, 0, 0);

    static bool Alive(string sprite)
    {
        return Engine.FindAll<Bullet>().Exists(b => b.alive && b.g_bullet.GetComponent<UISprite>().spriteName == sprite);
    }

    /// <summary>
    /// A boss counts as present only once a part of that name is alive and b_canbehit is set.
    /// </summary>
    static bool BossIn(string name)
    {
        return Engine.FindAll<BossPart>().Exists(b => b.alive && b.b_canbehit && b.name == name);
    }

    [Fact]
    public void PauseHoldsThePlayUntilACountdownEnds()
    {
        using Play p = new Play();
        p.StartLevel();
        Game game = Play.One<Game>();
        p.Do("click Game.Pause", "wait 50");
        Assert.Contains("state=pause", p.State);
        Assert.False(Play.One<UIDragObject>().enabled);
        p.Do("click Game.rePause");
        // The countdown shows 3, 2 and 1 for 41 frames each (0.82 s), then play resumes with
        // dragging enabled again.
        Assert.Equal("playn_3", game.cns_pause321.spriteName);
        p.Do("wait 41");
        Assert.Equal("playn_2", game.cns_pause321.spriteName);
        p.Do("wait 41");
        Assert.Equal("playn_1", game.cns_pause321.spriteName);
        p.Do("wait 41");
        Assert.Contains("state=gamerun", p.State);
        Assert.True(Play.One<UIDragObject>().enabled);
    }

    [Fact]
    public void LevelIsPlayedThroughItsBossToTheNextMap()
    {
        using Play p = new Play();
        p.StartLevel(0);
        Assert.True(p.Seen(300, () => Engine.scene == 2));
        Game game = Play.One<Game>();
        // The first enemies come in from above the top of the screen.
        p.Fight(300, () => Engine.FindAll<EnemyPlane>().Exists(e => e.alive));
        Assert.All(Engine.FindAll<EnemyPlane>().FindAll(e => e.alive), e => Assert.True(e.transform.localPosition.y > GameDatajs.i_sh / 2, e.transform.localPosition + " " + e.name));
        Assert.Contains("scene=2 state=gamerun mode=level", p.State);

        // Group d alone fires at gun level 0; the gun prop raises the level and group a joins.
        p.Do("wait 20");
        Assert.True(Alive("play_0_bullet_0"));
        Assert.False(Alive("play_0_bullet_3"));
        p.Fight(3000, () => GameDatajs.i_gunmy_level == 1);
        Assert.Contains("hurt=12 ", p.State);
        Assert.Contains(GameDatajs.in_kill, k => k > 0);
        Assert.Contains(Engine.FindAll<UISprite>(), s => s.name == "bomb_effect0");
        Assert.DoesNotContain(Engine.FindAll<Prop>(), x => x.name == "bomb_effect0");
        p.Fight(100, () => Alive("play_0_bullet_3"));

        // The max-gun prop brings big mode and its beam for i_v_big seconds.
        p.Fight(3000, () => GameDatajs.b_bignow);
        Assert.Contains("gun=4 ", p.State);
        // The beam appears as a live bullet with i_bu_type 1 within 10 frames. Big mode then ends
        // within 200 frames and drops the gun back to 3.
        p.Fight(10, () => Engine.FindAll<Bullet>().Exists(b => b.alive && b.i_bu_type == 1));
        p.Fight(200, () => !GameDatajs.b_bignow);
        Assert.Contains("gun=3 ", p.State);
        Assert.True(GameDatajs.f_my_money > 500);

        // The map's last row brings boss 0; shooting its parts beats it.
        p.Fight(6000, () => BossIn("boss0"));
        // A life spent in the fight hurts every part four times a bullet's hurt.
        BossPart[] parts = Engine.FindAll<BossPart>().FindAll(b => b.alive).ToArray();
        int livesBefore = GameDatajs.i_my_life;
        int[] hp = null;
        // The lambda stores every part's hp on each frame where no life was lost, so hp ends up
        // holding the values from the frame before the life went.
        p.Fight(3000, () =>
        {
            if (GameDatajs.i_my_life < livesBefore) return true;
            hp = Array.ConvertAll(parts, b => b.hp);
            return false;
        }, () => Play.Target() ?? p.Man.localPosition);
        // For example, with i_hurt 12 each living part must have lost at least 48; parts already
        // at 0 or below are skipped.
        for (int i = 0; i < parts.Length; i++) Assert.True(hp[i] <= 0 || parts[i].hp <= hp[i] - 4 * GameDatajs.i_hurt, parts[i].hp + " of " + hp[i]);
        p.Fight(6000, () => GameDatajs.game_state == GAMESTATE.level);
        Assert.All(Engine.FindAll<BossPart>(), b => Assert.False(b.alive));

        // The grab panel: a finger runs the trail in and out of the box.
        Grab grab = Play.One<Grab>();
        Assert.Equal(Vector3.zero, grab.t_all.localPosition);
        p.Do("wait 110");
        for (int i = 0; i < 22; i++) p.Do("touch 320 580", "wait 2", "touch 320 300", "wait 2");
        Assert.Equal(Vector3.zero, grab.t_win.localPosition);
        Assert.Equal(GameDatajs.v_wait, Play.One<Boss>().transform.localPosition);

        // The plane flies off and the tally shows the kills.
        p.Do("lift", "touch 320 480", "lift", "wait 300");
        // A y beyond i_sh puts the plane past the top edge, which lies at half that height.
        Assert.True(p.Man.localPosition.y > GameDatajs.i_sh);
        Assert.Equal(Vector3.zero, game.t_gamelevel.localPosition);
        PlayEnd end = game.t_gamelevel.GetComponent<PlayEnd>();
        int first = Array.FindIndex(GameDatajs.in_kill, k => k > 0);
        // The tally's first row is the first enemy type with kills: its count picks the number
        // sprite from s_play_nuber, and its index picks the plane sprite from s_enemy_name.
        Assert.Equal(GameDatajs.s_play_nuber[GameDatajs.in_kill[first]], end.c_playpart[0].cns_number[0].spriteName);
        Assert.Equal(GameDatajs.s_enemy_name[first], end.c_playpart[0].cns_plane.spriteName);

        // The next map opens, with its reward.
        int money = (int)GameDatajs.f_my_money, lives = GameDatajs.i_my_life;
        p.Do("press GAMELEVEL 0", "wait 2");
        Assert.Contains("scene=1 ", p.State);
        // For example, 600 money and 2 lives before give money=700 lives=3.
        Assert.Contains("money=" + (money + 100) + " lives=" + (lives + 1) + " ", p.State);
        Assert.Contains("maps=1/1", p.State);
        Assert.Equal(Vector3.zero, Play.One<Menujs>().t_give.localPosition);
    }

    [Fact]
    public void LosingTheLastLifeShowsTheLoseScreenAndItsReviveOffer()
    {
        using Play p = new Play("i\ti_first\t1", "i\ts_my_life\t1", "i\ti_power\t10");
        p.StartLevel();
        Game game = Play.One<Game>();
        // Only one life comes from the prefs; the ?? falls back to (0, -300) whenever Play.Target
        // returns null.
        p.Fight(3000, () => GameDatajs.game_state == GAMESTATE.lose, () => Play.Target() ?? new Vector3(0, -300, 0));
        Assert.Contains("lives=0 ", p.State);
        Assert.Equal(Vector3.zero, game.t_gamelose.localPosition);
        Assert.Equal(new Vector3(-77, 111, 0), game.c_relife.t_big_max.localPosition);
        Assert.False(Play.One<UIDragObject>().enabled);

        // Unpaid, the revive button shows ui_sb 0, and play stays lost even 100 frames later.
        p.Do("press GAMELOSE 1");
        Assert.True(Play.Shows("ui_sb", 0));
        p.Do("wait 100");
        Assert.Contains("state=lose", p.State);

        UnityPlayerActivity.paid = true;
        // Paid, the same press revives with 3 lives, hides the panel, drops a play_prop_max prop
        // and resumes after the ready phase.
        p.Do("press GAMELOSE 1", "wait 40");
        Assert.Contains("state=ready", p.State);
        Assert.Contains("lives=3 ", p.State);
        Assert.Equal(off, game.t_gamelose.localPosition);
        Assert.Contains(Engine.FindAll<Prop>(), x => x.alive && x.GetComponent<UISprite>().spriteName == "play_prop_max");
        p.Do("wait 130");
        Assert.Contains("state=gamerun", p.State);
    }

    [Fact]
    public void FreeModeBringsBossAfterBoss()
    {
        using Play p = new Play();
        p.Reward().Do("click Menujs.ToChallenge", "press CHOSEPLANE 0", "wait 150");
        Assert.Contains("scene=2 state=gamerun mode=free", p.State);
        p.Fight(12000, () => BossIn("boss0"));
        // Between bosses the Boss object goes back to v_wait while play keeps running, then boss1
        // follows.
        p.Fight(6000, () => Play.One<Boss>().transform.localPosition == GameDatajs.v_wait);
        Assert.Contains("state=gamerun", p.State);
        p.Fight(1500, () => BossIn("boss1"));
    }

    [Fact]
    public void ABulletIsParkedOnceItsWidthIsPastTheSide()
    {
        using Play p = new Play();
        p.StartLevel();
        Bullet b = Engine.FindAll<Bullet>().Find(x => x.alive);
        // x = i_sw / 2 + 20 puts the bullet 20 units beyond half the screen width, past the right
        // edge when the origin is centred. One frame later it is no longer alive.
        b.set_bullet(new Vector3(GameDatajs.i_sw / 2 + 20, 0, 0), Vector3.zero, 0f, 10, 400, 0f, 0);
        p.Do("wait 1");
        Assert.False(b.alive);
    }
}
