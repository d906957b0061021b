/*
 * Plays the two ending panels through a move20 player. Entering the "Story" trigger opens End1.
 * End1 disables the player and ignores move input and SkipDialogue. On given lines it shows,
 * hides, recolors or rescales five targets and the player. The Next that closes End1 enables the
 * player again, and entering "Story2" then opens End2. Shown() turns the active state of target1
 * to target5 into a string, so "11110" means every target but target5 is visible.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class EndingTests : SceneTest
{
    [Fact]
    public void End1HoldsThePlayerStillWhileItStagesTheEndingAndEnd2SaysFarewell()
    {
        move20 player = null;
        End1 end1 = null;
        End2 end2 = null;
        TextMeshProUGUI farewell = null;
        GameObject[] targets = new GameObject[5];
        Host.Boot(() =>
        {
            for (int i = 0; i < 5; i++)
                targets[i] = new GameObject("target" + (i + 1));
            // Only target2 gets a SpriteRenderer, since its color is the only one checked.
            targets[1].AddComponent<SpriteRenderer>();
            end1 = (End1)Panel(typeof(End1), out _);
            end2 = (End2)Panel(typeof(End2), out farewell);
            player = (move20)Player(typeof(move20), "_Endstory", end1.gameObject, "_Endstory2", end2.gameObject);
            Host.Fill(end1, "target1", targets[0], "target2", targets[1], "target3", targets[2], "target4", targets[3],
                "target5", targets[4], "targetPlayer", player.gameObject);
        });
        string Shown() => string.Concat(targets.Select(t => t.activeSelf ? "1" : "0"));
        Host.Frame();
        Enter(player, Thing("Story"));
        Host.Frame();
        Assert.True(end1.gameObject.activeSelf);
        Assert.False(player.enabled);
        Assert.Equal("10000", Shown());
        // Move input while End1 is up must not move the player: x stays 0 after a frame.
        Move(player, 1);
        Host.Frame();
        Assert.Equal(0f, player.transform.position.x);
        // The skip is ignored here, and End1 stays open.
        end1.SkipDialogue();
        Assert.True(end1.gameObject.activeSelf);

        ShowLine(end1, 1, 7);
        Assert.Equal("10000", Shown());
        ShowLine(end1, 7, 8);
        Assert.Equal("11110", Shown());
        ShowLine(end1, 8, 13);
        Assert.Equal("11111", Shown());
        ShowLine(end1, 13, 15);
        Assert.Equal("11110", Shown());
        ShowLine(end1, 15, 16);
        Assert.Equal(Color.red, targets[1].GetComponent<SpriteRenderer>().color);
        Assert.Equal(Vector3.one * 2f, targets[1].transform.localScale);
        ShowLine(end1, 16, 17);
        Assert.Equal(Vector3.one * 20f, targets[0].transform.localScale);
        Assert.Equal(Vector3.one * 8f, player.transform.localScale);
        ShowLine(end1, 17, 18);
        Assert.Equal(Vector3.one * 10f, targets[0].transform.localScale);
        Assert.Equal(Vector3.one * 9f, player.transform.localScale);
        ShowLine(end1, 18, 19);
        Assert.Equal("01110", Shown());
        Assert.Equal(Vector3.one * 10f, player.transform.localScale);
        ShowLine(end1, 19, 20);
        Assert.Equal("00000", Shown());

        end1.ShowNextDialogue();
        Assert.False(end1.gameObject.activeSelf);
        Assert.True(player.enabled);
        Host.Frame();
        // The move input sent while the player was held still applies, so the first free frame
        // covers 6 × 0.02 = 0.12, move20's walk speed in StageTests.
        Assert.Equal(0.12f, player.transform.position.x, 4);

        Enter(player, Thing("Story2"));
        Host.Frame();
        Assert.True(end2.gameObject.activeSelf);
        Assert.Equal("□□□\n뭉아.", farewell.text);
    }
}
