using System;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class Explore
{
    readonly ITestOutputHelper output;
    public Explore(ITestOutputHelper o) { output = o; }

    [Fact]
    public void Level0()
    {
        using Play p = new Play();
        p.StartLevel();
        output.WriteLine(p.State);
        p.Fight(8000, () => GameDatajs.game_state == GAMESTATE.level);
        output.WriteLine(p.State + " frame=" + Engine.frame);
        p.Do("wait 120", "touch 320 580");
        for (int i = 0; i < 30; i++) p.Do("touch 320 580", "wait 2", "touch 320 300", "wait 2");
        output.WriteLine(p.State + " frame=" + Engine.frame + " boss=" + GameObject.Find("Boss").transform.localPosition);
        p.Do("lift", "wait 5", "touch 320 480", "wait 100");
        output.WriteLine(p.State + " man=" + p.Man.localPosition + " end=" + GameObject.Find("t_gamelevel").transform.localPosition + " " + GameObject.Find("t_gamelevel").GetComponent<PlayEnd>().i_state);
        p.Do("wait 300", "press GAMELEVEL 0", "wait 5");
        output.WriteLine(p.State);
        foreach (var e in Engine.exceptions) output.WriteLine(e.ToString());
    }
}
