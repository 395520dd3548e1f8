/*
 * Tests for movement that follows the ground and for bullets hitting monsters, the player, walls
 * and areas. Monster takes an enemy from the pool and sets its position, heading, speed and type;
 * Box adds a collider on a named layer to place ramps, platforms, a boss and walls. Each test
 * builds a level, places these, advances time with Game.Run or Host.Step, then checks positions,
 * active flags and hp.
 */
using UnityEngine;
using Xunit;

public class WalkerTests
{
    static Enemy Monster(int type, Vector3 at, Vector3 forward, float speed)
    {
        Enemy e = Main.pool.getEnemyPool(type).GetComponent<Enemy>();
        e.transform.position = at;
        e.transform.forward = forward;
        e.setSpeed(speed);
        e.setType(type);
        return e;
    }

    static GameObject Box(string layer, Vector3 at, Vector3 size, Quaternion rotation)
    {
        // The layer name also names the object; NameToLayer returns -1 for a name that is not a
        // layer.
        BoxCollider box = Scenes.Add<BoxCollider>(layer, null);
        box.gameObject.layer = LayerMask.NameToLayer(layer);
        box.size = size;
        box.transform.position = at;
        box.transform.rotation = rotation;
        return box.gameObject;
    }

    [Fact]
    public void WalkerFollowsTheGroundUpARamp()
    {
        Game.Level();
        // A 10 by 20 box tilted -20 degrees about x forms a ramp. At speed 5 the walker covers 5
        // units on flat ground at height 1.1 in the first second, then climbs, ending with its up
        // along the ramp, its x unchanged and its child within 1 of it.
        Quaternion tilt = Quaternion.Euler(-20, 0, 0);
        Box("Planet", new Vector3(-20, 1, 0), new Vector3(10, 1, 20), tilt);
        Enemy walker = Monster(0, new Vector3(-20, 1.1f, -12), Vector3.forward, 5);

        Game.Run(1);
        Assert.Equal(1.1f, walker.transform.position.y, 3);
        Assert.InRange(walker.transform.position.z, -7.5f, -6.5f);
        Game.Run(2);
        Assert.True(walker.transform.position.y > 2);
        Assert.True(Vector3.Dot(walker.transform.up, tilt * Vector3.up) > 0.999f);
        Assert.Equal(-20, walker.transform.position.x, 3);
        Assert.True(Vector3.Distance(walker.child.position, walker.transform.position) < 1);
    }

    [Fact]
    public void AvatarWalksWithItsVisualAndStopsShortOfABoss()
    {
        Game.Level();
        Host.Step(Scenes.FrameTime);
        NormalWalker me = Main.target.GetComponent<NormalWalker>();
        Vector3 start = me.transform.position;
        // Each frame the avatar is steered forward; by frame 30 it has moved 6 to 7.5 at 0.1 above
        // its start, with its child close by.
        for (int frame = 0; frame < 60; frame++) {
            me.updateMoveToDirection(Vector3.forward);
            Host.Step(Scenes.FrameTime);
            if (frame == 29) {
                Assert.InRange(me.transform.position.z, start.z + 6, start.z + 7.5f);
                Assert.Equal(start.y + 0.1f, me.transform.position.y, 3);
                Assert.Equal("my child", me.child.name);
                Assert.True(Vector3.Distance(me.child.position, me.transform.position) < 0.5f);
                // The boss box is 1 deep and centred 10 ahead, so its near face is at 9.5, and the
                // avatar is expected to stop between 9 and 9.5.
                Main.getInstance().bossTransform = Box("Boss", new Vector3(0, 3, start.z + 10), new Vector3(4, 4, 1), Quaternion.identity).transform;
            }
        }
        Assert.InRange(me.transform.position.z, start.z + 9, start.z + 9.5f);
    }

    [Fact]
    public void WalkerTurnsToTheTargetItFollows()
    {
        Game.Level();
        Enemy walker = Monster(0, new Vector3(-10, 1.1f, 0), Vector3.forward, 5);
        // Following the player, the walker faces it within 2 s and ends less than 8 from it.
        walker.followTarget(Main.p.transform);
        Game.Run(2);
        Vector3 toPlayer = (Main.p.transform.position - walker.transform.position).normalized;
        Assert.True(Vector3.Dot(walker.transform.forward, toPlayer) > 0.9f);
        Assert.True(Vector3.Distance(walker.transform.position, Main.p.transform.position) < 8);
    }

    [Fact]
    public void BulletsHitEnemiesAndThePlayer()
    {
        Game.Level();
        Host.Step(Scenes.FrameTime);
        GameObject monster = Main.enemy.GetChild(0).gameObject;
        // A 4-damage player shot is expected to leave the monster alive; the enemy shot of 15
        // takes the player's hp to 85, and both hits leave an explosion under explodeParent0.
        Bullet shot = Game.Shot(Main.p.transform.position, Vector3.right, 15, 4);
        shot.setEnemySingleHit();
        Bullet enemyShot = Game.Shot(new Vector3(0, 1, -6), Vector3.forward, 10, 15);
        enemyShot.setPlayerHit();
        Game.Run(1);

        Assert.True(monster);
        Assert.False(shot.gameObject.activeSelf);
        Assert.Equal(2, Game.Active("explodeParent0").Length);
        Assert.False(enemyShot.gameObject.activeSelf);
        Assert.Equal(85, Main.p.getHp());
    }

