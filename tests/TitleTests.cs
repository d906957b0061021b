/*
 * Tests drive scenes booted through Host, advance frames, and check the active scene and the
 * shared Program text and stop objects as the title, narration and tutorial run in order.
 */
using UnityEngine;
using Xunit;

public class TitleTests : SceneTest
{
    [Fact]
    public void StartOpensTheNarrationAndItsEndLoadsTheTutorial()
    {
        // The booted scenes are numbered in order, so the tutorial here is scene 1, which the
        // later ActiveScene checks expect.
        Host.Boot(Program.Title, Program.Tutorial);
        Host.Frame(2);
        Assert.False(Program.narration.gameObject.activeSelf);
        Assert.False(Program.stop.gameObject.activeSelf);

        Program.title.NextScene();
        Host.Frame();
        Assert.True(Program.stop.gameObject.activeSelf);
        Assert.Equal("□□□\n옛날 옛적에, 구름들이 모여 살고 있는 '구름 마을' 이 있었답니다.", Program.text.text);
        Program.narration.ShowNextDialogue();
        Assert.Equal("□□□\n구름 마을에서 구름들은 이 세계에 비를 내렸답니다.", Program.text.text);
        for (int line = 3; line <= 10; line++)
            Program.narration.ShowNextDialogue();
        Assert.Equal("??\n검은 구름은 진짜 나빠요!", Program.text.text);

        // One call past the last line ends the narration, and the tutorial is active two frames
        // later.
        Program.narration.ShowNextDialogue();
        Host.Frame(2);
        Assert.Equal(1, ActiveScene);
        Assert.Equal("뭉이\n검은 구름은 진짜 나빠요!", Program.text.text);
    }

    [Fact]
    public void QuitButtonQuitsAndSkipLoadsTheNextSceneOrOnlyLogsOnTheLast()
    {
        Host.Boot(Program.Title, Program.Tutorial);
        Host.Frame();
        Program.title.NextScene();
        Host.Frame();
        Program.narration.SkipDialogue();
        Assert.Equal("", Program.text.text);
        Host.Frame(2);
        Assert.Equal(1, ActiveScene);

        Program.tutorial.SkipDialogue();
        Host.Frame(2);
        Assert.Equal(1, ActiveScene);
        // Unity's boolean check on the destroyed tutorial object is false.
        Assert.False(Program.tutorial);

        // Booting the title alone starts a fresh run for the quit check.
        Host.Boot(Program.Title);
        Program.title.Quit();
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void TutorialPausesWithItsLastLineAndItsEndLoadsTheNextScene()
    {
        Host.Boot(Program.Tutorial, EmptyScene);
        Host.Frame();
        Assert.Equal("뭉이\n검은 구름은 진짜 나빠요!", Program.text.text);
        for (int line = 2; line <= 9; line++)
            Program.tutorial.ShowNextDialogue();
        Assert.False(Program.stop.gameObject.activeSelf);

        // The tenth line shows stop.
        Program.tutorial.ShowNextDialogue();
        Assert.Equal("뭉이\n당연하죠...", Program.text.text);
        Assert.True(Program.stop.gameObject.activeSelf);

        // One call past the tenth line loads scene 1.
        Program.tutorial.ShowNextDialogue();
        Host.Frame();
        Assert.Equal(1, ActiveScene);
    }
}
