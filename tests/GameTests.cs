/*
 * Drives the example host with typed commands and checks the printed log, object transforms and
 * shared static fields. Before each test the constructor points console output at a buffer, clears
 * out every leftover object and resets the game's statics and stored best score. Run empties that
 * buffer, passes each command to Host.Do and returns only what those commands printed.
 */
using System;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// One test for each thing the game does, through the example's levels and commands, then the branches.
public class GameTests
{
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        Console.SetOut(output);
        Engine.build = Host.Build;
        // Destroy only sets a removal time; the frame that follows removes the objects, kept ones
        // included.
        Engine.objects.ForEach(o => UnityEngine.Object.Destroy(o));
        Engine.Frame();
        staticSpeed.scrollingSpeed = new Vector3(0, -30, 0);
        scoreDisplayer.score = 0;
        player.health = 1;
        shieldPosition.transisitionState = 0;
        PlayerPrefs.SetFloat("gamebestScore", 0);
    }

    string Run(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (var c in commands) Host.Do(c);
        return output.ToString();
    }

    static Transform Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name)?.transform;

    static void SignIn(bool signedIn)
    {
        // Activate makes the stub the active platform and Authenticate always signs in, so the
        // next line forces the wanted state while the user name stays set.
        PlayGamesPlatform.Activate().localUser.Authenticate(_ => { });
        ((GooglePlayGames.BasicApi.LocalUser)Social.localUser).authenticated = signedIn;
    }

    [Fact]
    public void MenuShowsBannerAndInterstitialAfterTenSeconds()
    {
        // Two menu loads add up to 9.9 seconds, with the banner shown exactly once and no
        // interstitial yet; the next 6 frames must end in a request and then a show.
        var start = Run("load menu", "run 5", "load menu", "run 4.9");
        Assert.Single(start.Split("banner YOUR_BANNER_AD_UNIT_ID shown").Skip(1));
        Assert.DoesNotContain("interstitial", start);
        Assert.EndsWith("requested\nAdMob: interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown\n", Run("run 0.2"));
        Run("load samples");
        Assert.NotNull(Find("menu"));
    }

    [Fact]
    public void MenuSignsIn()
    {
        Assert.Contains("You've successfully logged in", Run("load menu", "run 0.1"));
    }

    [Fact]
    public void GameEndShowsBestAndHeight()
    {
        Run("set scoreDisplayer.score 1500.4", "load game", "run 0.1");
        Assert.Equal("best    :  1500", Find("best").GetComponent<TextMesh>().text);
        Assert.Equal("Height :  1500", Find("height").GetComponent<TextMesh>().text);

        Run("set scoreDisplayer.score 900", "load game", "run 0.1");
        Assert.Equal("best    :  1500", Find("best").GetComponent<TextMesh>().text);
    }

    [Fact]
    public void PlayAndSpaceReplayBackGoesToMenu()
    {
        Run("set scoreDisplayer.score 700.6", "load game", "run 0.1");
        var end = Find("end");
        // (20, 20) lies outside every button box, so only the echo prints and the end object
        // stays.
        Assert.Equal("> click 20 20\n", Run("click 20 20"));
        Assert.Same(end, Find("end"));

        // y 6 hits play; the 700.6 score is stored rounded to 701 and the level reloads.
        Assert.Contains("replay", Run("click 0 6"));
        Assert.Equal(701, PlayerPrefs.GetFloat("score"));
        Assert.Equal(701, PlayerPrefs.GetFloat("bestScore"));
        // The old end is read before the assignment, so this compares old with new and leaves end
        // holding the new one.
        Assert.NotSame(end, end = Find("end"));

        Run("run 0.1", "key Space");
        Assert.NotSame(end, Find("end"));

        Run("click 0 3");
        Assert.Equal("menu", Application.loadedLevelName);
    }

    [Fact]
    public void FacebookSharesTheBestScore()
    {
        SignIn(true);
        // y 0 hits facebook; the shared name is the signed-in system user.
        var text = Run("set scoreDisplayer.score 1500", "load game", "run 0.1", "click 0 0");
        Assert.Contains("Facebook: dialog stream.publish", text);
        Assert.Contains($"name: {Environment.UserName} is best score : 1500. WHO CAN WIN YOU ?", text);
    }

    [Fact]
    public void PostScoreReportsOnlyWhenSignedIn()
    {
        SignIn(false);
        // y -3 hits post_score: signed out, nothing reaches Play Games; after sign-in, the same
        // click reports and shows 1200.
        Assert.DoesNotContain("Play Games", Run("set scoreDisplayer.score 1200", "load game", "run 0.1", "click 0 -3"));

        SignIn(true);
        Assert.Contains("Play Games: leaderboard YOUR_LEADERBOARD_ID: 1200", Run("click 0 -3"));
    }

    [Fact]
    public void LeaderShowsBothArchivementOnlyAchievements()
    {
        SignIn(true);
        // y -6 hits leader and opens both screens, and y -9 hits archivement, which gives
        // achievements alone.
        var leader = Run("load game", "run 0.1", "click 0 -6");
        Assert.Contains("Play Games: leaderboards", leader);
        Assert.Contains("Play Games: achievements", leader);

        Assert.EndsWith("> click 0 -9\nPlay Games: achievements: none unlocked\n", Run("click 0 -9"));
    }

    [Fact]
    public void ShieldFollowsGrowsAndSpinsBySide()
    {
        // 11 frames leave the spin at 0 and one more gives -60; after the player moves to x 6,
        // three frames end at 120.
        Run("set shieldPosition.transisitionState 1", "load game", "run 0.37");
        Assert.Equal(Find("player").position, Find("shield").position);
        Assert.True(Find("shield").localScale.x > 3);
        Assert.Equal(0, Find("shield").eulerAngles.z);

        Run("run 0.03");
        Assert.Equal(-60, Find("shield").eulerAngles.z);

        Find("player").position = new Vector3(6, -10, 0);
        Run("run 0.1");
        Assert.Equal(120, Find("shield").eulerAngles.z);
    }

    [Fact]
    public void ShurikenSpeedAndTargetBySide()
    {
        // In one frame a shuriken moves speed × 1/30 toward its target, e.g. 40/30 ≈ 1.33 units at
        // score 1001; Find gets the first-added one at x 12.
        foreach (var (score, speed) in new[] { (0, 30), (1001, 40), (2001, 50) })
        {
            Run($"set scoreDisplayer.score {score}", "load game", "run 0.03");
            var right = Find("shuriken");
            var left = Engine.objects.Last(o => o.name == "shuriken").transform;
            Assert.Equal(Vector3.MoveTowards(new Vector3(12, 10, 0), new Vector3(-16, -16, -5), speed * Time.deltaTime), right.position);
            Assert.Equal(Vector3.MoveTowards(new Vector3(0, 10, 0), new Vector3(16, -16, -5), speed * Time.deltaTime), left.position);
            Assert.Equal(10, right.eulerAngles.z);
            Assert.Equal(-10, left.eulerAngles.z);
        }
    }

    [Fact]
    public void ShurikenRemovedOutOfViewOrAfterFourSeconds()
    {
        // 36 frames carry both shurikens out of view. With the camera at x 100 they are never
        // seen, so only the four-second limit removes them, between frames 117 and 123.
        Run("load game", "run 1.2");
        Assert.Null(Find("shuriken"));

        Run("load game");
        Find("camera").position = new Vector3(100, 0, -10);
        Run("run 3.9");
        Assert.NotNull(Find("shuriken"));
        Run("run 0.2");
        Assert.Null(Find("shuriken"));
    }

    [Fact]
    public void ScrollSpeedGrowsUntilMinus60WhileAlive()
    {
        Run("load game", "run 1");
        // 30 frames raise the speed by about 0.05; near -60 it must stop within 0.002, and at zero
        // health it must not change.
        Assert.Equal(-30.05, staticSpeed.scrollingSpeed.y, 3);

        staticSpeed.scrollingSpeed = new Vector3(0, -59.99f, 0);
        Run("run 1");
        Assert.InRange(staticSpeed.scrollingSpeed.y, -60.002f, -60);

        staticSpeed.scrollingSpeed = new Vector3(0, -30, 0);
        Run("set player.health 0", "run 1");
        Assert.Equal(-30, staticSpeed.scrollingSpeed.y);
    }

    [Fact]
    public void TreeScrollsAndLeavesView()
    {
        Run("load game", "run 0.5");
        // 15 frames at about 30 units/s take the tree from y 10 to -5; 15 more put it below the
        // view's edge at -16, where it is removed.
        Assert.Equal(-5, Find("tree").position.y, 1);
        Run("run 0.5");
        Assert.Null(Find("tree"));
    }

    [Fact]
    public void EnemyWalksAnimatesAndTurnsAtEdges()
    {
        Run("load game", "run 0.03");
        var enemy = Find("enemy");
        var texture = enemy.GetComponent<Renderer>().material;
        // One frame at speed -6 moves 6 × 1/30 = 0.2, so adding 0.2 back gives the start, which
        // must be a whole number from -6 to 5.
        float x = enemy.position.x + 0.2f;
        Assert.InRange(x, -6, 5);
        Assert.Equal(Math.Round(x), x, 4);
        Assert.Equal("blank0", texture.mainTexture.name);
        Run("run 0.03");
        Assert.Equal("blank1", texture.mainTexture.name);
        Run("run 0.1");
        Assert.Equal("blank2", texture.mainTexture.name);
        Run("run 0.07");
        Assert.Equal("blank0", texture.mainTexture.name);

        foreach (var edge in new[] { -7.9f, 7.9f })
        {
            // From each edge, after 12 frames the enemy must face that edge by its x scale's sign,
            // and its next step must head back toward the centre.
            enemy.position = new Vector3(edge, -5, 0);
            Run("run 0.4");
            x = enemy.position.x;
            Run("run 0.03");
            Assert.Equal(Math.Sign(edge), Math.Sign(enemy.localScale.x));
            Assert.Equal(-Math.Sign(edge), Math.Sign(enemy.position.x - x));
        }

        Run("set player.health 0");
        x = enemy.position.x;
        Run("run 0.5");
        Assert.Equal(x, enemy.position.x);
    }

    [Fact]
    public void MoveSampleGoesTwoAlongXAndBack()
    {
        // 33 frames take the object to x 2, and 30 more bring it back near 0 by the ping-pong
        // loop.
        Run("load samples", "run 1.1");
        Assert.Equal(2, Find("move").position.x, 1);
        Run("run 1");
        Assert.Equal(0, Find("move").position.x, 1);
    }

    [Fact]
    public void RotateSampleTurnsAQuarterAboutXAndBack()
    {
        // 43 frames reach a 90 degree turn about x, and 30 more bring it back to 0.
        Run("load samples", "run 1.43");
        Assert.Equal(90, Find("rotate").eulerAngles.x, 1);
        Run("run 1");
        Assert.Equal(0, Find("rotate").eulerAngles.x, 1);
    }

    [Fact]
    public void SampleInfoButtonOpensTheSite()
    {
        // Running alone opens nothing and draws three GUI lines; the button command then presses
        // the one labelled with the full address.
        Assert.DoesNotContain("Open URL", Run("load samples", "run 0.1"));
        Assert.Equal(3, Engine.gui.Count);
        Assert.Contains("Open URL: http://itween.pixelplacement.com", Run("button http://itween.pixelplacement.com"));
    }
}
