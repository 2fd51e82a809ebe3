/*
 * Checks the scoring, life, saving, retry, shuffle and speed rules behind the jobs. The
 * constructor taps Start and waits 0.1 s, so each test begins inside a started round. Most tests
 * then either shoot a shape copy straight at the hand with Shoot or let the box send one, and read
 * the score and Health components on _script.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on.
/// </summary>
public class RuleTests : GameTest
{
    public RuleTests()
    {
        Program.Do("tap Start");
        Program.Do("wait 0.1");
    }

    static score Score => Get<score>("_script");
    static Health Health => Get<Health>("_script");

    [Theory]
    [InlineData("rockBtn", "ObstacleScissor", "ObstacleStone", "ObstaclePaper")]
    [InlineData("paperBtn", "ObstacleStone", "ObstaclePaper", "ObstacleScissor")]
    [InlineData("scissorBtn", "ObstaclePaper", "ObstacleScissor", "ObstacleStone")]
    public void EachHandBeatsOnlyItsOwnShape(string button, string beaten, string same, string beating)
    {
        Program.Do("tap " + button);
        // Five lives let each of the two losing shapes below take one without ending the round, so
        // 5 becomes 3.
        Health.health = 5;
        GameObject shape = Shoot(beaten);
        Program.Do("wait 0.3");
        Assert.Equal(1, Score.totalScore);
        Assert.Equal(5, Health.health);
        Assert.True(Alive(shape));
        // The beaten shape scores 1, costs no life, survives and moves right of its -400 start.
        Assert.True(shape.transform.position.x > -400);
        foreach (string tag in new[] { same, beating })
        {
            shape = Shoot(tag);
            Program.Do("wait 0.3");
            Assert.False(Alive(shape));
        }
        Assert.Equal(1, Score.totalScore);
        Assert.Equal(3, Health.health);
    }

    [Fact]
    public void ABonusShapeOfTheHandsKindScoresAndGivesALifeUpToFive()
    {
        // Health starts at 1 and each bonus adds one up to five, giving 2, 3, 4, 5, 5, 5, while
        // every hit adds a point.
        string[] hits = { "rockBtn bonusScissor", "rockBtn bonusScissor", "rockBtn bonusScissor", "rockBtn bonusScissor", "paperBtn bonusStone", "scissorBtn bonusPaper" };
        GameObject[] icons = { Find("a"), Find("b"), Find("c"), Find("d"), Find("e") };
        for (int i = 0; i < hits.Length; i++)
        {
            Program.Do("tap " + hits[i].Split(' ')[0]);
            GameObject shape = Shoot(hits[i].Split(' ')[1]);
            Program.Do("wait 0.3");
            Assert.False(Alive(shape));
            Assert.Equal(i + 1, Score.totalScore);
            Assert.Equal(System.Math.Min(i + 2, 5), Health.health);
            // Icons a to e fill from the end: icon k is active when k >= 5 - health, so with 2
            // lives only d and e show.
            Assert.Equal(Enumerable.Range(0, 5).Select(k => k >= 5 - Health.health), icons.Select(o => o.activeSelf));
        }
    }

    [Fact]
    public void TheBestScoreIsSavedOnlyWhenHigher()
    {
        File.WriteAllText(prefs, "highestScore=2");
        Load();
        Program.Do("tap Start");
        Program.Do("wait 0.1");
        // The stone hand meets a stone shape, which ends the one-life round. A score of 1 below
        // the saved 2 leaves the file unchanged, while 3 after Retry overwrites it.
        Score.totalScore = 1;
        Shoot("ObstacleStone");
        Program.Do("wait 1.5");
        Assert.Equal("highestScore=2", File.ReadAllText(prefs).Trim());
        Program.Do("tap Retry");
        Score.totalScore = 3;
        Shoot("ObstacleStone");
        Program.Do("wait 0.3");
        Assert.Equal("highestScore=3", File.ReadAllText(prefs).Trim());
    }

    [Fact]
    public void OddRetriesRestartAtOnceAndEvenOnesAfterTheVideo()
    {
        Shoot("ObstacleStone");
        Program.Do("wait 1.5");
        // status is 1 after the first loss. Over the 500 frames after Retry exactly one shape
        // appears, so the round restarted at once.
        Assert.Equal(1, Get<Spawn>("Box").status);
        Program.Do("tap Retry");
        HashSet<GameObject> shapes = new HashSet<GameObject>();
        for (int frame = 0; frame < 500; frame++)
        {
            Engine.Frame();
            shapes.UnionWith(Engine.objects.Where(IsShape));
        }
        Assert.Single(shapes);
        for (int retry = 2; retry <= 4; retry++)
        {
            Shoot("ObstacleStone");
            Program.Do("wait 3");
            Assert.Equal(0, Get<Spawn>("Box").status);
            Program.Do("tap Retry");
            Assert.Equal(1, Health.health);
            Assert.Equal(1, Get<Spawn>("Box").status);
            // Each later loss leaves status at 0 until Retry sets it back to 1. The count of
            // played videos follows retry / 2: 1 after retries 2 and 3, and 2 after retry 4.
            Assert.Equal(retry / 2, Regex.Matches(output.ToString(), "ad: video played").Count);
        }
    }

    [Fact]
    public void TheShufflePutsTheButtonsInThreeDifferentPlaces()
    {
        Vector3[] places = { Find("rockBtn").transform.position, Find("paperBtn").transform.position, Find("scissorBtn").transform.position };
        for (int round = 0; round < 3; round++)
        {
            Play(true);
            Vector3[] now = { Find("rockBtn").transform.position, Find("paperBtn").transform.position, Find("scissorBtn").transform.position };
            // Sorting both sets by x shows that after each win the buttons still sit in the same
            // three places, whichever button is in each.
            Assert.Equal(places.OrderBy(p => p.x), now.OrderBy(p => p.x));
        }
    }

    [Fact]
    public void ShapeSpeedsStopAt900AndARetryPutsThemBackTo500()
    {
        foreach (GameObject prefab in Get<Spawn>("Box").obstacles)
        {
            // With speedAdjust at 880 on every prefab, the next shape's speed is capped at 900.
            // Losing and retrying puts every prefab back to 500.
            prefab.GetComponent<ObstacleMovement>().speedAdjust = 880;
        }
        GameObject shape = NextShape();
        Engine.Frame();
        Assert.Equal(900, shape.GetComponent<ObstacleMovement>().speed);
        Hit(shape, false);
        Program.Do("wait 3");
        Program.Do("tap Retry");
        Assert.All(Get<Spawn>("Box").obstacles, o => Assert.Equal(500, o.GetComponent<ObstacleMovement>().speedAdjust));
    }
}
