using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MatchTests
{
    [Fact]
    public void MatchStartSpawnsBothPlayersAndUnfreezesThem()
    {
        Setup.Load(() => { });
        GameSettings.One_player = Scenes.Ace;
        GameSettings.Two_player = Scenes.Duke;
        Host.Load("Match");
        GameObject[] p = GameObject.FindGameObjectsWithTag("Player");
        Assert.Equal(new[] { 1, 2 }, p.Select(x => x.GetComponent<PlayerID>().Team));
        Assert.Same(p[1], p[0].GetComponent<TargetObject>().target);
        Assert.Equal("100", GameObject.Find("P2 health").GetComponent<Text>().text);
        Host.Step();
        Assert.Equal("Round 1", GameObject.Find("Round").GetComponent<Text>().text);
        Assert.True(p[0].GetComponent<PlayerStates>().frozen);
        Host.Run(1.1f);
        Assert.False(p[0].GetComponent<PlayerStates>().frozen);
    }
}
