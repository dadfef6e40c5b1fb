/*
 * Checks the hehe debug grid on a scene built by hand. Then, inside a normal Play session, it
 * checks the menu's Bibi animation and level-mark fade, the gun level-up rings and big mode's
 * pulsing sprite, all by frame counts.
 */
using UnityEngine;
using Xunit;

public class EffectTests
{
    [Fact]
    public void DebugGridNamesPlacesAndLogsItsSixteenLabels()
    {
        // No built scene holds hehe; this is the layout it wants: 16 objects named Label.
        Engine.Reset();
        for (int i = 0; i < 16; i++)
        {
            GameObject label = new GameObject("Label");
            label.AddComponent<UILabel>();
            label.AddComponent<UIButton>();
        }
        new GameObject("hehe").AddComponent<hehe>();
        Engine.Frame();

        for (int i = 0; i < 16; i++) Assert.Equal("8888", GameObject.Find("sp" + i).GetComponent<UILabel>().text);
        GameObject sp5 = GameObject.Find("sp5");
        Assert.Equal(new Vector3(-120, 120, 0), sp5.transform.localPosition);
        Assert.Equal(new Vector3(120, -120, 0), GameObject.Find("sp15").transform.localPosition);
        // Said captures console output; clicking sp5 must print its index, and Trim drops the
        // newline that WriteLine adds.
        Assert.Equal("5", Play.Said(() => Engine.Send(sp5, "OnClick", null)).Trim());
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void ScreenEffectsRunInTheMenuAndInPlay()
    {
        using Play p = new Play();
        // Bibi shows each frame 0.22 s (11 frames); the level mark's alpha falls and comes back.
        UISprite bibi = Play.One<Bibi>().cns_bibi;
        Assert.True(p.Seen(30, () => bibi.spriteName == "menu_bibi1"));
        // 0.22 s / 0.02 s = 11 frames: counting the frame it appeared, ten more frames keep
        // menu_bibi1 and the eleventh switches to menu_bibi0.
        p.Do("wait 10");
        Assert.Equal("menu_bibi1", bibi.spriteName);
        p.Do("wait 1");
        Assert.Equal("menu_bibi0", bibi.spriteName);
        UISprite chose = Play.One<LevelChose>().cns_chose;
        Assert.True(p.Seen(60, () => chose.alpha < 0.5f));
        Assert.True(p.Seen(60, () => chose.alpha >= 1f));

        // The gun's first level-up runs the rings to their end; big mode's sprite pulses.
        p.StartLevel(0);
        Assert.True(p.Seen(300, () => Engine.scene == 2));
        UpEffect rings = Play.One<Game>().c_man_upeffect;
        Assert.Equal(0, rings.i_step);
        p.Fight(3000, () => GameDatajs.i_gunmy_level == 1);
        // Right after the level-up the rings have just begun, at step 1 or 2. They run to step 6,
        // where cns_2 is off again.
        Assert.InRange(rings.i_step, 1, 2);
        Assert.True(p.Seen(30, () => rings.cns_2.enabled));
        Assert.True(p.Seen(100, () => rings.i_step == 6 && !rings.cns_2.enabled));
        p.Fight(3000, () => GameDatajs.b_bignow);
        UISprite big = Play.One<BigShow>().cns_big;
        Assert.True(p.Seen(20, () => big.alpha < 0.3f));
        Assert.True(p.Seen(20, () => big.alpha >= 1f));
        // Still in big mode, so the pulse was seen while big mode lasted.
        Assert.True(GameDatajs.b_bignow);
    }
}
