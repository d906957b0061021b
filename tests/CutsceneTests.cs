using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class CutsceneTests : SceneTest
{
    static string Shown(params GameObject[] objects) => string.Concat(objects.Select(o => o.activeSelf ? "1" : "0"));

    [Fact]
    public void IiiStoryPlaysItsCutsceneObjectsInSequenceWithTheirWaitsEvenWhenClosedEarly()
    {
        IiiStory story = null;
        IiiStoryE e = null;
        IiiStoryE2 e2 = null;
        IiiStoryE3 e3 = null;
        IiiStoryMop crowd = null;
        IiiStoryBoss boss = null;
        IiiStoryEnd end = null;
        Action scene = () =>
        {
            story = (IiiStory)Panel(typeof(IiiStory), out _);
            e = Make<IiiStoryE>();
            e2 = Make<IiiStoryE2>();
            e3 = Make<IiiStoryE3>();
            crowd = Make<IiiStoryMop>();
            boss = Make<IiiStoryBoss>();
            end = Make<IiiStoryEnd>();
            Host.Fill(story, "_iiiStoryE", e.gameObject, "_iiiStoryE2", e2.gameObject, "_iiiStoryE3", e3.gameObject,
                "_iiiStoryMop", crowd.gameObject, "_iiiStoryBoss", boss.gameObject, "_iiiStoryEnd", end.gameObject);
        };
        Host.Boot(scene, scene);
        Host.Frame();
        story.OnStory();
        Host.Frame();
        GameObject[] cast = { e.gameObject, e2.gameObject, e3.gameObject, crowd.gameObject, boss.gameObject, end.gameObject };
        ShowLine(story, 1, 8);
        Assert.Equal("000100", Shown(cast));
        ShowLine(story, 8, 9);
        Assert.Equal("100100", Shown(cast));
        Host.Frame(49);
        Assert.Equal("100100", Shown(cast));
        Host.Frame();
        Assert.Equal("010100", Shown(cast));

        ShowLine(story, 9, 15);
        Assert.Equal("001100", Shown(cast));
        Host.Frame(24);
        Assert.Equal("001100", Shown(cast));
        Host.Frame();
        Assert.Equal("001010", Shown(cast));
        Host.Frame(29);
        Assert.Equal("001010", Shown(cast));
        Host.Frame();
        Assert.Equal("000010", Shown(cast));

        ShowLine(story, 15, 17);
        Assert.Equal("000011", Shown(cast));
        Assert.False(story.gameObject.activeSelf);

        SceneManager.LoadScene(1);
        Host.Frame();
        story.OnStory();
        Host.Frame();
        ShowLine(story, 1, 9);
        Host.Frame(50);
        ShowLine(story, 9, 17);
        Assert.Equal("000011", Shown(e.gameObject, e2.gameObject, e3.gameObject, crowd.gameObject, boss.gameObject, end.gameObject));
    }

    [Fact]
    public void PpStoryRefusesSkipPlaysItsSequencesAndLoadsTheNextScene()
    {
        PpStory story = null;
        GameObject[] targets = new GameObject[6];
        Host.Boot(() =>
        {
            story = (PpStory)Panel(typeof(PpStory), out _);
            for (int i = 0; i < 6; i++)
                targets[i] = new GameObject("target" + (i + 1));
            Host.Fill(story, "target1", targets[0], "target2", targets[1], "target3", targets[2],
                "target4", targets[3], "target5", targets[4], "target6", targets[5]);
        }, EmptyScene);
        Host.Frame();
        Assert.Equal("100000", Shown(targets));
        story.OnStory();
        Host.Frame();
        story.SkipDialogue();
        Assert.True(story.gameObject.activeSelf);

        ShowLine(story, 1, 3);
        Assert.Equal("010000", Shown(targets));
        Host.Frame(32);
        Assert.Equal("010000", Shown(targets));
        Host.Frame();
        Assert.Equal("011000", Shown(targets));
        Host.Frame(5);
        Assert.Equal("001000", Shown(targets));

        ShowLine(story, 3, 8);
        Assert.Equal("001100", Shown(targets));
        Host.Frame(25);
        Assert.Equal("001011", Shown(targets));

        story.ShowNextDialogue();
        Host.Frame();
        Assert.Equal(1, ActiveScene);
    }

    [Fact]
    public void OoStoryRefusesSkipAndSwitchesItsObjectsAtSetLines()
    {
        OoStory story = null;
        GameObject[] objects = new GameObject[7];
        Host.Boot(() =>
        {
            for (int i = 0; i < 7; i++)
                objects[i] = new GameObject("obj" + i);
            story = (OoStory)Make(typeof(OoStory));
            Host.Fill(story, "dialogueText", Make<TMPro.TextMeshProUGUI>(), "taggetObj1", objects[0], "taggetObj2", objects[1],
                "taggetObj3", objects[2], "taggetObj4", objects[3], "taggetObj5", objects[4], "taggetObj6", objects[5], "taggetNext", objects[6]);
        });
        Host.Frame();
        story.OnStory();
        Host.Frame();
        story.SkipDialogue();
        Assert.True(story.gameObject.activeSelf);
        (int line, string shown)[] steps =
        {
            (2, "0000110"), (3, "1000110"), (9, "1000110"), (10, "1100110"), (14, "0000110"),
            (16, "0010110"), (21, "0010110"), (22, "0000110"), (24, "0001010"), (34, "0001010"), (35, "0001001")
        };
        int at = 1;
        foreach ((int line, string shown) in steps)
        {
            ShowLine(story, at, line);
            at = line;
            Assert.Equal(shown, Shown(objects));
        }
        Assert.False(story.gameObject.activeSelf);
    }

    [Fact]
    public void QStoryStartsWithItsSceneRefusesSkipAndStagesItsTargets()
    {
        QStory story = null;
        SpriteRenderer target = null;
        GameObject[] targets = new GameObject[4];
        Host.Boot(() =>
        {
            story = (QStory)Panel(typeof(QStory), out _);
            target = Make<SpriteRenderer>();
            target.color = new Color(0, 0, 0, 1);
            for (int i = 0; i < 4; i++)
                targets[i] = new GameObject("target" + (i + 2));
            Host.Fill(story, "target", target.gameObject, "target2", targets[0], "target3", targets[1], "target4", targets[2], "target5", targets[3]);
        });
        Host.Frame();
        story.SkipDialogue();
        Assert.True(story.gameObject.activeSelf);
        ShowLine(story, 1, 14);
        Assert.Equal("1000", Shown(targets));
        ShowLine(story, 14, 15);
        Assert.Equal("0000", Shown(targets));
        ShowLine(story, 15, 17);
        Assert.Equal("0100", Shown(targets));
        Assert.Equal(new Color(0, 0, 0, 1), target.color);
        ShowLine(story, 17, 18);
        Assert.Equal(Color.white, target.color);
        ShowLine(story, 18, 20);
        Assert.Equal("0111", Shown(targets));
        ShowLine(story, 20, 36);
        Assert.Equal("0000", Shown(targets));
        Assert.False(story.gameObject.activeSelf);
    }
}
