using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The level's pools. Each enemy type has a parent "poolEnemy" + type holding a fixed number of
/// monsters made inactive at level start; effects, bullets and dropped items each have a parent
/// per kind whose inactive children are reused.
/// </summary>
public class Pool
{
		private const int ENEMY_COUNT = 10;
		public List<GameObject> vEnemyPooling = new List<GameObject> ();
		/// <summary>
		/// By RandomCreate's constants: CIRCLE and PORTAL are appear effects, THUNDER_RANDOM is the
		/// lightning strike.
		/// </summary>
		private GameObject[] effects = { LoadResources.appears [0], LoadResources.appears [1], LoadResources.LightningStrike };
		/// <summary>
		/// LoadResources' bullets in their declared order, one per explosion type.
		/// </summary>
		private GameObject[] bullets = { LoadResources.bullet, LoadResources.bulletFire, LoadResources.bulletTree, LoadResources.bulletShotgun,
				LoadResources.bulletPlasma, LoadResources.bulletStone, LoadResources.lazer, LoadResources.bomb, LoadResources.acidBall,
				LoadResources.missle, LoadResources.missileMe, LoadResources.fireBall, LoadResources.bulletCactus };
		/// <summary>
		/// By ItemDrop's types: STAR, BOMB, HEAL, SHIELD and ENERGY.
		/// </summary>
		private GameObject[] items = { LoadResources.star, LoadResources.itemBomb, LoadResources.itemHealth, LoadResources.itemShield, LoadResources.itemEnergy };
		private GameObject[] effectParent, bulletParent, itemParent;

		public Pool ()
		{
				for (int type = 0; type < LoadResources.enemy.Length; type++) {
						GameObject parent = new GameObject ("poolEnemy" + type);
						for (int i = 0; i < ENEMY_COUNT; i++) {
								GameObject monster = Lib.loadGameObj (LoadResources.enemy [type]);
								monster.transform.SetParent (parent.transform);
								monster.SetActive (false);
						}
						vEnemyPooling.Add (parent);
				}
				effectParent = makeParents ("poolEffect", effects.Length);
				bulletParent = makeParents ("poolBullet", bullets.Length);
				itemParent = makeParents ("poolItem", items.Length);
		}

		private static GameObject[] makeParents (string name, int n)
		{
				GameObject[] parents = new GameObject[n];
				for (int i = 0; i < n; i++) {
						parents [i] = new GameObject (name + i);
				}
				return parents;
		}

		/// <summary>
		/// A monster of that type, active; removing it deactivates it for the next spawn.
		/// </summary>
		public GameObject getEnemyPool (int type)
		{
				GameObject monster = Lib.getPoolObj (vEnemyPooling [type], LoadResources.enemy [type]);
				monster.GetComponentInChildren<Enemy> ().setPool (true);
				return monster;
		}

		public GameObject getEffectPool (int i)
		{
				return Lib.getPoolObj (effectParent [i], effects [i]);
		}

		public GameObject getBulletPool (int type)
		{
				return Lib.getPoolObj (bulletParent [type], bullets [type]);
		}

		/// <summary>
		/// A dropped item of ItemDrop's type; the dropper sets it up with setType, setTo, setMoney
		/// and initStar.
		/// </summary>
		public GameObject getStarPool (int type)
		{
				return Lib.getPoolObj (itemParent [type], items [type]);
		}

		/// <summary>
		/// True while a dropped star is still on the map.
		/// </summary>
		public bool haveStarOnMap ()
		{
				Transform stars = itemParent [ItemDrop.STAR].transform;
				for (int i = 0; i < stars.childCount; i++) {
						if (stars.GetChild (i).gameObject.activeSelf) {
								return true;
						}
				}
				return false;
		}
}
