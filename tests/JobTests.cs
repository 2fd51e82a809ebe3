/*
 * Drives the game through Program.Do commands and single Engine.Frame steps on the fresh scene
 * that GameTest loads, then asserts on what is shown, on texts, positions and components, on the
 * prefs file and on console output. Each test starts on the title screen, and most first tap
 * Start. The Play, NextShape and Hit helpers step frames until the box sends a shape, then answer
 * it with a winning or same-kind hand.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job in the game's list.
/// </summary>
public class JobTests : GameTest
{
    [Fact]
    public void TitleShowsTheSavedBestScore()
    {
        // With an empty prefs file the title reads 0. Writing the key into the file and calling
        // Load makes the rebuilt scene read 7 from it.
        Assert.Equal("Highest Score: 0", TextOf("highScore"));
        File.WriteAllText(prefs, "highestScore=7");
        Load();
        Assert.Equal("Highest Score: 7", TextOf("highScore"));
    }

    [Fact]
    public void StartHidesTheTitleAndShowsTheGame()
    {
        Program.Do("tap Start");
        Assert.All(new[] { "title", "Start", "Share" }, name => Assert.False(Shown(name)));
        Assert.All(new[] { "stone", "Box", "rockBtn", "paperBtn", "scissorBtn", "e", "enemy", "carpet" }, name => Assert.True(Shown(name)));
        // The highScore object stays in the scene, so the check is the Text component's enabled
        // flag rather than Shown.
        Assert.False(Get<UnityEngine.UI.Text>("highScore").enabled);
    }

    [Fact]
    public void RoundsCountDownThenSendShapesFasterEachTime()
    {
        Program.Do("tap Start");
        List<string> shown = new List<string>();
        // Steps one frame at a time until the first shape exists. A non-empty timer text is kept
        // only when it differs from the last one kept, so a text held over many frames is recorded
        // once.
        while (!Engine.objects.Any(IsShape))
        {
            Engine.Frame();
            if (TextOf("timer") != "" && shown.LastOrDefault() != TextOf("timer"))
            {
                shown.Add(TextOf("timer"));
            }
        }
        Assert.Equal(new[] { "READY!", "3", "2", "1", "GO!" }, shown);
        GameObject first = NextShape();
        // The first shape appears at x 500. At 530 units a second for 0.5 s it should be near 500
        // - 265 = 235, with 10 units allowed for frame timing, and y stays 0.
        Assert.Equal(500, first.transform.position.x);
        Program.Do("wait 0.5");
        Assert.InRange(first.transform.position.x, 500 - 530 * 0.5f - 10, 500 - 530 * 0.5f + 10);
        Assert.Equal(0, first.transform.position.y);
        Hit(first, true);
        // Each shape is 30 faster than the one before, so the first moves at 530 and the second at
        // 560.
        Assert.Equal(560, Play(true).GetComponent<ObstacleMovement>().speed);
    }

    [Fact]
    public void ChoosingAHandShowsItAndDimsItsButton()
    {
        Program.Do("tap Start");
        Program.Do("tap paperBtn");
        Assert.True(Shown("paper"));
        Assert.False(Shown("stone"));
        Assert.False(Shown("scissor"));
        // The chosen button's alpha drops to 0.6, the other two stay at 0.9, and the chosen button
        // plays its sound.
        Assert.Equal(0.6f, Get<SpriteRenderer>("paperBtn").color.a);
        Assert.Equal(0.9f, Get<SpriteRenderer>("rockBtn").color.a);
        Assert.Equal(0.9f, Get<SpriteRenderer>("scissorBtn").color.a);
        Assert.True(Get<AudioSource>("paperBtn").isPlaying);
    }

    [Fact]
    public void TheRightHandScoresAndSendsTheShapeBackToTheEnemy()
    {
        Program.Do("tap Start");
        GameObject shape = Play(true);
        // The score text carries a leading space.
        Assert.Equal(" 1", TextOf("score"));
        float x = shape.transform.position.x;
        Program.Do("wait 0.2");
        Assert.True(shape.transform.position.x > x);
        // Frames run until the shape is within 35 units of the enemy. It must still exist 0.9 s
        // later and be gone 0.2 s after that, so it is removed between 0.9 and 1.1 s after
        // arriving.
        while (shape.transform.position.x < Find("enemy").transform.position.x - 35)
        {
            Engine.Frame();
        }
        Program.Do("wait 0.9");
        Assert.True(Alive(shape));
        Program.Do("wait 0.2");
        Assert.False(Alive(shape));
    }

    [Fact]
    public void LosingTheLastLifeEndsTheRound()
    {
        Program.Do("tap Start");
        Play(true);
        // A round starts with one life, so one same-kind meeting removes the shape, drops health
        // to 0 and stops the box, and the score of 1 is written as the best score.
        GameObject shape = Play(false);
        Assert.False(Alive(shape));
        Assert.Equal(0, Get<Health>("_script").health);
        Assert.All(new[] { "a", "b", "c", "d", "e", "rockBtn", "paperBtn", "scissorBtn", "Retry" }, name => Assert.False(Shown(name)));
        Assert.False(Get<Spawn>("Box").spawning);
        Assert.Equal("highestScore=1", File.ReadAllText(prefs).Trim());
        // Within the next second the enemy moves more than 900 units left, the hands hide, Retry
        // and Share appear and the score moves to (90, -1200).
        float x = Find("enemy").transform.position.x;
        Program.Do("wait 1");
        Assert.True(Find("enemy").transform.position.x < x - 900);
        Assert.All(new[] { "stone", "paper", "scissor" }, name => Assert.False(Shown(name)));
        Assert.True(Shown("Retry"));
        Assert.True(Shown("Share"));
        Assert.Equal(new Vector3(90, -1200, 0), Find("score").transform.position);
    }

    [Fact]
    public void RetryStartsANewRound()
    {
        Program.Do("tap Start");
        Play(true);
        Play(false);
        // The 1.5 s wait gives Retry time to appear, since it shows up within a second of the
        // loss.
        Program.Do("wait 1.5");
        Program.Do("tap Retry");
        // Retry resets the score to 0, health to 1, the stone hand to (-550, 0), the enemy to x 0
        // and every prefab's speed to 500. After 2.5 s the enemy is back at 450 or more, and the
        // first shape comes at 530.
        Assert.Equal(0, Get<score>("_script").totalScore);
        Assert.Equal(1, Get<Health>("_script").health);
        Assert.Equal(new Vector3(-550, 0, 0), Find("stone").transform.position);
        Assert.True(Shown("stone"));
        Assert.Equal(0, Find("enemy").transform.position.x);
        Assert.All(Get<Spawn>("Box").obstacles, o => Assert.Equal(500, o.GetComponent<ObstacleMovement>().speed));
        Program.Do("wait 2.5");
        Assert.True(Find("enemy").transform.position.x >= 450);
        Assert.False(Shown("Retry"));
        Assert.False(Shown("Share"));
        Assert.True(Shown("carpet"));
        Assert.Equal(530, NextShape().GetComponent<ObstacleMovement>().speed);
    }

    [Fact]
    public void EveryThirdPointShowsTheMilestoneForThreeSeconds()
    {
        Program.Do("tap Start");
        Play(true);
        Play(true);
        // The milestone effect stays at size 0 for two points, grows to 200 on the third and
        // returns to 0 three seconds later.
        Assert.Equal(0, Get<ParticleSystem>("milestone").startSize);
        Play(true);
        Assert.Equal(" 3", TextOf("score"));
        Assert.Equal(200, Get<ParticleSystem>("milestone").startSize);
        Program.Do("wait 3");
        Assert.Equal(0, Get<ParticleSystem>("milestone").startSize);
    }

    [Fact]
    public void ShareSendsTheSavedBestScoreThroughTheAndroidChooser()
    {
        File.WriteAllText(prefs, "highestScore=4");
        Load();
        Program.Do("tap Share");
        // Share reads the best score from prefs, and the test checks the intent the game prints: a
        // SEND action of text/plain that carries the score.
        Assert.Contains("Share Via: action = android.intent.action.SEND, type = text/plain", output.ToString());
        Assert.Contains("android.intent.extra.TEXT = I scored 4 points", output.ToString());
    }

    [Fact]
    public void RateUsOpensTheStoreListing()
    {
        Program.Do("click Share RateUs");
        // Only the prefix of the store URL is checked in the console output.
        Assert.Contains("open market://details?id=", output.ToString());
    }

    [Fact]
    public void QuitEndsTheApplication()
    {
        bool quit = false;
        // The handler is attached before the tap so that the flag can record the quitting event
        // raised by Quit.
        Application.quitting += () => quit = true;
        Program.Do("tap Quit");
        Assert.True(quit);
    }

    [Fact]
    public void PauseStopsTheGame()
    {
        Program.Do("tap Start");
        Program.Do("wait 2.2");
        Program.Do("pause");
        // A snapshot taken 2.2 s after Start must still match after six paused seconds, and no
        // shape may appear, so pausing halts movement, text changes and spawning.
        string before = Screen();
        Program.Do("wait 6");
        Assert.Equal(before, Screen());
        Assert.DoesNotContain(Engine.objects, IsShape);
    }

    /// <summary>
    /// Joins each active object's name, x, y, z rotation and any UI text into one string, giving a
    /// picture of the screen that can be compared.
    /// </summary>
    static string Screen() => string.Join("\n", Engine.objects.Where(o => o.activeInHierarchy)
        .Select(o => o.name + o.transform.position.x + "," + o.transform.position.y + "," + o.transform.eulerAngles.z + o.GetComponent<UnityEngine.UI.Text>()?.text));

    [Fact]
    public void TheSceneLives()
    {
        // On the title screen one clone exists after 1.05 s. After 120 more frames there are two
        // and the first has moved over 200 units left, while the title bobs between about 190 and
        // 210 in y and the water texture scrolls.
        Program.Do("wait 1.05");
        Assert.Single(Engine.objects, o => o.name.EndsWith("(Clone)"));
        GameObject cloud = Engine.objects.Last();
        float x = cloud.transform.position.x;
        List<float> heights = new List<float>();
        for (int frame = 0; frame < 120; frame++)
        {
            Engine.Frame();
            heights.Add(Find("title").transform.position.y);
        }
        Assert.Equal(2, Engine.objects.Count(o => o.name.EndsWith("(Clone)")));
        Assert.True(cloud.transform.position.x < x - 200);
        Assert.InRange(heights.Min(), 189, 191);
        Assert.InRange(heights.Max(), 209, 211);
        Assert.NotEqual(0, Get<Renderer>("water").material.mainTextureOffset.x);

        Program.Do("tap Start");
        Program.Do("wait 1.9");
        // After Start the enemy holds x 0 at 1.9 s, and by 2.9 s it is at 450 to 470.
        Assert.Equal(0, Find("enemy").transform.position.x);
        Program.Do("wait 1");
        Assert.InRange(Find("enemy").transform.position.x, 450, 470);
        // Setting invert mirrors the layout within 0.1 s, moving hearts, objects and Box and
        // turning objects 180 degrees about y.
        Get<sceneReflector>("_script").invert = true;
        Program.Do("wait 0.1");
        Assert.Equal(new Vector3(450, 250, 0), Find("hearts").transform.position);
        Assert.Equal(new Vector3(550, 0, 0), Find("objects").transform.position);
        Assert.Equal(180, Find("objects").transform.eulerAngles.y);
        Assert.Equal(new Vector3(-500, 0, 0), Find("Box").transform.position);
    }
}
