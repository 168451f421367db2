/*
 * Drives the game's scripts through Player the way a person would: it loads the menu, clicks
 * screen points, runs frames and sends trigger entries, then checks the static scores and mode,
 * component fields, what OnGUI drew and which clips played. Menu, Open and Play build on each
 * other: load the menu, pick a mode so the level loads, then dismiss the alert and wait until
 * aiming is on. Scores, mode and scene are statics, so the scenes are registered once for the
 * class, and every test starts over by loading the menu, whose Start zeroes both scores.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scores, the mode and the scene are static, shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Top-left screen points, as Player.Mouse takes them, that fall inside each menu button's
    /// rect.
    /// </summary>
    static readonly Dictionary<string, (float x, float y)> buttons = new Dictionary<string, (float, float)>
    {
        ["training"] = (884, 238), ["sudden"] = (828, 338), ["ai"] = (933, 438), ["drunk"] = (868, 538),
    };

    static GameTests()
    {
        Scenes.Register();
    }

    /// <summary>
    /// Looked up again on each use because each ball is a fresh copy; tests that need the kicked
    /// ball keep it in a local.
    /// </summary>
    static kick Ball => Program.Find<kick>();

    /// <summary>
    /// The release counts only in this frame: GUI.Button reads it during OnGUI, and EndFrame clears
    /// it.
    /// </summary>
    static void Click(float x, float y)
    {
        Player.Mouse(x, y, true);
        Player.Frame(1 / 60f);
    }

    /// <summary>
    /// The first frame's end swaps in the menu and the second runs its Start; clearing played keeps
    /// clips from the previous test out.
    /// </summary>
    static void Menu()
    {
        Application.LoadLevel("menu");
        Player.Frame(1 / 60f);
        Player.Frame(1 / 60f);
        Player.played.Clear();
    }

    /// <summary>
    /// The click's frame ends by loading the level, and the extra frame lets the level's scripts
    /// start.
    /// </summary>
    static void Open(string mode)
    {
        Menu();
        Click(buttons[mode].x, buttons[mode].y);
        Player.Frame(1 / 60f);
    }

    // Chooses the mode, dismisses the alert and waits until aiming is on.
    static void Play(string mode)
    {
        Open(mode);
        // Dismisses the alert; 0.6 s is 36 frames, past the half second that AlertHidesOnAClick
        // measures.
        Click(500, 400);
        Player.Wait(0.6f);
    }

    /// <summary>
    /// The frame after the entry lets whatever was deferred to the frame's end take effect.
    /// </summary>
    static void Enter(string trigger)
    {
        Player.Enter(Ball.gameObject, GameObject.Find(trigger));
        Player.Frame(1 / 60f);
    }

    static void Near(Vector3 expected, Vector3 actual, float tolerance)
    {
        Assert.Equal(expected.x, actual.x, tolerance);
        Assert.Equal(expected.y, actual.y, tolerance);
        Assert.Equal(expected.z, actual.z, tolerance);
    }

    [Theory]
    [InlineData("training")]
    [InlineData("sudden")]
    [InlineData("ai")]
    [InlineData("drunk")]
    public void MenuButtonChoosesItsModeAndLoadsTheLevel(string mode)
    {
        Menu();
        // Clearing the mode means the assertion can pass only if the click set it.
        GUIButtons.gameOptions = "";
        Click(buttons[mode].x, buttons[mode].y);
        Assert.Equal(mode, GUIButtons.gameOptions);
        Assert.Equal("level", Player.scene);
    }

    [Fact]
    public void MenuStartResetsBothScoresAndShowsTheCursor()
    {
        kick.scoreCnt = 3;
        kick.scoreCntAI = 2;
        Screen.showCursor = false;
        Menu();
        Assert.Equal((0, 0, true), (kick.scoreCnt, kick.scoreCntAI, Screen.showCursor));
    }

    [Fact]
    public void MenuClickOnNoButtonChangesNothing()
    {
        Menu();
        GUIButtons.gameOptions = "sudden";
        // (100, 100) lies outside every button; the extra frame would carry out a load if one had
        // been asked for.
        Click(100, 100);
        Player.Frame(1 / 60f);
        Assert.Equal(("sudden", "menu"), (GUIButtons.gameOptions, Player.scene));
    }

    [Fact]
    public void BackButtonLoadsTheMenu()
    {
        Play("training");
        Click(970, 30);
        Assert.Equal("menu", Player.scene);
    }

    [Fact]
    public void AlertHidesOnAClickAndAimingStartsHalfASecondLater()
    {
        Open("training");
        GameObject alert = Program.Find<GUIAlerts>().gameObject;
        Assert.True(alert.activeSelf);
        Assert.False(rotator.rotatorEnabled);
        Click(500, 400);
        Assert.False(alert.activeSelf);
        // 27 frames and then 6 more give 33 frames, or 0.55 s, so aiming starts between 0.45 s and
        // 0.55 s.
        Player.Wait(0.45f);
        Assert.False(rotator.rotatorEnabled);
        Player.Wait(0.1f);
        Assert.True(rotator.rotatorEnabled);
    }

    [Fact]
    public void ClickBeforeAimingIsOnKicksNothing()
    {
        Open("training");
        Click(500, 400);
        Player.Wait(0.2f);
        Click(500, 400);
        Player.Wait(0.5f);
        Assert.Equal(0, Ball.rigidbody.force.z);
        Assert.DoesNotContain("kick", Player.played);
    }

    [Fact]
    public void MouseTurnsTheArrowAndTheBallEasedTowardIt()
    {
        Play("training");
        Transform arrow = Program.Find<rotator>().transform;
        float before = Program.Signed(arrow.eulerAngles.y);
        // This point is three quarters across and down the 1024 x 768 screen: one frame turns the
        // arrow only partway, and 2 s settle it at yaw 45 and pitch -30.
        Player.Mouse(768, 576, false);
        Player.Frame(1 / 60f);
        Assert.InRange(Program.Signed(arrow.eulerAngles.y), before + 1, 40);
        Player.Wait(2);
        Assert.Equal(45, Program.Signed(arrow.eulerAngles.y), 0.01);
        Assert.Equal(-30, Program.Signed(arrow.eulerAngles.x), 0.01);
        Assert.Equal(45, Program.Signed(Ball.transform.eulerAngles.y), 0.01);
    }

    [Theory]
    [InlineData(0, 0)]
    [InlineData(768, 1200)]
    public void KickPowerFollowsTheMouseHeightAndTheCentreAimsStraight(float y, float power)
    {
        Play("training");
        Player.Mouse(512, y, false);
        Player.Wait(2);
        Click(512, y);
        Assert.Equal((0, power, 1300), (Ball.rigidbody.force.x, Ball.rigidbody.force.y, Ball.rigidbody.force.z));
        Assert.Equal(0, Program.Signed(Program.Find<rotator>().transform.eulerAngles.y), 0.01);
    }

    [Fact]
    public void ReleaseKicksTheBall()
    {
        Play("training");
        kick ball = Ball;
        Click(512, 384);
        Rigidbody body = ball.rigidbody;
        Assert.Equal((0, 600, 1300), (body.force.x, body.force.y, body.force.z));
        Assert.Equal(90, body.torque.x);
        Assert.InRange(body.torque.y, -2, 1);
        Assert.InRange(body.torque.z, -2, 1);
        Assert.Equal(RigidbodyConstraints.None, body.constraints);
        Assert.Equal(ball.wind, Physics.gravity);
        Assert.Contains("kick", Player.played);
        Assert.Null(ball.GetComponent("SphereCollider"));
        Assert.NotNull(ball.GetComponent("CapsuleCollider"));
        Assert.False(Program.Find<follower>().fixLook);
        Assert.Equal((14, 5), (Program.Find<macam>().distance, Program.Find<macam>().damping));
    }

    [Fact]
    public void FourSecondsAfterAKickANewBallIsPlaced()
    {
        Play("training");
        kick old = Ball;
        Click(512, 384);
        // The ball is the same at 3.9 s and replaced by 4.1 s, so the swap comes about 4 s after
        // the kick.
        Player.Wait(3.9f);
        Assert.Same(old, Ball);
        Player.Wait(0.2f);
        Assert.False(old);
        Vector3 position = Ball.transform.position;
        Assert.InRange(position.x, -15, 29);
        Assert.InRange(position.z, -65, -30);
        Assert.Equal(position, GameObject.Find("arrow").transform.position);
        Near(position + new Vector3(0, 1, -2), GameObject.Find("Follower").transform.position, 0.001f);
        Assert.Equal(new Vector3(0, -9.81f, 0), Physics.gravity);
        Assert.Equal(5, Program.Find<macam>().distance);
        Assert.InRange(GameObject.Find("bonusScore").transform.position.y, 6, 17);
    }

    [Fact]
    public void GoalScoresForTheKickerAndTheBonusForThePlayer()
    {
        Play("training");
        Click(512, 384);
        Enter("scoreCount");
        Assert.Equal((1, 0), (kick.scoreCnt, kick.scoreCntAI));
        Assert.Contains("goal", Player.played);
        Assert.Contains(Player.objects, g => g.GetComponent(typeof(ParticleEmitter)));
        Assert.Equal(25, Program.Find<macam>().distance);
        Enter("bonusScore");
        Assert.Equal(2, kick.scoreCnt);
    }

    [Fact]
    public void ComputerScoresOnlyOnItsOwnKickAndItsBonusGoesToThePlayer()
    {
        Play("ai");
        Click(512, 384);
        Enter("scoreCount");
        Assert.Equal((1, 0), (kick.scoreCnt, kick.scoreCntAI));
        // 8.1 s covers the 4 s until the next ball plus the computer's kick about 4 s later.
        Player.Wait(8.1f);
        Enter("scoreCount");
        Assert.Equal((1, 1), (kick.scoreCnt, kick.scoreCntAI));
        Enter("bonusScore");
        Assert.Equal((2, 1), (kick.scoreCnt, kick.scoreCntAI));
    }

    [Theory]
    [InlineData("sudden", 0)]
    [InlineData("training", 1)]
    public void MissFlashesTheLightRedAndInSuddenDeathZeroesTheScore(string mode, int score)
    {
        Play(mode);
        Click(512, 384);
        Enter("scoreCount");
        // Both triggers are entered on one kick, so training keeps the goal's point and sudden
        // death zeroes it.
        Enter("failZone");
        Assert.Contains("fail", Player.played);
        Assert.Equal(score, kick.scoreCnt);
        Light light = Program.Find<Light>();
        // Counting the entry's frame, the checks fall at 14, 29 and 65 frames (about 0.23, 0.48
        // and 1.08 s), as green drops toward 0 and comes back while red stays at 1.
        Player.Wait(0.22f);
        Assert.InRange(light.color.g, 0.35, 0.65);
        Player.Wait(0.25f);
        Assert.InRange(light.color.g, 0, 0.1);
        Assert.Equal(1, light.color.r);
        Player.Wait(0.6f);
        Assert.InRange(light.color.g, 0.9, 1);
    }

    [Fact]
    public void ComputerTakesEveryOtherKickAimedAgainstTheWind()
    {
        Play("ai");
        Click(512, 384);
        Player.Wait(4.1f);
        Renderer mesh = GameObject.Find("arrowMesh").renderer;
        Assert.False(mesh.enabled);
        kick ball = Ball;
        // A click on the computer's turn kicks nothing; the computer kicks by itself about 4 s
        // after its ball appears.
        Click(512, 384);
        Player.Wait(3.8f);
        Assert.Equal(0, ball.rigidbody.force.z);
        Player.Wait(0.2f);
        Assert.Equal((0, 900, 1300), (ball.rigidbody.force.x, ball.rigidbody.force.y, ball.rigidbody.force.z));
        Vector3 toGoal = GameObject.Find("scoreCount").transform.position - ball.transform.position;
        float goalYaw = MathF.Atan2(toGoal.x, toGoal.z) * Mathf.Rad2Deg;
        // The computer aims off the goal's yaw by wind.x * 5 degrees: with wind.x at 2, it aims 10
        // degrees to the left.
        Assert.Equal(goalYaw - ball.wind.x * 5, Program.Signed(ball.transform.eulerAngles.y), 0.01);
        Player.Wait(4.1f);
        Assert.True(mesh.enabled);
        Click(512, 384);
        Assert.Equal(1300, Ball.rigidbody.force.z);
    }

    [Theory]
    [InlineData("training", "Score: 1")]
    [InlineData("sudden", "Score: 1")]
    [InlineData("drunk", "Score: 1")]
    [InlineData("ai", "YOU 1 - 0 AI")]
    public void ScoreTextForEachModeInBlack(string mode, string text)
    {
        Play(mode);
        Click(512, 384);
        Enter("scoreCount");
        GUIText score = Program.Find<GUIScore>().score;
        Assert.Equal(text, score.text);
        // Color has no Equals of its own, so equality compares all four fields.
        Assert.Equal(Color.black, score.material.color);
    }

    [Fact]
    public void EachBallDrawsAWindAndTheArrowIsTurnedByIt()
    {
        Play("training");
        Assert.InRange(Ball.wind.x, -7, 7);
        Assert.Equal(-9.81f, Ball.wind.y);
        Drawing arrow = Player.drawn.Single(d => d.name == "wind");
        // (942, 738) is near the bottom right of the 1024 x 768 screen.
        Assert.Equal(Ball.wind.x * 5, arrow.angle);
        Assert.Equal((942f, 738f), (arrow.pivot.x, arrow.pivot.y));
    }

    [Fact]
    public void FollowerKeepsToTheBallAndTheCameraToItsTarget()
    {
        Play("training");
        Player.Wait(3);
        Transform follow = GameObject.Find("Follower").transform;
        Near(Ball.transform.position + new Vector3(0, 1, -2), follow.position, 0.001f);
        Vector3 look = follow.rotation * new Vector3(0, 0, 1);
        Vector3 toGoal = GameObject.Find("scoreCount").transform.position - follow.position;
        Assert.Equal(0, look.y, 0.001);
        Assert.Equal(MathF.Atan2(toGoal.x, toGoal.z), MathF.Atan2(look.x, look.z), 0.01);
        Transform camera = Camera.mainCamera.transform;
        macam cam = Program.Find<macam>();
        // The camera sits at the follower's local (0, height, -distance) and looks straight at it.
        Near(follow.TransformPoint(0, cam.height, -cam.distance), camera.position, 0.001f);
        Vector3 toTarget = follow.position - camera.position;
        float length = MathF.Sqrt(toTarget.x * toTarget.x + toTarget.y * toTarget.y + toTarget.z * toTarget.z);
        Near(new Vector3(toTarget.x / length, toTarget.y / length, toTarget.z / length), camera.rotation * new Vector3(0, 0, 1), 0.01f);
    }

    [Fact]
    public void FrameCounterShowsTheAverageRate()
    {
        Play("training");
        GUIText text = Program.Find<fps>().guiText;
        // Frames of 1/60 s show 60.00, and one second of 1/30 s frames brings the text to 30.00.
        Assert.Equal("60.00", text.text);
        for (int frame = 0; frame < 30; frame++)
            Player.Frame(1 / 30f);
        Assert.Equal("30.00", text.text);
    }

    [Fact]
    public void FrameCounterWithoutAGUITextSwitchesItselfOff()
    {
        Play("training");
        // Debug logging goes to Console, so the output is captured here and restored before the
        // asserts, so that a failing assert can't leave it redirected.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        fps counter = GameObject.Find("Light").AddComponent<fps>();
        Player.Frame(1 / 60f);
        Console.SetOut(console);
        Assert.False(counter.enabled);
        Assert.Contains("FramesPerSecond needs a GUIText component!", output.ToString());
    }
}
