using UnityEngine;
using Xunit;

public class BossChaseTests : SceneTest
{
    JStory jStory;
    JStorymove storyMover;
    WarningCycleController cycle;
    GameObject warning, target, newBoss;
    BossController boss;
    Component player;
    GameOverUI over;
    JjStory jjStory;

    void Chase()
    {
        over = Make<GameOverUI>();
        FillEmpty(over);
        warning = new GameObject("warning");
        target = new GameObject("target");
        newBoss = new GameObject("new boss");
        foreach (GameObject hidden in new[] { warning, target, newBoss })
            hidden.SetActive(false);
        boss = Make<BossController>();
        boss.gameObject.AddComponent<Rigidbody2D>();
        player = Player(typeof(move18));
        player.GetComponent<Rigidbody2D>().gravityScale = 0;
        player.gameObject.AddComponent<PlayerController>();
        cycle = Make<WarningCycleController>();
        Host.Fill(cycle, "warningObject", warning, "targetObject", target, "bossObject", boss.gameObject, "playerObject", player.gameObject);
        storyMover = Make<JStorymove>();
        jStory = (JStory)Panel(typeof(JStory), out _);
        Host.Fill(jStory, "_jStorymove", storyMover.gameObject, "_warningCycleController", cycle.gameObject);
        jjStory = (JjStory)Panel(typeof(JjStory), out _);
        Host.Fill(jjStory, "_warning", cycle.gameObject, "_boss", boss.gameObject, "_newBoss", newBoss);
    }

    float BossSpeedNow => boss.GetComponent<Rigidbody2D>().linearVelocity.x;

    /// <summary>Plays JStory through: time frozen while it shows, then the cycle started.</summary>
    void EndJStory()
    {
        Host.Boot(Chase, EmptyScene);
        Host.Frame();
        Assert.False(cycle.gameObject.activeSelf);
        jStory.OnStory();
        Host.Frame();
        Assert.Equal(0f, Time.timeScale);
        ShowLine(jStory, 1, 6);
        Assert.False(storyMover.gameObject.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(cycle.gameObject.activeSelf);
    }

    [Fact]
    public void JStoryStartsTheWarningCycleThatSetsTheBossSpeed()
    {
        EndJStory();
        Host.Frame(199);
        Assert.False(warning.activeSelf);
        Host.Frame();
        Assert.True(warning.activeSelf);
        Host.Frame(49);
        Assert.False(target.activeSelf);
        Host.Frame();
        Assert.True(target.activeSelf);
        Assert.False(warning.activeSelf);
        Host.Frame();
        Assert.Equal(2f, BossSpeedNow);
        Move(player, 1);
        Host.Frame(2);
        Assert.Equal(40f, BossSpeedNow);

        Move(player, 0);
        Host.Frame(250);
        Assert.False(target.activeSelf);
        Host.Frame();
        Assert.Equal(1f, BossSpeedNow);
        Move(player, 1);
        Host.Frame(2);
        Assert.Equal(1f, BossSpeedNow);
    }

    [Fact]
    public void BossDestroysAllButThePlayerWhomItEndsTheGameFor()
    {
        EndJStory();
        GameObject wall = Thing("Ground");
        Touch(boss, wall);
        Host.Frame();
        Assert.False(wall);
        Assert.False(over.gameObject.activeSelf);
        Touch(boss, player.gameObject);
        Host.Frame();
        Assert.True(player);
        Assert.True(over.gameObject.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void JjStoryStopsTheChaseShowsTheNewBossAtLineSevenAndLoadsTheNextScene()
    {
        EndJStory();
        Host.Frame(250);
        Assert.True(target.activeSelf);
        jjStory.OnStory();
        Assert.False(target.activeSelf);
        Assert.False(warning.activeSelf);
        Assert.False(cycle.gameObject.activeSelf);
        Assert.False(boss.gameObject.activeSelf);
        Host.Frame(300);
        Assert.False(target.activeSelf);
        Assert.False(warning.activeSelf);
        cycle.OnStart();
        Host.Frame(200);
        Assert.True(warning.activeSelf);

        ShowLine(jjStory, 1, 6);
        Assert.False(newBoss.activeSelf);
        ShowLine(jjStory, 6, 7);
        Assert.True(newBoss.activeSelf);
        ShowLine(jjStory, 7, 11);
        Host.Frame();
        Assert.Equal(1, ActiveScene);
    }
}
