using System;
using UnityEngine;
using UnityEngine.UI;

// The host's part, as a device would run it: the saved language (an optional argument), the menu
// until its overlay has gone, then a level for 20 seconds in which the controls walk the player for
// a moment, printing what the scripts did.
if (args.Length > 0) {
    PlayerPrefs.SetInt("language", int.Parse(args[0]));
}

Scenes.BuildMenu();
Image overlay = GameObject.Find("Fade").GetComponent<Image>();
Image loadBar = GameObject.Find("bar").GetComponent<Image>();
for (int frame = 0; overlay; frame++) {
    Host.Step(Scenes.FrameTime);
    if (frame % 10 == 0) {
        Transform screens = GameObject.Find("Main")?.transform.Find("Scroll/Panel");
        Console.WriteLine($"menu {frame * Scenes.FrameTime:F2}s  load bar {loadBar.fillAmount:F2}  map screens {screens?.childCount ?? 0}  menu on {GameObject.Find("Main")?.GetComponent<MainUI>().enabled ?? false}  overlay alpha {overlay.color.a:F2}");
    }
}
Console.WriteLine("menu built, overlay gone");

Host.Clear();
Scenes.BuildLevel(Mission.SHIP_COMING, Mission.DONT_LOSTHP, Mission.HP70, Mission.DONLOSTSTAR);
Console.WriteLine("missions: " + string.Join(" | ", Mission.missionNameArray()));
Image blood = GameObject.Find("blood").GetComponent<Image>();
NormalWalker walker = Main.target.GetComponent<NormalWalker>();
for (int frame = 1; frame <= 20 / Scenes.FrameTime; frame++) {
    if (frame == 30) {
        // The player's shot at the monster placed four units to its right.
        Bullet shot = Main.pool.getBulletPool(0).GetComponent<Bullet>();
        shot.transform.position = Main.p.transform.position;
        shot.transform.forward = Vector3.right;
        shot.setSpeed(15);
        shot.setEnemySingleHit();
        shot.damage = 10;
        Console.WriteLine("the player shoots at the monster");
    }
    if (frame > 90 && frame <= 210) {
        // The controls walk the player ahead for a second, then back.
        walker.updateMoveToDirection(frame <= 150 ? walker.transform.forward : -walker.transform.forward);
        if (frame % 10 == 0) {
            Console.WriteLine($"walking  player at {walker.transform.position}  its visual at {walker.child.position}");
        }
    }
    Host.Step(Scenes.FrameTime);
    if (frame % 30 == 0) {
        Console.WriteLine($"level {frame * Scenes.FrameTime:F1}s  HP {Main.p.getHp()}/{Main.p.getMaxHp()}  blood alpha {blood.color.a:F2}  money {Main.moneyOnMap}  monsters {Main.enemy.childCount}  mission status {string.Join(" ", Mission.missionStatusArray())}");
    }
}
