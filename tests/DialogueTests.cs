/*
 * Checks dialogue panels through their public calls: ShowNextDialogue, SkipDialogue and OnStory,
 * reached through dynamic where the panel type varies by row. Each case builds its objects with
 * the SceneTest helpers inside Host.Boot and runs a frame so startup code executes. It then opens
 * the panel through its trigger and steps or skips lines, checking visibility, text, text color,
 * the Stop overlay and enemy positions. Panels opened by a player controller are put into the
 * controller field the row names, and a separate object tagged with the trigger opens them.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class DialogueTests : SceneTest
{
    /// <summary>
    /// Row layout: panel type, number of lines with the first one included, the controller that
    /// opens the panel or null, the trigger tag or opening mode, and the controller field that
    /// holds the panel. Rows with a null controller open either through OnStory or, for "scene", by
    /// already being active.
    /// </summary>
    [Theory]
    [InlineData(typeof(Story), 2, typeof(move2), "Story", "_story")]
    [InlineData(typeof(BStory), 16, typeof(move3), "Story", "_bstory")]
    [InlineData(typeof(BBStory), 28, typeof(move3), "Story2", "_bbstory")]
    [InlineData(typeof(CStory), 22, typeof(move4), "Story", "_cstory")]
    [InlineData(typeof(CcStory), 10, typeof(move4), "Story2", "_ccstory")]
    [InlineData(typeof(CccStory), 8, typeof(move4), "Story3", "_cccstory")]
    [InlineData(typeof(DStory), 6, typeof(move5), "Story", "_dstory")]
    [InlineData(typeof(DdStory), 13, typeof(move5), "Story2", "_ddstory")]
    [InlineData(typeof(Story), 2, typeof(move6), "Story", "_estory")]
    [InlineData(typeof(FStory), 11, typeof(move7), "Story", "_fstory")]
    [InlineData(typeof(FfStory), 3, typeof(move7), "Story2", "_ffstory")]
    [InlineData(typeof(GStory), 44, typeof(move8), "Story", "_gstory")]
    [InlineData(typeof(GgStory), 20, typeof(move8), "Story2", "_ggstory")]
    [InlineData(typeof(GggStory), 10, typeof(move8), "Story3", "_gggstory")]
    [InlineData(typeof(HStory), 14, typeof(move9), "Story", "_hstory")]
    [InlineData(typeof(MStory), 16, typeof(Move14), "Story", "_mstory")]
    [InlineData(typeof(MmStory), 21, typeof(Move14), "Story2", "_mmstory")]
    [InlineData(typeof(MmmStory), 25, typeof(Move14), "Story3", "_mmmstory")]
    [InlineData(typeof(NStory), 12, typeof(move15), "Story", "_nstory")]
    [InlineData(typeof(NnStory), 16, typeof(move15), "Story2", "_nnstory")]
    [InlineData(typeof(NnnStory), 3, typeof(move15), "Story3", "_nnnstory")]
    [InlineData(typeof(OStory), 8, typeof(move16), "Story", "_ostory")]
    [InlineData(typeof(OoStory), 34, typeof(move16), "Story2", "_oostory")]
    [InlineData(typeof(PStory), 2, typeof(move17), "Story", "_pstory")]
    [InlineData(typeof(PpStory), 8, typeof(move17), "Story2", "_ppstory")]
    [InlineData(typeof(QqStory), 8, typeof(move19), "Story2", "_qqstory")]
    [InlineData(typeof(End1), 20, typeof(move20), "Story", "_Endstory")]
    [InlineData(typeof(End2), 6, typeof(move20), "Story2", "_Endstory2")]
    [InlineData(typeof(HhStory), 5, null, "OnStory", null)]
    [InlineData(typeof(HhhStory), 1, null, "OnStory", null)]
    [InlineData(typeof(IStory), 28, null, "OnStory", null)]
    [InlineData(typeof(IiStory), 34, null, "OnStory", null)]
    [InlineData(typeof(IiiStory), 16, null, "OnStory", null)]
    [InlineData(typeof(JStory), 5, null, "OnStory", null)]
    [InlineData(typeof(JjStory), 10, null, "OnStory", null)]
    [InlineData(typeof(KStory), 5, null, "OnStory", null)]
    [InlineData(typeof(LStory), 14, null, "OnStory", null)]
    [InlineData(typeof(LlStory), 9, null, "OnStory", null)]
    [InlineData(typeof(LllStory), 15, null, "OnStory", null)]
    [InlineData(typeof(AStory), 7, null, "scene", null)]
    [InlineData(typeof(EStory), 17, null, "scene", null)]
    [InlineData(typeof(QStory), 35, null, "scene", null)]
    public void PanelOpensOnItsTriggerShowsItsLinesAndClosesEmpty(Type type, int lines, Type controller, string trigger, string field)
    {
        // Declared outside the builder so the body can reach what Host.Boot created.
        Component panel = null, player = null;
        TextMeshProUGUI text = null;
        GameObject marker = null;
        Host.Boot(() =>
        {
            panel = Panel(type, out text);
            // Only controller rows get a player and a marker, and the marker is tagged with the
            // trigger. For example, BBStory sits in move3's _bbstory field and opens on a "Story2"
            // object.
            if (controller != null)
            {
                player = Player(controller, field, panel.gameObject);
                marker = Thing(trigger);
            }
        }, EmptyScene);
        // One frame lets startup code run, so a panel that hides itself has done so before the
        // check.
        Host.Frame();
        // Only "scene" panels start visible; every other panel must stay hidden until its trigger.
        Assert.Equal(trigger == "scene", panel.gameObject.activeSelf);
        if (controller != null)
            Enter(player, marker);
        else if (trigger == "OnStory")
            ((dynamic)panel).OnStory();
        // The opening is checked only after a frame, so the panel may show its first line in its
        // own startup code.
        Host.Frame();
        Assert.True(panel.gameObject.activeSelf);
        Assert.NotEmpty(text.text);
        // Unity's bool conversion turns false once the marker is destroyed, so entering the
        // trigger must consume it.
        if (controller != null)
            Assert.False(marker);

        // shown starts at 1 because the first line is already up. Each call that leaves the panel
        // active adds one, and the call that hides it ends the loop. For Story the expected 2
        // means the first call shows line two and the second hides the panel.
        int shown = 1;
        for (((dynamic)panel).ShowNextDialogue(); panel.gameObject.activeSelf; ((dynamic)panel).ShowNextDialogue())
            shown++;
        Assert.Equal(lines, shown);
        // The closing call must also clear the text rather than leave the last line behind.
        Assert.Equal("", text.text);
    }

    /// <summary>
    /// Builds BBStory and Story in one scene; Story is kept to show that skipping it destroys its
    /// object a frame later.
    /// </summary>
    [Fact]
    public void SkipClearsTheRestAndStartRunsOnlyOnTheFirstOpening()
    {
        TextMeshProUGUI text = null, storyText = null;
        BBStory panel = null;
        Story story = null;
        Host.Boot(() =>
        {
            panel = (BBStory)Panel(typeof(BBStory), out text);
            story = (Story)Panel(typeof(Story), out storyText);
        });
        Host.Frame();
        panel.OnStory();
        Host.Frame();
        panel.ShowNextDialogue();
        // A skip after line two must hide the panel and clear the text at once, with no frame in
        // between.
        panel.SkipDialogue();
        Assert.False(panel.gameObject.activeSelf);
        Assert.Equal("", text.text);

        // After reopening, the text is still empty after a frame, and one Next closes the panel,
        // so the first-opening setup does not run again.
        panel.OnStory();
        Host.Frame();
        Assert.Equal("", text.text);
        panel.ShowNextDialogue();
        Assert.False(panel.gameObject.activeSelf);

        story.OnStory();
        Host.Frame();
        // For Story, the skip clears the text at once, and the object is gone after the next
        // frame.
        story.SkipDialogue();
        Assert.Equal("", storyText.text);
        Host.Frame();
        Assert.False(story);
    }

    [Theory]
    [InlineData(typeof(BStory), 7, 15)]
    [InlineData(typeof(GStory), 17, 26)]
    [InlineData(typeof(GgStory), 6, 11)]
    public void PauseOverlayShowsFromOneLineAndHidesAtALaterOneOrOnSkip(Type type, int on, int off)
    {
        Component panel = null;
        Stop stop = null;
        // The same builder is given to both scenes, and the body keeps using panel and stop after
        // LoadScene(1).
        Action scene = () =>
        {
            panel = Panel(type, out _);
            stop = Make<Stop>();
            Host.Fill(panel, "_stop", stop);
        };
        Host.Boot(scene, scene);
        Host.Frame();
        ((dynamic)panel).OnStory();
        Host.Frame();
        // ShowLine(panel, a, b) calls Next b − a times, leaving line b on screen, so stepping from
        // 1 to on − 1 stops one line short of the overlay.
        ShowLine(panel, 1, on - 1);
        Assert.False(stop.gameObject.activeSelf);
        ShowLine(panel, on - 1, on);
        Assert.True(stop.gameObject.activeSelf);
        ShowLine(panel, on, off - 1);
        Assert.True(stop.gameObject.activeSelf);
        ShowLine(panel, off - 1, off);
        Assert.False(stop.gameObject.activeSelf);

        SceneManager.LoadScene(1);
        Host.Frame();
        ((dynamic)panel).OnStory();
        Host.Frame();
        ShowLine(panel, 1, off - 1);
        ((dynamic)panel).SkipDialogue();
        // Skipping from line off − 1, while the overlay is up, must hide it.
        Assert.False(stop.gameObject.activeSelf);
    }

    [Fact]
    public void NnStoryShowsLinesTwelveToFifteenInRedAndSkipRestoresWhite()
    {
        TextMeshProUGUI text = null;
        Component panel = null;
        Host.Boot(() => panel = Panel(typeof(NnStory), out text));
        Host.Frame();
        ((NnStory)panel).OnStory();
        Host.Frame();
        ShowLine(panel, 1, 11);
        Assert.Equal(Color.white, text.color);
        ShowLine(panel, 11, 12);
        Assert.Equal(Color.red, text.color);
        ShowLine(panel, 12, 15);
        Assert.Equal(Color.red, text.color);
        ShowLine(panel, 15, 16);
        Assert.Equal(Color.white, text.color);

        Host.Boot(() => panel = Panel(typeof(NnStory), out text));
        Host.Frame();
        ((NnStory)panel).OnStory();
        Host.Frame();
        ShowLine(panel, 1, 13);
        ((NnStory)panel).SkipDialogue();
        Assert.Equal(Color.white, text.color);
    }

    [Fact]
    public void EnemiesLeaveTheStageAtTheirLineOrOnSkip()
    {
        // The movers are sent here when they leave; until then they sit at the origin, where Make
        // created them.
        Vector3 offStage = new Vector3(200f, 2.4f, 0f);
        DdStory dd = null;
        DdStoryMove[] enemies = new DdStoryMove[3];
        Action ddScene = () =>
        {
            dd = (DdStory)Panel(typeof(DdStory), out _);
            for (int i = 0; i < 3; i++)
                enemies[i] = Make<DdStoryMove>();
            // Host.Fill takes name and value pairs, here the three mover fields of DdStory.
            Host.Fill(dd, "_1ddStoryMove", enemies[0], "_2ddStoryMove", enemies[1], "_3ddStoryMove", enemies[2]);
        };
        Host.Boot(ddScene);
        Host.Frame();
        dd.OnStory();
        Host.Frame();
        ShowLine(dd, 1, 11);
        Assert.All(enemies, enemy => Assert.Equal(Vector3.zero, enemy.transform.position));
        ShowLine(dd, 11, 12);
        Assert.All(enemies, enemy => Assert.Equal(offStage, enemy.transform.position));

        Host.Boot(ddScene);
        Host.Frame();
        dd.OnStory();
        Host.Frame();
        // Skipping straight after opening must still send all three off stage.
        dd.SkipDialogue();
        Assert.All(enemies, enemy => Assert.Equal(offStage, enemy.transform.position));

        EStory e = null;
        EStoryMove enemy = null;
        Action eScene = () =>
        {
            e = (EStory)Panel(typeof(EStory), out _);
            enemy = Make<EStoryMove>();
            Host.Fill(e, "_1eStoryMove", enemy);
        };
        Host.Boot(eScene);
        Host.Frame();
        ShowLine(e, 1, 17);
        Assert.Equal(Vector3.zero, enemy.transform.position);
        e.ShowNextDialogue();
        Assert.Equal(offStage, enemy.transform.position);

        Host.Boot(eScene);
        Host.Frame();
        // Skipping before any line is stepped also moves the enemy.
        e.SkipDialogue();
        Assert.Equal(offStage, enemy.transform.position);
    }
}
