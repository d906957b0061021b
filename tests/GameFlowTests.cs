/*
 * Covers game over, stage clear, pause and frozen time. GameOverUI shows on a Danger contact or
 * trigger and sets Time.timeScale to 0. Restart reloads the scene with time back at 1, GameStop
 * and DonGameStop toggle the pause object together with time, and Quit sets Host.QuitRequested.
 * Clear loads the next build scene on a Clear contact or on NextScene and stays put on the last
 * scene. HStory and JStory freeze time while open.
 */
using UnityEngine;
using Xunit;

public class GameFlowTests : SceneTest
{
    [Fact]
    public void DangerEndsTheGameRestartReloadsWithTimeRunningAndStopPauses()
    {
        Calch player = null;
        GameOverUI over = null;
        Stop stop = null;
        Host.Boot(() =>
        {
            stop = Make<Stop>();
            over = Make<GameOverUI>();
            // Both fields point at the same object, so GameStop and DonGameStop are checked on one
            // object.
            Host.Fill(over, "_stop", stop.gameObject, "_donstop", stop.gameObject);
            player = Make<Calch>("Player");
            FillEmpty(player);
        });
        Host.Frame();
        Assert.False(over.gameObject.activeSelf);
        Touch(player, Thing("Danger"));
        Assert.True(over.gameObject.activeSelf);
        Assert.Equal(0f, Time.timeScale);

        // Keeps the old instance to show that Restart destroyed it by reloading.
        GameOverUI before = over;
        over.Restart();
        Host.Frame();
        Assert.False(before);
        Assert.False(over.gameObject.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        // After the reload, a trigger entry ends the game just as a contact does.
        Enter(player, Thing("Danger"));
        Assert.True(over.gameObject.activeSelf);

        over.GameStop();
        Assert.True(stop.gameObject.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        over.DonGameStop();
        Assert.False(stop.gameObject.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        over.Quit();
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void ClearContactAndClearPanelLoadTheNextSceneButOnlyLogOnTheLast()
    {
        Calch player = null;
        Clear clear = null;
        System.Action stage = () =>
        {
            player = Make<Calch>("Player");
            FillEmpty(player);
            clear = Make<Clear>();
        };
        Host.Boot(stage, stage);
        Host.Frame();
        Assert.False(clear.gameObject.activeSelf);
        Touch(player, Thing("Clear"));
        Host.Frame();
        // Boot built two scenes, so the first Clear loads index 1 and the second, from the last
        // scene, stays on 1.
        Assert.Equal(1, ActiveScene);
        Touch(player, Thing("Clear"));
        Host.Frame();
        Assert.Equal(1, ActiveScene);

        clear.GameClear();
        Assert.True(clear.gameObject.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        clear.NextScene();
        Host.Frame();
        // From the last scene NextScene loads nothing, so the panel survives.
        Assert.True(clear);

        Host.Boot(stage, stage);
        clear.NextScene();
        Host.Frame();
        Assert.Equal(1, ActiveScene);
    }

    [Fact]
    public void FrozenTimeStopsPhysicsAndWaitsUntilTheDialogueEndsOrIsSkipped()
    {
        HStory story = null;
        JStory jStory = null;
        Run runner = null;
        ScaleGrower grower = null;
        Host.Boot(() =>
        {
            story = (HStory)Panel(typeof(HStory), out _);
            jStory = (JStory)Panel(typeof(JStory), out _);
            runner = (Run)Player(typeof(Run));
            grower = Make<ScaleGrower>();
        });
        story.OnStory();
        Assert.Equal(0f, Time.timeScale);
        // During 150 frozen frames the runner gets no speed and the grower reads 1.005. ShowLine
        // to 15 passes HStory's last line, 14, which closes the panel and resumes time. The next
        // 100 frames then give a speed of 5 and a scale of 1.01.
        Host.Frame(150);
        Assert.Equal(0f, runner.GetComponent<Rigidbody2D>().linearVelocity.x);
        Assert.Equal(1.005f, grower.transform.localScale.x, 4);
        ShowLine(story, 1, 15);
        Assert.Equal(1f, Time.timeScale);
        Host.Frame(100);
        Assert.Equal(5f, runner.GetComponent<Rigidbody2D>().linearVelocity.x);
        Assert.Equal(1.01f, grower.transform.localScale.x, 4);

        story.OnStory();
        story.SkipDialogue();
        Assert.Equal(1f, Time.timeScale);
        jStory.OnStory();
        Host.Frame();
        // JStory is checked after a frame, and its skip resumes time just as HStory's does.
        Assert.Equal(0f, Time.timeScale);
        jStory.SkipDialogue();
        Assert.Equal(1f, Time.timeScale);
    }
}
