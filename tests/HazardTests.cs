/*
 * Checks hanging traps and moving objects against frame counts. UpStone and Uptrap hold their
 * height until the player touches or enters them, then fall within two frames. moveP, ObjMove,
 * ObjRMove, ObjUpMove and JjStoryMove move at fixed rates, and a moveP that touches "DaedZone" is
 * destroyed. UpStone also destroys "strong walls" it hits, and it is destroyed along with a Danger
 * object it touches.
 */
using UnityEngine;
using Xunit;

public class HazardTests : SceneTest
{
    [Fact]
    public void TrapsHangUntilThePlayerAndPlatformsMoveAsSet()
    {
        UpStone stone = null;
        Uptrap trap = null;
        moveP platform = null;
        ObjMove left = null;
        ObjRMove right = null;
        ObjUpMove up = null;
        ScaleGrower grower = null;
        JjStoryMove mover = null;
        Host.Boot(() =>
        {
            stone = Make<UpStone>();
            stone.gameObject.AddComponent<Rigidbody2D>();
            trap = Make<Uptrap>();
            trap.gameObject.AddComponent<Rigidbody2D>();
            platform = Make<moveP>();
            left = Make<ObjMove>();
            right = Make<ObjRMove>();
            up = Make<ObjUpMove>();
            grower = Make<ScaleGrower>();
            mover = Make<JjStoryMove>();
        });
        Host.Frame(60);
        Assert.Equal(0f, stone.transform.position.y);
        Assert.Equal(0f, trap.transform.position.y);
        // After 60 frames these positions give steps per frame of 0.06 right for moveP, 0.04 left
        // and 0.04 right, about 0.0067 up, and 0.02 right for JjStoryMove.
        Assert.Equal(3.6f, platform.transform.position.x, 3);
        Assert.Equal(-2.4f, left.transform.position.x, 3);
        Assert.Equal(2.4f, right.transform.position.x, 3);
        Assert.Equal(0.4f, up.transform.position.y, 3);
        Assert.Equal(1.2f, mover.transform.position.x, 3);
        Assert.Equal(1.005f, grower.transform.localScale.x, 4);
        Host.Frame(41);
        Assert.Equal(1.01f, grower.transform.localScale.y, 4);

        GameObject player = Thing("Player");
        // A Ground contact alone must not release the stone.
        Touch(stone, Thing("Ground"));
        Host.Frame();
        Assert.Equal(0f, stone.transform.position.y);
        Touch(stone, player);
        Enter(trap, player);
        Host.Frame(2);
        Assert.True(stone.transform.position.y < 0);
        Assert.True(trap.transform.position.y < 0);

        Touch(platform, Thing("DaedZone"));
        Host.Frame();
        Assert.False(platform);
    }

    [Fact]
    public void UpStoneRemovesStrongWallsAndGoesWithDanger()
    {
        UpStone stone = null;
        Host.Boot(() =>
        {
            stone = Make<UpStone>();
            stone.gameObject.AddComponent<Rigidbody2D>();
        });
        GameObject wall = Thing("strong walls"), danger = Thing("Danger");
        Touch(stone, wall);
        Host.Frame();
        // After a frame the wall is gone and the stone remains.
        Assert.False(wall);
        Assert.True(stone);
        Touch(stone, danger);
        Host.Frame();
        Assert.False(danger);
        Assert.False(stone);
    }
}
