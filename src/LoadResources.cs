/*
 * Loads prefabs, sprites and textures from Resources paths into static fields and arrays so other
 * code can share them. init sets AllText.language and builds empty parent GameObjects on every
 * call. The rest of the loading, including AllText.init, runs only on the first call that reaches
 * the end, because isInit is set to true as the last step. The array lengths decide how many
 * numbered prefabs each folder loop loads.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class LoadResources {
	public static GameObject mainPlayer;
	public static GameObject bullet, child, bulletFire, bulletTree, bulletShotgun, bulletPlasma, bulletStone;
	public static GameObject frame, lazer, bomb, acidBall, missle, missileMe, fireBall, player, ship, banhxac;
	public static GameObject LightningStrike, LightningBeams, BloodPuddle, pauseUI, endUI, star, glow, EntangleEffect, Root, EarthSpikes, crack,crack2, rock,
	rockDrill, rockFall, rockDrill2, machineGun, spiderAttackEff, web, cactusDrill, bulletCactus, tornado, dustBoss, darkSmoke, plasmaMe, plasmaFlare, ShatteredGround, skip, diaglog, plasmaEff, seekerFlare, EnergyExplosion, plasmaCharge;
	/// <summary>
	/// Thirteen slots, filled from prefabs/Monster/0 through prefabs/Monster/12.
	/// </summary>
	public static GameObject[] enemy = new GameObject[13];

	/// <summary>
	/// These counts size both the prefab arrays and their parent arrays. Changing one changes which
	/// numbered paths are loaded, for example explode/0 to explode/12 for 13.
	/// </summary>
	public static int nExplode = 13;
	public static int nDeadExplode = 14;
	public static GameObject[] explode = new GameObject[nExplode];
	public static GameObject[] explodeParent = new GameObject[nExplode];
	public static GameObject[] deadExplode = new GameObject[nDeadExplode];
	public static GameObject[] deadExplodeParent = new GameObject[nDeadExplode];
	public static GameObject[] blood = new GameObject[2];
	public static GameObject[] appears = new GameObject[5];

	public static GameObject itemBomb, itemHealth, itemShield, itemEnergy;
	public static Sprite[] spriteMission = new Sprite[11];
	public static Texture[] spriteGun = new Texture[5];
    public static GameObject missionComplete;

	public static void init () {
		// This uses the same mapping as AllText.init: a stored -1 gives 1 and anything else gives
		// 0. It runs before the isInit guard, so the language is refreshed on every call.
		AllText.language = Rms.loadRMSInt("language") == -1 ? 1 : 0;
		// These loops run before the guard. Each call creates 14 plus 13 new empty GameObjects and
		// replaces the references held from earlier calls.
		for (var i = 0; i < deadExplodeParent.Length; i++) {
			deadExplodeParent[i] = new GameObject();
			deadExplodeParent[i].name = "deadExplode" + i;
		}
		// The bound is explode.Length, which equals explodeParent.Length because both arrays are
		// sized by nExplode.
		for (var i = 0; i < explode.Length; i++) {
			explodeParent[i] = new GameObject();
			explodeParent[i].name = "explodeParent" + i;
		}
		// Everything below runs only while isInit is false.
		if(isInit) {
			return;
		}
		// This repeats the language choice and fills the text through the chosen language class.
		AllText.init();
        missionComplete = Lib.loadResource("prefabs/MissionComplete");
        for (var i = 0; i < spriteMission.Length; i++) {
            // The index is offset by one, so i = 0 loads Mission1 and i = 10 loads Mission11. The
            // "as" cast leaves a null slot if the loaded asset is not a Sprite.
            spriteMission[i] = Resources.Load("UI/Game/Mission" + (i + 1), typeof(Sprite)) as Sprite;
        }
        for (var i = 0; i < spriteGun.Length; i++) {
            // The index is offset by two, so i = 0 loads gun2 and i = 4 loads gun6.
            spriteGun[i] = Resources.Load("UI/Char menu/gun" + (i + 2), typeof(Texture)) as Texture;
        }
        // The four item prefabs are numbered 0 to 3 under prefabs/item.
        itemBomb = Lib.loadResource("prefabs/item/0");
        itemHealth = Lib.loadResource("prefabs/item/1");
        itemShield = Lib.loadResource("prefabs/item/2");
        itemEnergy = Lib.loadResource("prefabs/item/3");
        plasmaCharge = Lib.loadResource("prefabs/gong");
		EnergyExplosion = Lib.loadResource("prefabs/EnergyExplosion");
        seekerFlare = Lib.loadResource("prefabs/Effect/seekerFlare");
        plasmaEff = Lib.loadResource("prefabs/plasmaEff");
        diaglog = Lib.loadResource("prefabs/Dialog");
        skip = Lib.loadResource("prefabs/Skip");
        ShatteredGround = Lib.loadResource("prefabs/ShatteredGround");
		plasmaFlare= Lib.loadResource("prefabs/plasmaFlare");
		plasmaMe = Lib.loadResource("prefabs/bulletPlasmaMe");
        darkSmoke = Lib.loadResource("prefabs/darkSmoke");
		dustBoss = Lib.loadResource("prefabs/dustBoss");
        tornado = Lib.loadResource("prefabs/tornado");
        cactusDrill = Lib.loadResource("prefabs/Effect/cactus");
        web = Lib.loadResource("prefabs/Effect/Web");
        spiderAttackEff = Lib.loadResource("prefabs/Effect/spiderAttackEff");
        acidBall = Lib.loadResource("prefabs/acidBall");
        machineGun = Lib.loadResource("prefabs/MachineGun");
        rockFall = Lib.loadResource("prefabs/Effect/rockFall");
        rock = Lib.loadResource("prefabs/Effect/rock");
        rockDrill = Lib.loadResource("prefabs/Effect/rockDrill");
        rockDrill2 = Lib.loadResource("prefabs/Effect/rockDrill2");
        crack = Lib.loadResource("prefabs/Effect/crack");
        crack2 = Lib.loadResource("prefabs/Effect/crack2");
        bomb = Lib.loadResource("prefabs/bomb");
        EarthSpikes = Lib.loadResource("prefabs/Effect/EarthSpikes_anim");
        EntangleEffect = Lib.loadResource("prefabs/Effect/EntangleEffect");
        Root = Lib.loadResource("prefabs/Effect/Roots");
        glow = Lib.loadResource("prefabs/Effect/glow");
        star = Lib.loadResource("prefabs/star");
        pauseUI = Lib.loadResource("prefabs/Pause");
        endUI = Lib.loadResource("prefabs/EndGame");
        LightningStrike = Lib.loadResource("prefabs/Effect/LightningStrike");
        LightningBeams = Lib.loadResource("prefabs/Effect/LightningBeams");
        BloodPuddle = Lib.loadResource("prefabs/Effect/BloodPuddle");
		// Loads prefabs/blood/0 and prefabs/blood/1.
		for (var i = 0; i < blood.Length; i++) {
            blood[i] = Lib.loadResource("prefabs/blood/" + i);
		}
		banhxac = Lib.loadResource("prefabs/explodeBlack");
		for (var i = 0; i < enemy.Length; i++) {
			enemy[i] = Lib.loadResource("prefabs/Monster/" + i);
		}
		mainPlayer =  Lib.loadResource("prefabs/playerMain");
        bullet = Lib.loadResource("prefabs/bullet");
        bulletCactus = Lib.loadResource("prefabs/bulletCactus");
        bulletShotgun = Lib.loadResource("prefabs/bulletShotgun");
        bulletPlasma = Lib.loadResource("prefabs/bulletPlasma");
        bulletStone = Lib.loadResource("prefabs/bulletRock");
        child = Lib.loadResource("prefabs/child");
        bulletFire = Lib.loadResource("prefabs/bulletFire");
        bulletTree = Lib.loadResource("prefabs/bulletTree");
		for (var i = 0; i < explode.Length; i++) {
            explode[i] = Lib.loadResource("prefabs/explode/" + i);
		}
		for (var i = 0; i < deadExplode.Length; i++) {
            deadExplode[i] = Lib.loadResource("prefabs/deadExplode/" + i);
		}
		// Loads prefabs/Appear/0 through prefabs/Appear/4.
		for (var i = 0; i < appears.Length; i++) {
            appears[i] = Lib.loadResource("prefabs/Appear/" + i);
		}
        frame = Lib.loadResource("prefabs/frame");
        lazer = Lib.loadResource("prefabs/laser");
        missle = Lib.loadResource("prefabs/bulletMissle");
        missileMe = Lib.loadResource("prefabs/bulletMissleMe");
        fireBall = Lib.loadResource("prefabs/Missile");
        player = Lib.loadResource("prefabs/bone");
        ship = Lib.loadResource("prefabs/ship");
		// This is set only after every load above has run. If a load throws an exception first,
		// isInit stays false and the next call tries the whole load again.
		isInit = true;
	}

	public static bool isInit = false;
}
