/*
 * Tests for the level's four missions: their starting status and names, the static Mission calls
 * that change them, the icons Mission0 to Mission3 and the sounds played. Each test builds a level
 * with chosen mission types through Game.Level, calls Mission's static methods directly, and reads
 * missionStatusArray, getStatus, the icons and Game.Played. Host.Step is used where a change only
 * shows after a frame, such as the ship arriving.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests
{
    /// <summary>
    /// Status reads 1 for a mission currently held and 0 otherwise; keep-missions start at 1 and
    /// goal missions at 0.
    /// </summary>
    static int Status(int type) => Mission.getMissionByType(type).getStatus();

    [Fact]
    public void LevelMissionsFollowTheLevelsEvents()
    {
        Main main = Game.Level(Mission.SHIP_COMING, Mission.KILL_ALL_MONSTER, Mission.DONT_LOSTHP, Mission.DONLOSTSTAR);
        // Names come back in the same order as the four types given to Game.Level.
        Assert.Equal(new[] { 0, 0, 1, 1 }, Mission.missionStatusArray());
        Assert.Equal(new[] { AllText.SONGSOT, AllText.TIEUDIET, AllText.KHONGMATMAU, AllText.KHONGBOSOTSAO }, Mission.missionNameArray());

        // Losing 5 hp fails DONT_LOSTHP, killAllMonster meets KILL_ALL_MONSTER, and setCurrMaxTime
        // brings the ship after one frame; each of clips 70, 73 and 69 plays once.
        Main.p.hitHp(5, Vector3.zero, Quaternion.identity);
        Mission.killAllMonster();
        main.setCurrMaxTime();
        Host.Step(Scenes.FrameTime);

        Assert.Equal(new[] { 1, 1, 0, 1 }, Mission.missionStatusArray());
        Assert.Equal(1, Game.Played(70));
        Assert.Equal(1, Game.Played(73));
        Assert.Equal(1, Game.Played(69));
        // With no KILL_BOSS mission in the level, bossHasDie is true.
        Assert.True(Mission.bossHasDie());
    }

    [Fact]
    public void TwentiethMissedStarFailsKeepStarsForTheLevel()
    {
        Game.Level();
        // Nineteen misses keep the mission; the twentieth fails it, and a later killAllMonster
        // does not set it back.
        for (int i = 0; i < 19; i++) {
            Mission.missGem();
        }
        Assert.Equal(1, Status(Mission.DONLOSTSTAR));
        Mission.missGem();
        Assert.Equal(0, Status(Mission.DONLOSTSTAR));
        Mission.killAllMonster();
        Assert.Equal(0, Status(Mission.DONLOSTSTAR));

        // A new level starts with no star missed.
        Game.Level();
        // Status is forced to 0 so that the 1 can only come from killAllMonster; the misses of the
        // level before no longer block it.
        Mission.getMissionByType(Mission.DONLOSTSTAR).setStatus(0);
        Mission.killAllMonster();
        Assert.Equal(1, Status(Mission.DONLOSTSTAR));
    }

    [Fact]
    public void KillAllMonsterLeavesKeepStarsWhileAStarIsOnTheMap()
    {
        Game.Level();
        Mission.getMissionByType(Mission.DONLOSTSTAR).setStatus(0);
        // Taking a star from the pool makes it active on the map, which keeps killAllMonster from
        // setting the mission; once the star is inactive, the same call sets it to 1.
        GameObject star = Main.pool.getStarPool(ItemDrop.STAR);
        Mission.killAllMonster();
        Assert.Equal(0, Status(Mission.DONLOSTSTAR));
        star.SetActive(false);
        Mission.killAllMonster();
        Assert.Equal(1, Status(Mission.DONLOSTSTAR));
    }

    [Fact]
    public void BossHasDieOnlyWaitsForABossObjective()
    {
        Game.Level();
        Assert.True(Mission.bossHasDie());

        Main main = Game.Level(Mission.KILL_BOSS, Mission.SHIP_COMING, Mission.DONT_LOSTHP, Mission.DONLOSTSTAR);
        Assert.False(Mission.bossHasDie());
        // The monster is marked as a boss and hit for its full maxHp. bossHasDie turns true and
        // the boss hp bar's parent is hidden at once, while SHIP_COMING turns 1 after one frame.
        Enemy boss = Main.enemy.GetChild(0).GetComponent<Enemy>();
        boss.isBoss = true;
        boss.hitHp(boss.maxHp, boss.transform.position, Quaternion.identity);
        Assert.True(Mission.bossHasDie());
        Assert.False(Main.imgBossHp.transform.parent.gameObject.activeSelf);
        Host.Step(Scenes.FrameTime);
        Assert.Equal(1, Status(Mission.SHIP_COMING));
    }

    [Fact]
    public void EachObjectiveStartsByItsKindAndMovesOnItsOwnEvent()
    {
        Game.Level();
        // avoid and events run in parallel: events[j] is the call that fails avoid[j]. DONLOSTSTAR
        // has null because a single missed star does not fail it.
        int[] avoid = { Mission.HP70, Mission.DONTUSEITEM, Mission.DONTUSE_LUUDAN, Mission.DONTUSE_SHIELD, Mission.DONT_USEHP, Mission.DONT_MOVE, Mission.DONLOSTSTAR, Mission.DONT_LOSTHP };
        System.Action[] events = { Mission.hpUnder70, Mission.useItem, Mission.useLuudan, Mission.useShield, Mission.useHp, Mission.move, null, Mission.lostHp };
        // Two rounds of four: each round sets four missions, checks all start at 1, then fires
        // each event and checks its own mission right after.
        for (int i = 0; i < avoid.Length; i += 4) {
            Mission.setAllMisson(avoid[i], avoid[i + 1], avoid[i + 2], avoid[i + 3]);
            Assert.Equal(new[] { 1, 1, 1, 1 }, Mission.missionStatusArray());
            for (int j = i; j < i + 4; j++) {
                events[j]?.Invoke();
                Assert.Equal(events[j] == null ? 1 : 0, Status(avoid[j]));
            }
        }
        // Goal missions all start at 0; getAllStar meets GETALL_STAR at once, and SHIP_COMING
        // turns 1 after one frame.
        Mission.setAllMisson(Mission.SHIP_COMING, Mission.KILL_ALL_MONSTER, Mission.GETALL_STAR, Mission.KILL_BOSS);
        Assert.Equal(new[] { 0, 0, 0, 0 }, Mission.missionStatusArray());
        Mission.getAllStar();
        Assert.Equal(new[] { 0, 0, 1, 0 }, Mission.missionStatusArray());
        Host.Step(Scenes.FrameTime);
        Assert.Equal(1, Status(Mission.SHIP_COMING));
    }

    [Fact]
    public void IconsDimAtZeroAndShowTheFailOrSuccessMarkOnAChange()
    {
        Game.Level(Mission.SHIP_COMING, Mission.DONT_LOSTHP, Mission.HP70, Mission.DONT_MOVE);
        Transform ship = GameObject.Find("Mission0").transform, hp = GameObject.Find("Mission1").transform;
        // Mission0 is the ship goal at status 0, drawn at half alpha; Mission1 is DONT_LOSTHP at
        // 1, drawn opaque with sprite 7 of spriteMission.
        Assert.Equal(0.5f, ship.GetComponent<Image>().color.a);
        Assert.Equal(1, hp.GetComponent<Image>().color.a);
        Assert.Same(LoadResources.spriteMission[7], hp.GetComponent<Image>().sprite);

        // A fail turns on child 0, keeps child 1 off and tints the icon red; a frame later child 0
        // has grown past scale 1.
        Mission.lostHp();
        Assert.True(hp.GetChild(0).gameObject.activeSelf);
        Assert.False(hp.GetChild(1).gameObject.activeSelf);
        Assert.Equal(Color.red.g, hp.GetComponent<Image>().color.g);
        Host.Step(Scenes.FrameTime);
        Assert.True(hp.GetChild(0).localScale.x > 1);

        // A success turns on child 1 instead and sets the icon to full alpha and white.
        Mission.shipComing();
        Assert.True(ship.GetChild(1).gameObject.activeSelf);
        Assert.False(ship.GetChild(0).gameObject.activeSelf);
        Assert.Equal(1, ship.GetComponent<Image>().color.a);
        Assert.Equal(Color.white.g, ship.GetComponent<Image>().color.g);
    }

    [Fact]
    public void TutorialMutesMissionSoundsButNotIcons()
    {
        Game.Level(Mission.SHIP_COMING, Mission.DONT_LOSTHP, Mission.HP70, Mission.DONT_MOVE);
        // isTutorial is set after the level is built. Clips 70 and 69 stay silent, yet Mission3,
        // the DONT_MOVE icon, still shows its fail mark.
        Main.isTutorial = true;
        Mission.move();
        Mission.shipComing();
        Assert.Equal(0, Game.Played(70) + Game.Played(69));
        Assert.True(GameObject.Find("Mission3").transform.GetChild(0).gameObject.activeSelf);
    }
}
