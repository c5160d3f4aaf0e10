/*
 * Tests drive the game through the same Host the example uses and check what it writes to the
 * console. Start clears held keys, boots at the main menu and runs commands; Play runs more
 * commands on the scene already loaded; both capture output through Written. Find and Script reach
 * into Engine.objects for a transform or script of the current scene. Engine state and the
 * ballControls scores are static, so each test loads a scene first, which clears the previous
 * objects, waiting routines and contacts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Runs the action and returns what it wrote to the console.
    /// </summary>
    static string Written(Action action)
    {
        var written = new StringWriter();
        // Each call swaps in a fresh writer, so a capture holds only its own action's output.
        Console.SetOut(written);
        action();
        return written.ToString();
    }

    /// <summary>
    /// Starts the game at the main menu as the example does, then runs the typed commands.
    /// </summary>
    static string Start(params string[] commands)
    {
        // Held keys live in a static set and survive scene loads, so a key left held elsewhere
        // would move paddles here.
        Engine.keysHeld.Clear();
        return Written(() =>
        {
            // Host.Start loads MainMenu and runs one frame, so the menu's Start output is already
            // captured.
            Host.Start();
            Array.ForEach(commands, Host.Command);
        });
    }

    static string Play(params string[] commands)
    {
        return Written(() => Array.ForEach(commands, Host.Command));
    }

    static Transform Find(string name)
    {
        // List.Find returns null when no object has that name, so this throws rather than
        // returning null.
        return Engine.objects.Find(o => o.name == name).transform;
    }

    static T Script<T>()
    {
        // Throws if the scene holds no component of type T.
        return Engine.objects.SelectMany(o => o.components).OfType<T>().First();
    }

    [Fact]
    public void MainMenuPlaysMusicAndItsButtonsLoadTheirScenesAndQuitEnds()
    {
        Assert.Contains("plays: sceneMusic", Start());
        var scenes = new[] { ("1 Player", "1PlayerGame"), ("2 Player", "2PlayerGame"), ("3 Player", "3PlayerGame"),
            ("4 Player", "4PlayerGame"), ("Controls", "Controls"), ("Credits", "Credits") };
        foreach (var (button, scene) in scenes)
        {
            // Starting afresh each time makes every click come from the menu; a click runs two
            // frames, the second printing "scene: " for the loaded level.
            Assert.Contains("scene: " + scene, Start("click " + button));
        }
        // ended is static and Quit only sets it, so it is cleared here for the assertion to mean
        // something.
        Engine.ended = false;
        Start("click Quit");
        Assert.True(Engine.ended);
    }

    [Fact]
    public void ControlsScreenShowsEachPlayersKeysAndBackReturnsToTheMenu()
    {
        var shown = Start("click Controls");
        Assert.Contains("label: Up - w\t\tDown - s", shown);
        Assert.Contains("label: Left - j\t\tRight - k", shown);
        Assert.Contains("scene: MainMenu", Play("click Back"));
    }

    [Fact]
    public void CreditsScreenShowsTheCreditsAndLogoAndReturnsToTheMenu()
    {
        var shown = Start("click Credits");
        Assert.Contains("label: Created by Pat Example Group", shown);
        Assert.Contains("label: rcText", shown);
        Assert.Contains("scene: MainMenu", Play("click Main Menu"));
    }

    [Fact]
    public void MatchResetsTheScoresAndTheTenthPointLoadsThatPlayersWinScreen()
    {
        // Set before the load to show the match scene puts it back to zero.
        ballControls.player1Score = 7;
        var shown = Start("click 4 Player");
        Assert.Equal(0, ballControls.player1Score);
        // Searching only after the match's scene line keeps the menu's music from satisfying this.
        Assert.Contains("plays: sceneMusic", shown.Substring(shown.IndexOf("scene: 4PlayerGame")));
        for (var player = 1; player <= 4; player++)
        {
            Start("click 4 Player");
            // The static score field is set by name to 9, so one more point makes ten.
            typeof(ballControls).GetField($"player{player}Score").SetValue(null, 9);
            var ball = Script<ballControls>();
            ball.hitWho = player;
            // The point goes to hitWho, not to the side of the zone, so the left zone serves every
            // player.
            ball.transform.position = Find("killZone_L").position;
            // 0.1 s is Round(0.1 / 0.02) = 5 frames, enough for the point and the win screen's
            // load.
            shown = Play("wait 0.1");
            Assert.Contains($"Player {player} Won!", shown);
            Assert.Contains($"scene: {player}WinScreen", shown);
        }
    }

    [Fact]
    public void BallTravelsDiagonallyAtASpeedThatStepsUpToItsMaximumAndDropsAfterAPoint()
    {
        // A bare object with only the ball scripts: no colliders, so nothing bounces or scores.
        // Host.Start in later tests sets the example's loader again.
        Engine.sceneLoader = scene =>
        {
            var joined = new GameObject(scene);
            joined.AddComponent<AudioSource>();
            joined.AddComponent<ballControls>();
            joined.AddComponent<BallSpeedController>();
        };
        Application.LoadLevel("Ball");
        // This first frame loads the scene, runs Start and Update, and already leaves the speed
        // one step above minimum.
        Engine.Frame(0.25f);
        var ball = Script<ballControls>();
        var speed = Script<BallSpeedController>();
        Assert.Equal(speed.minBallSpeed + speed.maxAccel, speed.currentBallSpeed);
        var steps = new List<float>();
        for (var time = 0.5f; time <= 40; time += 0.25f)
        {
            var from = ball.transform.position;
            var velocity = ball.xVelocity;
            var current = speed.currentBallSpeed;
            Engine.Frame(0.25f);
            // Both axes move by the same velocity times 0.25, so the path is a 45° diagonal; the
            // velocity seen after a frame equals the speed from before it.
            Assert.Equal(from.x + velocity * 0.25f, ball.transform.position.x, 4);
            Assert.Equal(from.y + velocity * 0.25f, ball.transform.position.y, 4);
            Assert.Equal(current, ball.xVelocity);
            Assert.Equal(current, ball.yVelocity);
            if (speed.currentBallSpeed != current)
            {
                Assert.Equal(current + speed.maxAccel, speed.currentBallSpeed);
                steps.Add(time);
            }
        }
        Assert.Equal(6, steps.Count);
        // Consecutive steps are at least timeToNextInc apart and at most two 0.25 s frames later.
        Assert.All(steps.Zip(steps.Skip(1), (a, b) => b - a), gap => Assert.InRange(gap, speed.timeToNextInc, speed.timeToNextInc + 0.5f));
        Assert.Equal(speed.maxBallSpeed, speed.currentBallSpeed);
        // Setting died drops the speed to minimum within one frame and clears the flag.
        ball.died = true;
        Engine.Frame(0.25f);
        Assert.Equal(speed.minBallSpeed, speed.currentBallSpeed);
        Assert.False(ball.died);

        // A point while a step is still waiting starts one ramp, not a second one beside it.
        Engine.Frame(0.25f);
        Engine.Frame(2.5f);
        ball.died = true;
        Engine.Frame(0.25f);
        Engine.Frame(0.25f);
        // This long frame lets any waiting step come due; two ramps would leave the speed two
        // steps up instead of one.
        Engine.Frame(3);
        Engine.Frame(0.25f);
        Assert.Equal(speed.minBallSpeed + speed.maxAccel, speed.currentBallSpeed);
    }

    [Fact]
    public void PaddlesAndWallsBounceTheBallAndKillZonesScoreForTheLastHitter()
    {
        Start("click 2 Player");
        var ball = Script<ballControls>();
        // Paddle1 at x -5 is 0.5 wide: |-4.6 - -5| × 2 = 0.8 < 0.5 + 0.5, so the ball overlaps it
        // on the next frame while moving left.
        ball.transform.position = new Vector3(-4.6f, 0, 0);
        ball.ballDirX = false;
        var shown = Play("wait 0.5");
        Assert.True(ball.ballDirX);
        Assert.True(ball.transform.position.x > -4.2f);
        Assert.Equal(1, ball.hitWho);
        Assert.Contains("plays: hitSide", shown);

        var upward = ball.ballDirY;
        // The top wall sits at y 5.5 with height 1: |4.9 - 5.5| × 2 = 1.2 < 0.5 + 1, so the ball
        // touches it at once.
        ball.transform.position = new Vector3(0, 4.9f, 0);
        Assert.Contains("plays: hitSide", Play("wait 0.02"));
        Assert.Equal(!upward, ball.ballDirY);

        // hitWho is still 1 from the paddle bounce, so player 1 scores.
        ball.transform.position = Find("killZone_R").position;
        shown = Play("wait 0.02");
        Assert.Equal((1, 0), (ballControls.player1Score, ballControls.player2Score));
        Assert.Equal((0f, 0f), (ball.transform.position.x, ball.transform.position.y));
        Assert.True(ball.died);
        Assert.Contains("plays: point", shown);

        Play("wait 0.1");
        // y -6.5 is the bottom resetBox, which recentres the ball without a point or a sound.
        ball.transform.position = new Vector3(0, -6.5f, 0);
        shown = Play("wait 0.02");
        Assert.Equal((1, 0), (ballControls.player1Score, ballControls.player2Score));
        Assert.Equal((0f, 0f), (ball.transform.position.x, ball.transform.position.y));
        Assert.DoesNotContain("plays:", shown);
    }

    [Fact]
    public void PaddlesMoveOnTheirKeysWithinTheirLimits()
    {
        Start("click 4 Player");
        var moves = new[] { ("up", "Paddle1", 4f), ("down", "Paddle1", -4f), ("w", "Paddle2", 4f), ("s", "Paddle2", -4f),
            ("g", "Paddle3", 4f), ("f", "Paddle3", -4f), ("k", "Paddle4", 4f), ("j", "Paddle4", -4f) };
        foreach (var (key, paddle, limit) in moves)
        {
            // Paddles 1 and 2 move along y, 3 and 4 along x.
            Func<float> along = () => paddle == "Paddle1" || paddle == "Paddle2" ? Find(paddle).position.y : Find(paddle).position.x;
            var before = along();
            Play("hold " + key, "wait 0.1");
            // Five 0.02 s frames move a paddle 0.8, so 8 units a second; a further second would
            // overshoot, but the position stops at ±4.
            Assert.Equal(before + Math.Sign(limit) * 0.8f, along(), 3);
            Play("wait 1", "release " + key);
            Assert.Equal(limit, along(), 3);
        }
    }

    [Fact]
    public void ComputersPaddleFollowsTheBall()
    {
        Start("click 1 Player");
        foreach (var y in new[] { 1.5f, -2.5f })
        {
            Script<ballControls>().transform.position = new Vector3(0, y, 0);
            Play("wait 1");
            // The ball keeps moving during the second, so the paddle is compared with where it is
            // now, not where it was placed.
            Assert.InRange(Find("Paddle2").position.y - Find("Ball").position.y, -0.2f, 0.2f);
        }
    }

    [Fact]
    public void ScoreDisplaysShowTheirPlayersScores()
    {
        Start("click 4 Player");
        (ballControls.player1Score, ballControls.player2Score, ballControls.player3Score, ballControls.player4Score) = (1, 2, 3, 4);
        // The scores were set after loading, since the match resets them; one frame prints each
        // display whose text changed as "name: text".
        var shown = Play("wait 0.02");
        for (var player = 1; player <= 4; player++)
        {
            Assert.Contains($"Player{player}Score: {player}", shown);
        }
    }

    [Fact]
    public void WinScreensPlayMusicAndTheirButtonsAct()
    {
        for (var player = 1; player <= 4; player++)
        {
            Start();
            // Start gives the engine its loader; the level loads on the next frame, which the
            // one-frame wait runs.
            Application.LoadLevel($"{player}WinScreen");
            Assert.Contains("plays: winMusic", Play("wait 0.02"));
            Assert.Contains("opens: https://studio.example/games", Play("click rcText"));
            Assert.Contains($"scene: {player}PlayerGame", Play("click Play Again?"));
        }
        // The remaining buttons are the same on each win screen, so only 2WinScreen is checked.
        foreach (var (button, scene) in new[] { ("Main Menu", "MainMenu"), ("Credits", "Credits") })
        {
            Application.LoadLevel("2WinScreen");
            Play("wait 0.02");
            Assert.Contains("scene: " + scene, Play("click " + button));
        }
        Engine.ended = false;
        Application.LoadLevel("2WinScreen");
        Play("wait 0.02", "click Quit");
        Assert.True(Engine.ended);
    }
}
