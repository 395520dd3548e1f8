/*
 * xUnit tests of damage. Each test builds a level with Game.Level, then drives it a frame at a
 * time with Host.Step or over a span with Game.Run, and checks the state that results. NextRock
 * and Hit are shared helpers, and NextRock needs a RockFall already in the scene from Game.Level.
 * Within a test every step acts on the same scene, so each assertion rests on all the steps before
 * it. A second Game.Level call begins the next case.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DamageTests
{
    /// <summary>
    /// Runs frames until the rock fall has a rock in the air, then holds its fire.
    /// </summary>
    static GameObject NextRock(RockFall fall)
    {
        // The loop has no frame limit: it ends only once Find sees an active, in-scene object
        // named prefabs/Effect/rock.
        fall.setRate(0.01f);
        GameObject rock;
        while ((rock = GameObject.Find("prefabs/Effect/rock")) == null) {
            Host.Step(Scenes.FrameTime);
        }
        fall.setRate(1000);
        return rock;
    }

    /// <summary>
    /// Position and rotation are always zero and identity, so the damage is the only thing that
    /// differs between calls.
    /// </summary>
    static void Hit(int damage) => Main.p.hitHp(damage, Vector3.zero, Quaternion.identity);

    [Fact]
    public void RocksHurtAndPushThePlayerOnlyWithinSevenOfWhereTheyLand()
    {
        Game.Level(rocks: true);
        RockFall fall = GameObject.Find("RockFall").GetComponent<RockFall>();
        GameObject rock = NextRock(fall);
        // The rock's x and z at height 1. Main.p is set 6.5 along x from this point, inside the
        // seven of the test's name.
        Vector3 ground = new Vector3(rock.transform.position.x, 1, rock.transform.position.z);
        Main.p.transform.position = ground + new Vector3(6.5f, 0, 0);
        while (rock.activeSelf) {
            Host.Step(Scenes.FrameTime);
        }
        Assert.Equal(90, Main.p.getHp());
        // z started at ground.z because the offset was only along x, so this expects a shift of
        // exactly 0.5 toward -z, to three decimals.
        Assert.Equal(ground.z - 0.5f, Main.p.transform.position.z, 3);
        Assert.True(Main.shaking > 0);
        Assert.Equal(1, Game.Played(34));
        Transform drill = GameObject.Find("prefabs/Effect/rockDrill").transform;
        // The drill must sit within 0.01 of the landing point and stand upright, its up having a y
        // of 1 to four decimals.
        Assert.True(Vector3.Distance(ground, drill.position) < 0.01f);
        Assert.Equal(1, drill.up.y, 4);

        rock = NextRock(fall);
        // 7.5 along x is past seven, so hp must stay at the 90 left by the first rock.
        Main.p.transform.position = new Vector3(rock.transform.position.x + 7.5f, 1, rock.transform.position.z);
        while (rock.activeSelf) {
            Host.Step(Scenes.FrameTime);
        }
        Assert.Equal(90, Main.p.getHp());
        Game.Run(0.5f);
        // Vector3 has no tolerance here, so each coordinate must match exactly once the half
        // second has run.
        Assert.Equal(Camera.main.transform.position, new Vector3(0, 30, -30));
    }

    [Fact]
    public void RockFallOutlivesItsLifeOnlyWhileARockFlies()
    {
        Game.Level(rocks: true);
        RockFall fall = GameObject.Find("RockFall").GetComponent<RockFall>();
        GameObject rock = NextRock(fall);
        // A short life set while a rock is in the air; after two frames fall must still be alive.
        // Assert.True(fall) goes through Object's implicit bool, which turns false once Destroy
        // marks the game object.
        fall.setRate(0.01f);
        fall.setTimeLive(0.01f);
        Host.Step(Scenes.FrameTime);
        Host.Step(Scenes.FrameTime);
        Assert.True(fall);
        // Two seconds is enough for the rock to finish. After that the fall is gone, no rock can
        // be found, and the rock taken earlier is inactive.
        Game.Run(2);
        Assert.False(fall);
        Assert.Null(GameObject.Find("prefabs/Effect/rock"));
        Assert.False(rock.activeSelf);

        // Second case: the same short life is set before any rock exists, and one frame is then
        // enough to end the fall.
        Game.Level(rocks: true);
        fall = GameObject.Find("RockFall").GetComponent<RockFall>();
        Host.Step(Scenes.FrameTime);
        fall.setTimeLive(0.01f);
        Host.Step(Scenes.FrameTime);
        Assert.False(fall);
    }

    [Fact]
    public void HitFlashesFullThenFadesToTheFloorOfItsHpBand()
    {
        Game.Level();
        Image blood = GameObject.Find("blood").GetComponent<Image>();
        Assert.Equal(0, blood.color.a);
        // The pairs are checked in order, so each floor belongs to the running damage total at
        // that point: 40, 50, 66, 67, 75 and 80.
        int[] damage = { 40, 10, 16, 1, 8, 5 };
        float[] floor = { 0, 0.25f, 0.25f, 0.5f, 0.75f, 0.98f };
        for (int i = 0; i < damage.Length; i++) {
            Hit(damage[i]);
            // Both alpha checks are exact float comparisons: 1 right after the hit, then the floor
            // after half a second.
            Assert.Equal(1, blood.color.a);
            Game.Run(0.5f);
            Assert.Equal(floor[i], blood.color.a);
        }
        // 100 is more than whatever is left, and getHp must stop at 0.
        Hit(100);
        Assert.Equal(0, Main.p.getHp());
    }

    [Fact]
    public void AlarmSoundsOnceInTheLowestBandUntilHpRisesAboveAQuarter()
    {
        Game.Level();
        BloodFlash flash = GameObject.Find("BloodFlash").GetComponent<BloodFlash>();
        Hit(80);
        // A second hit of zero damage must not count a second play of 71.
        Hit(0);
        Assert.Equal(1, Game.Played(71));

        // If hp is 20 at this point, 20/80 is exactly a quarter, which is not above it, so the
        // count stays 1. With a max of 60, 20/60 is above a quarter, and going back to 100 sounds
        // the alarm again.
        Main.p.maxHp = 80;
        flash.active();
        Main.p.maxHp = 100;
        flash.active();
        Assert.Equal(1, Game.Played(71));

        Main.p.maxHp = 60;
        flash.active();
        Main.p.maxHp = 100;
        flash.active();
        Assert.Equal(2, Game.Played(71));
    }
}
