using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MatchTests
{
    [Fact]
    public void MatchStartSpawnsBothPlayersThenUnfreezesThemAndStartsTheTimer()
    {
        GameObject[] p = Setup.Match();
        Assert.Equal(new[] { 1, 2 }, p.Select(x => x.GetComponent<PlayerID>().Team));
        Assert.Same(p[1], p[0].GetComponent<TargetObject>().target);
        Assert.Same(p[0], p[1].GetComponent<TargetObject>().target);
        Assert.Equal(2, p[1].GetComponent<PlayerStates>().winCount.playerID);
        Assert.Same(Setup.Find<Bar_Modifier>("P2 bounce bar"), p[1].GetComponent<HealthManager>().bounceHealthbar);
        Assert.Equal("100", Setup.Text("P2 health"));
        Host.Step();
        Assert.Equal("Round 1", Setup.Text("Round"));
        Assert.Equal(new Color(1, 0.5f, 0.5f), p[0].GetComponent<SpriteRenderer>().color);
        Assert.Equal(0.5f, p[1].GetComponent<SpriteRenderer>().color.r, 4);
        Assert.Equal(1f, p[1].GetComponent<SpriteRenderer>().color.b, 4);
        Assert.True(p[0].GetComponent<PlayerStates>().frozen);
        Host.Run(1.1f);
        Assert.False(p[0].GetComponent<PlayerStates>().frozen);
        Host.Run(1f);
        Assert.Equal("98", Setup.Text("Time"));

        //With both one win from the match, the last round
        RoundCounter.WinsOne = RoundCounter.WinsTwo = 1;
        Host.Load("Match");
        Host.Step();
        Assert.Equal("FINAL ROUND", Setup.Text("Round"));
    }

    [Fact]
    public void LosingAllBounceHealthLosesTheRoundThenTheMatch()
    {
        GameObject[] p = Setup.Match();
        Host.Run(1.1f);
        Host.Button("2_SelfDestruct", true);
        Host.Step();
        Assert.Equal(1, RoundCounter.WinsOne);
        Assert.True(GameObject.Find("P1 token 1"));
        Assert.False(GameObject.Find("P1 token 2"));
        Assert.True(p[1].GetComponent<SpinOut>().active);
        Host.Step();
        Assert.True(GameObject.Find("DOWN"));
        Host.Button("2_SelfDestruct", false);
        Host.Run(2.2f);
        Assert.Equal("Round 2", Setup.Text("Round"));

        p = Scenes.Players();
        Host.Run(1.1f);
        Host.Button("2_SelfDestruct", true);
        Host.Step();
        Assert.Equal(new Vector3(10000, 10000, 0), p[1].transform.position);
        Assert.Equal("Death", p[1].GetComponent<AudioSource>().clip.name);
        Assert.NotEmpty(Object.FindObjectsOfType<ParticleSystem>());
        Assert.False(p[0].GetComponent<CircleCollider2D>().enabled);
        Host.Step();
        Assert.True(GameObject.Find("FINISH"));
        Assert.False(GameObject.Find("DOWN"));
        Host.Step();
        Assert.Equal("WINNER: Ace", Setup.Text("Winner"));
        Image picture = Setup.Find<Image>("Winner picture");
        Assert.Same(Scenes.Ace.GetComponent<DisplaySprite>().displaySprite, picture.sprite);
        Assert.Equal(new Color(1, 0, 0), picture.color);
        Assert.Equal("Ace wins", Setup.Find<AudioSource>("FINISH").clip.name);

        //The next match starts from nothing
        Host.Load("Match");
        Assert.Equal(0, RoundCounter.WinsOne);
        Assert.Equal(1, RoundCounter.Round);
    }

    static void Seconds(int n)
    {
        for (int i = 0; i < n; i++)
            Host.Step(1);
    }

    [Fact]
    public void TimeOutGoesToTheHealthierPlayerAndADrawToPlayerOne()
    {
        GameObject[] p = Setup.Match();
        Seconds(101);
        Assert.True(GameObject.Find("TIME"));
        Assert.False(GameObject.Find("DOWN"));
        Assert.Equal(1, RoundCounter.WinsOne);
        Host.Run(2.2f);

        p = Scenes.Players();
        Seconds(98);
        p[0].GetComponent<HealthManager>().Hurt(50);
        Seconds(3);
        Assert.Equal(1, RoundCounter.WinsTwo);
        Assert.True(p[0].GetComponent<SpinOut>().active);
        Assert.True(GameObject.Find("TIME"));
        Host.Run(2.2f);
    }

    [Fact]
    public void PauseHidesPlayersAndTimerAndGivesBackTheirVelocities()
    {
        GameObject[] p = Setup.Match();
        Host.Run(1.1f);
        GameObject timer = GameObject.Find("Timer");
        Rigidbody2D body = p[0].GetComponent<Rigidbody2D>();
        body.velocity = new Vector2(1, 2);
        Host.Button("1_start", true);
        Host.Step();
        Host.Button("1_start", false);
        Assert.False(p[0].activeSelf);
        Assert.False(p[1].activeSelf);
        Assert.False(timer.activeSelf);
        Assert.True(GameObject.Find("Paused"));
        Vector2 paused = body.velocity;
        Assert.NotEqual(Vector2.zero, paused);
        body.velocity = Vector2.zero;
        Host.Run(0.5f);
        Assert.False(timer.activeSelf);

        Setup.Find<ButtonUnpause>("Resume").Push(1);
        Assert.True(p[0].activeSelf);
        Assert.True(timer.activeSelf);
        Assert.Equal(paused, body.velocity);
        Assert.False(GameObject.Find("Paused"));
    }
}
