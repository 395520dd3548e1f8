/*
 * Tests for dropped items: stars and stocked items taken from the pool, arced to a landing point,
 * pulled to the player and picked up, or left to expire. Each test starts a fresh level with
 * Game.Level, builds drops through Drop, then advances time with Host.Step or Game.Run. Results
 * are read from the active children of poolItem0, Main.moneyOnMap, the played sound clips and the
 * DONLOSTSTAR mission status.
 */
using UnityEngine;
using Xunit;

public class ItemDropTests
{
    /// <summary>
    /// Places a pooled drop of the given type at from, sets its landing point to to with Vector3.up
    /// as the second value, and gives it a value of 7, the amount PullReachesFivePlusItemFoursLevel
    /// later expects in moneyOnMap.
    /// </summary>
    static ItemDrop Drop(int type, Vector3 from, Vector3 to)
    {
        GameObject obj = Main.pool.getStarPool(type);
        obj.transform.position = from;
        ItemDrop drop = obj.GetComponent<ItemDrop>();
        drop.setType(type);
        drop.setTo(new[] { to, Vector3.up });
        drop.setMoney(7);
        drop.initStar();
        return drop;
    }

    [Fact]
    public void MonsterKilledDropsAStarThatThePlayerPicksUpForMoney()
    {
        Game.Level();
        // One frame runs before Main.enemy is read, as in the other tests that take GetChild(0).
        Host.Step(Scenes.FrameTime);
        Enemy monster = Main.enemy.GetChild(0).GetComponent<Enemy>();
        Vector3 feet = monster.transform.position;
        // Damage equal to maxHp makes one hit enough; the shot goes right from the player towards
        // the monster.
        Game.Shot(Main.p.transform.position, Vector3.right, 15, monster.maxHp).setEnemySingleHit();
        // Stepping until Main.enemy is empty waits for the kill without a fixed time; the star it
        // drops must then be the only active item and not yet counted as money.
        while (Main.enemy.childCount > 0) {
            Host.Step(Scenes.FrameTime);
        }
        Assert.Single(Game.Active("poolItem0"));
        Assert.Equal(0, Main.moneyOnMap);

        // Within a second the star is picked up: its money moves to moneyOnMap, it leaves the
        // active set, clip 6 plays once, and the player stays within 5 of where the monster stood.
        Game.Run(1);
        Assert.Equal(monster.money, Main.moneyOnMap);
        Assert.Empty(Game.Active("poolItem0"));
        Assert.Equal(1, Game.Played(6));
        Assert.True(Vector3.Distance(feet, Main.p.transform.position) < 5);
    }

    [Fact]
    public void DropArcsToItsLandingPointAndLiesThere()
    {
        Game.Level();
        Vector3 to = new Vector3(20, 1, 0);
        ItemDrop drop = Drop(ItemDrop.STAR, new Vector3(24, 6, 0), to);
        // After 0.1 s the drop is still in flight; a second later it sits exactly at to with its
        // up axis along world up.
        Game.Run(0.1f);
        Assert.NotEqual(to, drop.transform.position);
        Game.Run(1);
        Assert.Equal(to, drop.transform.position);
        Assert.Equal(1, drop.transform.up.y, 4);
    }

    [Fact]
    public void PullReachesFivePlusItemFoursLevel()
    {
        Game.Level();
        // 5.5 ahead of the player is just past a pull range of 5 but inside 6, the range once
        // item4 is 1.
        Vector3 at = Main.p.transform.position + new Vector3(0, 0, 5.5f);
        ItemDrop drop = Drop(ItemDrop.STAR, at, at);
        Game.Run(1);
        Assert.Equal(at, drop.transform.position);

        PlayerPrefs.SetInt("item4", 1);
        Game.Run(1);
        // PlayerPrefs outlive the test, so item4 goes back to 0 for the tests after it.
        PlayerPrefs.SetInt("item4", 0);
        Assert.False(drop.gameObject.activeSelf);
        Assert.Equal(7, Main.moneyOnMap);
    }

    [Fact]
    public void EachItemGoesToItsStock()
    {
        Main main = Game.Level();
        // The four types from BOMB to ENERGY, each dropped 2 to the player's right, are collected:
        // one unit each in main.items, clip 61 four times, and no money.
        for (int type = ItemDrop.BOMB; type <= ItemDrop.ENERGY; type++) {
            Drop(type, Main.p.transform.position + Vector3.right * 2, Main.p.transform.position + Vector3.right * 2);
        }
        Game.Run(1);
        Assert.Equal(new[] { 1, 1, 1, 1 }, main.items);
        Assert.Equal(4, Game.Played(61));
        Assert.Equal(0, Main.moneyOnMap);
    }

    [Fact]
    public void OnlyALandedStarThatExpiresIsMissed()
    {
        Game.Level();
        var stars = new ItemDrop[20];
        for (int i = 0; i < stars.Length; i++) {
            Vector3 at = new Vector3(-30, 1, i * 2);
            stars[i] = Drop(ItemDrop.STAR, at, at);
            // The first never lands: it does not arc.
            stars[i].notUpdate = i == 0;
        }
        // The lifetimes are cut to 0.1 s after one frame. Within 1.5 s all twenty have expired,
        // but only the 19 that landed count as missed, so DONLOSTSTAR stays 1.
        Host.Step(Scenes.FrameTime);
        foreach (ItemDrop star in stars) {
            star.setTimeLive(0.1f);
        }
        Game.Run(1.5f);
        Assert.Empty(Game.Active("poolItem0"));
        Assert.Equal(1, Mission.getMissionByType(Mission.DONLOSTSTAR).getStatus());

        // The pool hands the first one out again, and this time it lands.
        ItemDrop last = Drop(ItemDrop.STAR, new Vector3(-40, 1, 0), new Vector3(-40, 1, 0));
        // The reused object is the star that never landed; with notUpdate cleared it lands, so its
        // expiry is the twentieth miss and fails the mission.
        Assert.Same(stars[0], last);
        last.notUpdate = false;
        Host.Step(Scenes.FrameTime);
        last.setTimeLive(0.1f);
        Game.Run(1.5f);
        Assert.Equal(0, Mission.getMissionByType(Mission.DONLOSTSTAR).getStatus());
        Assert.Equal(Vector3.one * 2, last.transform.localScale);
    }
}
