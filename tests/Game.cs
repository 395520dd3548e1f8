using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The example's level scene as a fresh start for each test, and the frames.
/// </summary>
static class Game
{
    /// <summary>
    /// A new level with these missions; its rock fall only when asked, so that nothing else hurts
    /// the player.
    /// </summary>
    public static Main Level(int m1 = Mission.SHIP_COMING, int m2 = Mission.KILL_ALL_MONSTER, int m3 = Mission.DONT_LOSTHP, int m4 = Mission.DONLOSTSTAR, bool rocks = false)
    {
        Host.Clear();
        PlayerPrefs.SetInt("language", 0);
        Main.level = 0;
        Main.difficult = 0;
        Main.isTutorial = false;
        LoadResources.isInit = false;
        Main main = Scenes.BuildLevel(m1, m2, m3, m4);
        if (!rocks) {
            Object.Destroy(GameObject.Find("RockFall"));
        }
        return main;
    }

    public static void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += Scenes.FrameTime) {
            Host.Step(Scenes.FrameTime);
        }
    }

    /// <summary>
    /// How often the level's sound player played clip n.
    /// </summary>
    public static int Played(int n) => Main.sound.GetComponent<AudioSource>().played.Count(c => c.name == "Sound/" + n);

    /// <summary>
    /// The active children of a pool parent.
    /// </summary>
    public static GameObject[] Active(string pool)
    {
        Transform parent = GameObject.Find(pool).transform;
        return Enumerable.Range(0, parent.childCount).Select(parent.GetChild).Where(t => t.gameObject.activeSelf).Select(t => t.gameObject).ToArray();
    }

    /// <summary>
    /// A pooled bullet at from, heading along dir, with the given speed and damage.
    /// </summary>
    public static Bullet Shot(Vector3 from, Vector3 dir, float speed, int damage, int type = 0)
    {
        Bullet b = Main.pool.getBulletPool(type).GetComponent<Bullet>();
        b.transform.position = from;
        b.transform.forward = dir;
        b.setSpeed(speed);
        b.damage = damage;
        b.setType(type);
        b.setPool(true);
        return b;
    }
}
