/*
 * Tests for RandomCreate's spawners: portals, circles of monsters around the player, the planet's
 * portal points, thunder strikes, and rings of beams and bullets. Each test builds a level, calls
 * a static spawner, advances time with Game.Run, and counts the active children of pool parents
 * such as poolEnemy, poolEffect, poolBullet and explodeParent, each followed by its number.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SpawnTests
{
    [Fact]
    public void PortalSpawnsMonstersFromThePool()
    {
        Game.Level();
        GameObject at = Scenes.Make("at", null);
        at.transform.position = new Vector3(0, 1, 10);
        // The asserts tie these arguments to monster type 2, three monsters and scale 1.5. The
        // portal effect and clip 5 start at once; the monsters appear within 1.6 s.
        RandomCreate.createMonterPortal(at.transform, 1, 2, 0.5f, 3, true, 1.5f);
        Assert.Single(Game.Active("poolEffect1"));
        Assert.Equal(1, Game.Played(5));
        Game.Run(1.6f);

        GameObject[] monsters = Game.Active("poolEnemy2");
        Assert.Equal(3, monsters.Length);
        Enemy first = monsters[0].GetComponent<Enemy>();
        Assert.Equal(2, first.getType());
        Assert.Equal(1.5f, first.transform.localScale.x);
        // The portal point lies 10 from the player, so a monster close to it shows the spawn is at
        // the portal and not at the player; the pool has grown to 10 children.
        Assert.Equal(10, Vector3.Distance(at.transform.position, Main.p.transform.position), 3);
        Assert.True(Vector3.Distance(first.transform.position, at.transform.position) < 0.2f);
        Assert.Equal(10, GameObject.Find("poolEnemy2").transform.childCount);
    }

    [Fact]
    public void NoSpawnOnceThePoolHasNoInactiveMonster()
    {
        Game.Level();
        // Ten takes leave no inactive type 0 enemy, so the portal spawns nothing and the pool
        // stays at 10 children.
        for (int i = 0; i < 10; i++) {
            Main.pool.getEnemyPool(0);
        }
        RandomCreate.createMonterPortal(Main.p.transform, 1, 0, 0.1f, 2, false);
        Game.Run(0.5f);
        Assert.Equal(10, GameObject.Find("poolEnemy0").transform.childCount);
    }

    [Fact]
    public void CircleSpawnsOnTheGroundAroundThePlayerOnly()
    {
        Game.Level();
        Main.p.transform.position = new Vector3(95, 1, 0);
        RandomCreate.createRandom(RandomCreate.CIRCLE, 1);
        Game.Run(2.1f);
        // Ten points 36 degrees apart at radius 12 around x 95; a point spawns if its x, 95 + 12
        // sin(angle), is at most 100. For example 36 degrees gives 95 + 7.05 = 102.05, which is
        // skipped, leaving 6 of the 10.
        int onGround = Enumerable.Range(0, 10).Count(i => 95 + 12 * Math.Sin(i * 36 * Math.PI / 180) <= 100);
        GameObject[] monsters = Game.Active("poolEnemy1");
        Assert.Equal(onGround, monsters.Length);
        Assert.All(monsters, m => Assert.Equal(12, Vector3.Distance(m.transform.position, Main.p.transform.position), 1));

        // At level 9 createCircleMonster(4, 4) is expected to give three type 4 monsters at scale
        // 0.7 within 2.1 s.
        Main.level = 9;
        RandomCreate.createCircleMonster(4, 4);
        Game.Run(2.1f);
        Assert.All(Game.Active("poolEnemy4"), m => Assert.Equal(0.7f, m.transform.localScale.x));
        Assert.Equal(3, Game.Active("poolEnemy4").Length);
    }

    [Fact]
    public void PlanetPortalsSpawnFiveEachFromActivePointsOnly()
    {
        Game.Level();
        Transform portal = Main.planet.Find("Portal");
        // An inactive extra point named 1 is added under Portal; the counts match a single active
        // point: one monster by 2.1 s, five by 10.1 s, with one portal effect.
        Scenes.Make("1", portal).SetActive(false);
        RandomCreate.createRandom(RandomCreate.PORTAL, 0);
        Game.Run(2.1f);
        Assert.Single(Game.Active("poolEnemy0"));
        Game.Run(8);
        Assert.Equal(5, Game.Active("poolEnemy0").Length);
        Assert.Single(Game.Active("poolEffect1"));
    }

    [Fact]
    public void ThunderStrikesThreeTimesSoonerOnHarderLevels()
    {
        Game.Level();
        // Within 0.3 s two strikes show and clip 8 plays once at difficulty 0; at difficulty 2
        // there are three, each at height 2.
        RandomCreate.createRandom(RandomCreate.THUNDER_RANDOM, 0);
        Game.Run(0.3f);
        Assert.Equal(2, Game.Active("poolEffect2").Length);
        Assert.Equal(1, Game.Played(8));

        Game.Level();
        Main.difficult = 2;
        RandomCreate.createRandom(RandomCreate.THUNDER_RANDOM, 0);
        Game.Run(0.3f);
        GameObject[] strikes = Game.Active("poolEffect2");
        Assert.Equal(3, strikes.Length);
        Assert.All(strikes, s => Assert.Equal(2, s.transform.position.y, 3));
    }

    [Fact]
    public void BeamsAndBulletsRingThePlayer()
    {
        Game.Level();
        // SURROUND puts five beams from poolEnemy3 in place at once, each facing the player.
        RandomCreate.createRandom(RandomCreate.SURROUND, 0);
        GameObject[] beams = Game.Active("poolEnemy3");
        Assert.Equal(5, beams.Length);
        Assert.All(beams, b => Assert.True(Vector3.Dot(b.transform.forward, (Main.p.transform.position - b.transform.position).normalized) > 0.99f));

        // The last beam of this ring has not moved after 0.4 s, and after 1.6 s five beams are
        // active.
        RandomCreate.createSurround(Main.p.transform, 5, 0.5f, 4, 8, false, 1);
        Enemy late = Game.Active("poolEnemy3").Last().GetComponent<Enemy>();
        Vector3 start = late.transform.position;
        Game.Run(0.4f);
        Assert.Equal(start, late.transform.position);
        Game.Run(1.2f);
        Assert.Equal(5, Game.Active("poolEnemy3").Length);

        // Six type 2 bullets start around the player facing outward; within 0.6 s all are gone and
        // six explosions are active under explodeParent2.
        RandomCreate.createSurroundBullet(2, Main.p.transform, 10, 6, 3, false, 0.5f);
        GameObject[] bullets = Game.Active("poolBullet2");
        Assert.Equal(6, bullets.Length);
        Assert.All(bullets, b => Assert.True(Vector3.Dot(b.transform.forward, (b.transform.position - Main.p.transform.position).normalized) > 0.9f));
        Game.Run(0.6f);
        Assert.Empty(Game.Active("poolBullet2"));
        Assert.Equal(6, Game.Active("explodeParent2").Length);
    }
}
