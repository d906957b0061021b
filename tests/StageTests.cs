/*
 * Runs each stage player controller through walking, running, facing, jumping and the scene keys.
 * It also covers the features only some controllers have: the dark overlay, the boss light, the
 * delayed clear and the auto-runner. Movement comes from OnMove messages and keyboard keys, facing
 * from the legacy Horizontal axis, and ground from the collision and trigger messages the
 * SceneTest helpers send.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.InputSystem;
using Xunit;

public class StageTests : SceneTest
{
    /// <summary>
    /// Row values: walk speed, run speed used while Shift is held, localScale.x when facing right
    /// (negated when facing left), and jump velocity.
    /// </summary>
    [Theory]
    [InlineData(typeof(move2), 7.5f, 15f, 7f, 20f)]
    [InlineData(typeof(move3), 7.5f, 15f, 7f, 20f)]
    [InlineData(typeof(move4), 7.5f, 15f, 7f, 20f)]
    [InlineData(typeof(move5), 7.5f, 15f, 7f, 20f)]
    [InlineData(typeof(move6), 7.5f, 15f, 7f, 20f)]
    [InlineData(typeof(move7), 10f, 20f, -1.7f, 25f)]
    [InlineData(typeof(move8), 7.5f, 15f, 7f, 20f)]
    [InlineData(typeof(move9), 10f, 20f, -1.7f, 25f)]
    [InlineData(typeof(Move14), 7.5f, 15f, 7f, 20f)]
    [InlineData(typeof(move15), 7.5f, 15f, 7f, 20f)]
    [InlineData(typeof(move16), 7.5f, 15f, 7f, 20f)]
    [InlineData(typeof(move17), 7.5f, 15f, 7f, 20f)]
    [InlineData(typeof(move18), 7.5f, 15f, 7f, 20f)]
    [InlineData(typeof(move19), 7.5f, 15f, 7f, 20f)]
    [InlineData(typeof(move20), 6f, 12f, 10f, 20f)]
    public void PlayerWalksRunsFacesJumpsAndChangesScene(Type controller, float walk, float run, float facingRight, float jumpForce)
    {
        Component player = null;
        GameObject jump = null, runEffect = null;
        Action stage = () =>
        {
            jump = Make<Jump>().gameObject;
            jump.SetActive(false);
            runEffect = Make<RunE>().gameObject;
            player = Player(controller, "_jump", jump, "_runE", runEffect);
        };
        Host.Boot(stage, stage);
        Host.Frame();
        Move(player, 1);
        Host.Frame();
        // One frame at walk speed moves walk × 0.02, which is 0.15 for 7.5. With Shift held the
        // next frame adds run × 0.02, giving 0.15 + 0.3 = 0.45.
        Assert.Equal(walk * 0.02f, player.transform.position.x, 4);
        Assert.False(runEffect.activeSelf);
        Keyboard.current.shiftKey.Press();
        Host.Frame();
        Assert.Equal((walk + run) * 0.02f, player.transform.position.x, 4);
        Assert.True(runEffect.activeSelf);
        Keyboard.current.shiftKey.Release();

        Input.SetAxis("Horizontal", 1);
        Host.Frame();
        Assert.Equal(facingRight, player.transform.localScale.x);
        Input.SetAxis("Horizontal", -1);
        Host.Frame();
        Assert.Equal(-facingRight, player.transform.localScale.x);
        Input.SetAxis("Horizontal", 0);

        // Two Ground contacts and one exit leave one contact, so the jump indicator stays on.
        // Entering Water next does not block the jump, because the contact count still holds.
        GameObject ground = Thing("Ground");
        Touch(player, ground);
        Touch(player, Thing("Ground"));
        Leave(player, ground);
        Assert.True(jump.activeSelf);
        Enter(player, Thing("Water"));
        Keyboard.current.spaceKey.Press();
        Host.Frame();
        // The jump sets vertical speed to jumpForce rather than adding to it.
        Assert.Equal(jumpForce, player.GetComponent<Rigidbody2D>().linearVelocity.y);

        // N loads scene 1 and destroys the old player, R reloads scene 1, and B returns to 0. Each
        // player reference is taken before its key is pressed so its destruction can be checked.
        Component first = player;
        Keyboard.current.nKey.Press();
        Host.Frame();
        Assert.Equal(1, ActiveScene);
        Assert.False(first);
        Component second = player;
        Keyboard.current.rKey.Press();
        Host.Frame();
        Assert.Equal(1, ActiveScene);
        Assert.False(second);
        Keyboard.current.bKey.Press();
        Host.Frame();
        Assert.Equal(0, ActiveScene);
    }

    [Fact]
    public void JumpNeedsGroundWhichIsCountedPerContactOrAGroundTriggerThatOtherTriggersClear()
    {
        Component player = null;
        GameObject jump = null;
        Host.Boot(() =>
        {
            jump = Make<Jump>().gameObject;
            jump.SetActive(false);
            player = Player(typeof(move2), "_jump", jump);
        });
        Host.Frame();
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        GameObject ground = Thing("Ground"), other = Thing("Ground");

        Touch(player, ground);
        Touch(player, other);
        Leave(player, ground);
        Assert.True(jump.activeSelf);
        // Falling at −5 before the jump shows the result is set to 20, not −5 + 20.
        body.linearVelocity = new Vector2(0, -5);
        Keyboard.current.spaceKey.Press();
        Host.Frame();
        Assert.Equal(20f, body.linearVelocity.y);

        Leave(player, other);
        // Leaving the last contact drops ground and hides the indicator, and the space press then
        // leaves the body falling.
        Assert.False(jump.activeSelf);
        body.linearVelocity = new Vector2(0, -5);
        Keyboard.current.spaceKey.Press();
        Host.Frame();
        Assert.True(body.linearVelocity.y < 0);

        // A Ground trigger alone allows a jump, and entering Water afterwards clears it.
        Enter(player, Thing("Ground"));
        Keyboard.current.spaceKey.Press();
        Host.Frame();
        Assert.Equal(20f, body.linearVelocity.y);

        Enter(player, Thing("Water"));
        body.linearVelocity = new Vector2(0, -5);
        Keyboard.current.spaceKey.Press();
        Host.Frame();
        Assert.True(body.linearVelocity.y < 0);
    }

    [Fact]
    public void SceneKeysOnlyLogOnTheFirstAndLastScene()
    {
        Component player = null;
        Host.Boot(() => player = Player(typeof(Move14)));
        Host.Frame();
        // Console output is captured to read the scene-key messages and is restored in finally,
        // because Console.Out is shared by the whole process.
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            Keyboard.current.nKey.Press();
            Host.Frame();
            Keyboard.current.bKey.Press();
            Host.Frame();
        }
        finally
        {
            Console.SetOut(console);
        }
        // With a single scene neither key loads anything, so the player survives and only the
        // last-scene and first-scene messages appear.
        Assert.True(player);
        Assert.Contains("마지막 씬입니다.", log.ToString());
        Assert.Contains("첫 번째 씬입니다.", log.ToString());
    }

    [Fact]
    public void Move19ShowsTheClearMarkerAndLoadsTwoSecondsLaterWhileMove20LoadsAtOnce()
    {
        Component player = null;
        GameObject marker = null;
        Host.Boot(() =>
        {
            marker = new GameObject("clear marker");
            player = Player(typeof(move19), "target", marker);
        }, () => player = Player(typeof(move20)), EmptyScene);
        Host.Frame();
        Assert.False(marker.activeSelf);
        Touch(player, Thing("Clear"));
        Assert.True(marker.activeSelf);
        // move19 shows its marker at once and loads scene 1 after 100 frames, which is two seconds
        // at 0.02 per frame. move20 then loads scene 2 on the next frame.
        Host.Frame(99);
        Assert.Equal(0, ActiveScene);
        Host.Frame();
        Assert.Equal(1, ActiveScene);

        Touch(player, Thing("Clear"));
        Host.Frame();
        Assert.Equal(2, ActiveScene);
    }

    [Fact]
    public void Move5ShowsTheDarkOverlayInsideADarkZone()
    {
        Component player = null;
        Dark dark = null;
        Host.Boot(() =>
        {
            dark = Make<Dark>();
            player = Player(typeof(move5), "_dark", dark.gameObject);
        });
        Host.Frame();
        Assert.False(dark.gameObject.activeSelf);
        GameObject zone = Thing("Dark");
        Enter(player, zone);
        Assert.True(dark.gameObject.activeSelf);
        Exit(player, zone);
        Assert.False(dark.gameObject.activeSelf);
    }

    [Fact]
    public void Move18SwitchesTheBossLightOnAtThePhase2Marker()
    {
        Component player = null;
        LightController boss = null;
        GameObject light = null;
        Host.Boot(() =>
        {
            light = new GameObject("light");
            boss = Make<LightController>();
            Host.Fill(boss, "_light", light);
            player = Player(typeof(move18), "_Boss", boss);
        });
        Host.Frame();
        Assert.False(light.activeSelf);
        GameObject phase2 = Thing("Phase2");
        Enter(player, phase2);
        Host.Frame();
        // The Phase2 trigger turns the boss light on and is left in place.
        Assert.True(boss.isOn);
        Assert.True(light.activeSelf);
        Assert.True(phase2);
    }

    [Fact]
    public void RunnerRunsRightOpensItsStoriesStopsInAStopZoneAndDiesOnDanger()
    {
        Run runner = null;
        HhStory hh = null;
        HhhStory hhh = null;
        GameObject target = null;
        GameOverUI over = null;
        Host.Boot(() =>
        {
            over = Make<GameOverUI>();
            FillEmpty(over);
            hh = (HhStory)Panel(typeof(HhStory), out _);
            hhh = (HhhStory)Panel(typeof(HhhStory), out _);
            target = new GameObject("target");
            runner = (Run)Player(typeof(Run), "_hhstory", hh.gameObject, "_hhhstory", hhh.gameObject, "targetObject", target);
        });
        Host.Frame();
        Rigidbody2D body = runner.GetComponent<Rigidbody2D>();
        // After one frame the runner moves right at 5, with the animator's moveX at 1.5.
        Assert.Equal(5f, body.linearVelocity.x);
        Assert.Equal(1.5f, runner.GetComponent<Animator>().GetFloat("moveX"));

        GameObject story2 = Thing("Story2");
        Touch(runner, story2);
        Host.Frame();
        Assert.True(hh.gameObject.activeSelf);
        // The Story2 contact opens HhStory, destroys the trigger and moves the target to (195,
        // −5.75).
        Assert.False(story2);
        Assert.Equal(new Vector3(195f, -5.75f, 0f), target.transform.position);
        Enter(runner, Thing("Stop"));
        Host.Frame();
        Assert.True(hhh.gameObject.activeSelf);

        Enter(runner, Thing("StopZone"));
        Host.Frame();
        // A StopZone trigger sets both the speed and moveX to zero.
        Assert.Equal(0f, body.linearVelocity.x);
        Assert.Equal(0f, runner.GetComponent<Animator>().GetFloat("moveX"));

        Touch(runner, Thing("Danger"));
        Assert.True(over.gameObject.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }
}