    [Fact]
    public void OffTheGroundShotsExplodeWallHittersGoAndOthersWait()
    {
        Game.Level();
        // A platform at height 50 keeps the four objects off the level ground. Once it is
        // disabled, the explode-hit shot explodes and spawns EnergyExplosion, the pass-wall shot
        // keeps moving, the wall-hit monster is deactivated and the other monster stays where it
        // was.
        GameObject platform = Box("Planet", new Vector3(0, 50, 0), new Vector3(20, 1, 20), Quaternion.identity);
        Vector3 top = new Vector3(0, 50.6f, 0);
        Bullet fire = Game.Shot(top, Vector3.right, 1, 1, 1);
        fire.setExplodeHit(true);
        Bullet through = Game.Shot(top + Vector3.forward * 2, Vector3.right, 1, 1);
        through.passWall = true;
        Enemy wallHitter = Monster(0, top + Vector3.forward * 4, Vector3.right, 1);
        wallHitter.setWallHit();
        Enemy waiter = Monster(0, top + Vector3.forward * 6, Vector3.right, 1);
        Game.Run(0.1f);
        Assert.True(fire.gameObject.activeSelf);

        platform.SetActive(false);
        Vector3 waitedAt = waiter.transform.position, passedAt = through.transform.position;
        Game.Run(0.5f);
        Assert.False(fire.gameObject.activeSelf);
        Assert.Single(Game.Active("explodeParent1"));
        Assert.NotNull(GameObject.Find("prefabs/EnergyExplosion"));
        Assert.True(through.transform.position.x > passedAt.x + 0.4f);
        Assert.False(wallHitter.gameObject.activeSelf);
        Assert.True(waiter.gameObject.activeSelf);
        Assert.Equal(waitedAt, waiter.transform.position);
    }

    [Fact]
    public void MultiTargetStrikesEachTickSkippingExcludedTypes()
    {
        Game.Level();
        // A beam of speed 0 with a 0.5 tick: the type 0 monster 0.8 away dies in the first tick,
        // the type 3 one as close is skipped, and the one 3 away is out of range until moved to
        // 0.5, then dies within the next tick.
        Bullet beam = Game.Shot(new Vector3(-20, 1.1f, 0), Vector3.forward, 0, 10);
        beam.setMultiTarget(0.5f);
        Enemy near = Monster(0, new Vector3(-20, 1.1f, 0.8f), Vector3.forward, 0);
        Enemy excluded = Monster(3, new Vector3(-20.8f, 1.1f, 0), Vector3.forward, 0);
        Enemy far = Monster(0, new Vector3(-20, 1.1f, 3), Vector3.forward, 0);
        Game.Run(0.1f);
        Assert.False(near.gameObject.activeSelf);
        Assert.True(excluded.gameObject.activeSelf);
        Assert.True(far.gameObject.activeSelf);
        Assert.True(beam.gameObject.activeSelf);

        far.transform.position = new Vector3(-20, 1.1f, -0.5f);
        Game.Run(0.5f);
        Assert.False(far.gameObject.activeSelf);
    }

    [Fact]
    public void AreaDamageStrikesPlacedMonstersInRangeOnly()
    {
        Game.Level();
        Host.Step(Scenes.FrameTime);
        // Two zero-speed area shots at the player: radius 3 reaches none of the level's monsters
        // and the shot stays, radius 5 removes the monster and is used up.
        Bullet small = Game.Shot(Main.p.transform.position, Vector3.forward, 0, 1);
        small.setEnemyLanHit(3);
        Game.Run(0.1f);
        Assert.Equal(1, Main.enemy.childCount);
        Assert.True(small.gameObject.activeSelf);

        Bullet wide = Game.Shot(Main.p.transform.position, Vector3.forward, 0, 1);
        wide.setEnemyLanHit(5);
        Game.Run(0.1f);
        Assert.Equal(0, Main.enemy.childCount);
        Assert.False(wide.gameObject.activeSelf);
    }

    [Fact]
    public void WallsStopBulletsOnLevelsFourAndSix()
    {
        // The same wall stands 5 ahead of a speed 10 bullet on levels 0, 4 and 6. It stops the
        // bullet only on 4 and 6, and the Wall2 hit on 6 sets hintBoss to 1, which is reset at the
        // end of each round.
        Vector3 start = new Vector3(0, 1.1f, -30);
        int[] levels = { 0, 4, 6 };
        string[] walls = { "Wall", "Wall", "Wall2" };
        for (int i = 0; i < levels.Length; i++) {
            Game.Level();
            Main.level = levels[i];
            Box(walls[i], new Vector3(0, 1.5f, -25), new Vector3(10, 3, 1), Quaternion.identity);
            Bullet b = Game.Shot(start, Vector3.forward, 10, 1);
            Game.Run(1);
            Assert.Equal(levels[i] == 0, b.gameObject.activeSelf);
            Assert.Equal(levels[i] == 6 ? 1 : 0, Main.hintBoss);
            Main.hintBoss = 0;
        }
    }
}
