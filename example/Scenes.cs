using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What Unity would load from the scene and prefab files, built in code: the prefabs that carry
/// scripts at their Resources paths, and the menu and level scenes. Art stays blank.
/// </summary>
public static class Scenes
{
    public const float FrameTime = 1 / 60f;

    /// <summary>
    /// The bullets' Resources paths, in the pool's order of bullet types.
    /// </summary>
    static readonly string[] bulletPaths = { "bullet", "bulletFire", "bulletTree", "bulletShotgun", "bulletPlasma", "bulletRock", "laser", "bomb", "acidBall", "bulletMissle", "bulletMissleMe", "Missile", "bulletCactus" };

    /// <summary>
    /// A new object under parent (a scene root when null), so that the scripts added to it wake in
    /// place.
    /// </summary>
    public static GameObject Make(string name, Transform parent)
    {
        var obj = new GameObject(name);
        obj.transform.SetParent(parent);
        return obj;
    }

    public static T Add<T>(string name, Transform parent) where T : Component, new() => Make(name, parent).AddComponent<T>();

    /// <summary>
    /// The menu: its UI camera, the rate box, the fade overlay with its load bar, and a hint arrow.
    /// </summary>
    public static void BuildMenu()
    {
        GameObject menu = Host.Prefab("prefabs/Main");
        menu.AddComponent<MainUI>();
        menu.AddComponent<Canvas>();
        Add<GridLayoutGroup>("Panel", Add<ScrollSnapRect>("Scroll", menu.transform).transform);
        Host.Prefab("prefabs/Sound").AddComponent<Sound>();

        Add<Camera>("CameraUI", null);
        Make("RateBoxPrefab", null);
        GameObject fade = Add<Image>("Fade", null).gameObject;
        Add<Image>("bar", Make("load", fade.transform).transform).fillAmount = 0;
        fade.AddComponent<FadeMain>();
        new GameObject("ArrowHint", typeof(RectTransform), typeof(ArrowHint));
    }

    /// <summary>
    /// The level: camera, a flat planet with a portal point, sound, the HUD, the placed monsters'
    /// parent with one monster, an effect that hides itself, Main with its four missions and a
    /// rock fall aimed near the player, who starts at the origin.
    /// </summary>
    public static Main BuildLevel(int mission1, int mission2, int mission3, int mission4)
    {
        BuildPrefabs();
        GameObject camera = Add<Camera>("Main Camera", null).gameObject;
        camera.transform.position = new Vector3(0, 30, -30);
        camera.transform.rotation = Quaternion.Euler(45, 0, 0);
        GameObject planet = Make("Planet", null);
        planet.layer = LayerMask.NameToLayer("Planet");
        planet.AddComponent<BoxCollider>().size = new Vector3(200, 2, 200);
        Make("0", Make("Portal", planet.transform).transform).transform.position = new Vector3(10, 1, 0);
        Add<Sound>("Sound", null);

        GameObject hud = Make("HUD", null);
        GameObject blood = Make("BloodFlash", hud.transform);
        Add<Image>("blood", blood.transform).color = Color.red;
        blood.AddComponent<BloodFlash>();
        Make("Money", hud.transform).transform.position = new Vector3(100, 680, 0);
        Add<Image>("BossHp", Make("BossBar", hud.transform).transform);
        for (int i = 0; i < 4; i++) {
            Transform icon = Add<Image>("Mission" + i, hud.transform).transform;
            Add<FocusEff>("fail", icon).gameObject.SetActive(false);
            Add<FocusEff>("success", icon).gameObject.SetActive(false);
        }

        GameObject monster = Object.Instantiate(Resources.Load("prefabs/Monster/0") as GameObject);
        monster.transform.SetParent(Make("Enemy", null).transform);
        monster.transform.position = new Vector3(4, 1.1f, 0);
        Add<MeshRenderer>("Effect", null).gameObject.AddComponent<HideEffect>();

        GameObject main = Make("Main", null);
        main.SetActive(false);
        Main level = main.AddComponent<Main>();
        level.mission1 = mission1;
        level.mission2 = mission2;
        level.mission3 = mission3;
        level.mission4 = mission4;
        level.maxTime = 15;
        main.SetActive(true);

        RockFall rocks = Add<RockFall>("RockFall", null);
        rocks.transform.position = new Vector3(0.5f, 40.25f, 0.5f);
        rocks.transform.rotation = Quaternion.Euler(90, 0, 0);
        rocks.damage = 10;
        return level;
    }

    /// <summary>
    /// The prefabs that carry the level's scripts: the player with its walker, a monster of each
    /// type, the star and the items, and the bullets; and the avatar's visual. Each has its visual
    /// as child 0.
    /// </summary>
    static void BuildPrefabs()
    {
        GameObject player = Walker("prefabs/playerMain", "Player", 2);
        player.AddComponent<Player>();
        player.AddComponent<NormalWalker>().isMe = true;
        for (int i = 0; i < LoadResources.enemy.Length; i++) {
            Walker("prefabs/Monster/" + i, "Enemy", 2).AddComponent<Enemy>();
        }
        Walker("prefabs/star", "Default", 0).AddComponent<ItemDrop>();
        for (int i = 0; i < 4; i++) {
            Walker("prefabs/item/" + i, "Default", 0).AddComponent<ItemDrop>();
        }
        foreach (string path in bulletPaths) {
            Walker("prefabs/" + path, "Bullet", 0).AddComponent<Bullet>();
        }
        Walker("prefabs/child", "Default", 0);
    }

    /// <summary>
    /// A prefab on that layer with a blank visual as child 0, and a box of that height standing on
    /// its origin when height is not 0.
    /// </summary>
    static GameObject Walker(string path, string layer, float height)
    {
        GameObject prefab = Host.Prefab(path);
        prefab.layer = LayerMask.NameToLayer(layer);
        Make("body", prefab.transform);
        if (height > 0) {
            BoxCollider box = prefab.AddComponent<BoxCollider>();
            box.center = new Vector3(0, height / 2, 0);
            box.size = new Vector3(1, height, 1);
        }
        return prefab;
    }
}
