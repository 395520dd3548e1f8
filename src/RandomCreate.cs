/*
 * Spawns enemies, enemy projectiles and effects from the pools on Main.pool, laying them out
 * around a centre on the planet surface. Ring spawners make a temporary GameObject at the centre,
 * turn it about its up axis between spawns to get evenly spaced points, raycast down from just
 * above each point to find the ground, orient each object along the ring radius and onto the hit
 * normal, then destroy the helper. Monsters come from createMonster coroutines run on Main's
 * instance, each of which first asks cantCreateMore whether the enemy pool still has an inactive
 * object.
 */
using UnityEngine;
using System.Collections;

public class RandomCreate
{
		/// <summary>
		/// Codes for createRandom's switch and for getEffectPool; CIRCLE, PORTAL and THUNDER_RANDOM
		/// are used both ways in this class.
		/// </summary>
		public const int CIRCLE = 0;
		public const int PORTAL = 1;
		public const int THUNDER_RANDOM = 2;
		public const int SURROUND = 3;
		public const int STAR = 4;
		public const int CRACK = 5;
		public const int CRACK2 = 6;
		public const int CACTUS_DRILL = 7;
		public const int BOTL = 8;
		public const int DUST_BOSS = 9;
		public const int PLASMA_LIGHT = 10;
		public const int ROCK_DRILL = 11;
		public const int SHATTEREDGROUND = 12;
		public const int PLASMA_EFF = 13;
		public const int PLASMA_CHARGE = 14;
		public const int ITEM_BOMB = 15;
		public const int ITEM_HEATH = 16;
		public const int ITEM_SHIELD = 17;
		public const int ITEM_ENERGY = 18;
		//normal monster portal
		public static void createMonterPortal (Transform tr, int typePortal, int typeMonster, float time, int num, bool isShoot)
		{
				// Takes a pooled PORTAL effect, places it at tr, plays the portal sound only when
				// the player is in range, and starts a coroutine that spawns num monsters of
				// typeMonster, one every time seconds, at scale 1.
				GameObject portal = Main.pool.getEffectPool(PORTAL);
				portal.transform.position = tr.position;
				portal.transform.rotation = tr.rotation;
				if (Main.inPlayerRange(portal)) {
						Main.sound.PlaySound(5);
				}
				Main.getInstance().StartCoroutine(createMonster(typeMonster, portal, time, num, isShoot, 1));
		}

		/// <summary>
		/// Same as the overload above except that the monster scale comes from the caller.
		/// </summary>
		public static void createMonterPortal (Transform tr, int typePortal, int typeMonster, float time, int num, bool isShoot, float scale)
		{
				GameObject portal = Main.pool.getEffectPool(PORTAL);
				portal.transform.position = tr.position;
				portal.transform.rotation = tr.rotation;
				if (Main.inPlayerRange(portal)) {
						Main.sound.PlaySound(5);
				}
				Main.getInstance().StartCoroutine(createMonster(typeMonster, portal, time, num, isShoot, scale));
		}
		//normal monster portal
		public static void createMonterPortalScale (Transform tr, int typePortal, int typeMonster, float time, int num, bool isShoot, float scale)
		{
				// Identical in behaviour to the scaled overload of createMonterPortal.
				GameObject portal = Main.pool.getEffectPool(PORTAL);
				portal.transform.position = tr.position;
				portal.transform.rotation = tr.rotation;
				if (Main.inPlayerRange(portal)) {
						Main.sound.PlaySound(5);
				}
				Main.getInstance().StartCoroutine(createMonster(typeMonster, portal, time, num, isShoot, scale));
		}
		//Skill bullet
		public static void createSurround (Transform p, int speed, float delay, int num, int radius, bool wayIn, float timeLive)
		{
				// Helper transform used only for the ring geometry; it is destroyed at the end of
				// the method.
				Transform spawner = new GameObject().transform;
				spawner.up = p.up;
				spawner.position = p.position;
				spawner.rotation = p.rotation;
				for (int i = 0; i <num; i++) {
						if (i > 0) {
								// Each turn adds 360/num degrees, so num = 4 puts beams at 0, 90,
								// 180 and 270 degrees around p's up axis; the first point uses p's
								// own forward.
								spawner.RotateAround(spawner.position, spawner.up, 360f / num);
						}
						// The point is radius units out along the current heading and 1 unit up,
						// so the 10-unit downward ray starts above the ground; points where the
						// ray misses are skipped, giving fewer than num beams.
						Vector3 pos = spawner.position + spawner.forward * radius + spawner.up * 1;
						Ray ray = new Ray(pos, -spawner.up);
						RaycastHit hit;
						if (Physics.Raycast(ray, out hit, 10f, NormalWalker.getNearLayerTwo(pos))) {
								GameObject Lusadannuc = Main.pool.getEnemyPool(3);
								Lusadannuc.name = "LightningBeams";
								Lusadannuc.transform.position = hit.point;
								// With wayIn the beam faces the centre, otherwise it faces
								// straight outward.
								Vector3 rotation = wayIn ? spawner.position - Lusadannuc.transform.position : -(spawner.position - Lusadannuc.transform.position);
								// Get the enemies forward vector and rotate it towards the target
								Lusadannuc.transform.rotation = Quaternion.FromToRotation(Lusadannuc.transform.forward, rotation) * Lusadannuc.transform.rotation;
								// Rotate the enemy towards the surface of the planet
								Lusadannuc.transform.rotation = Quaternion.FromToRotation(Lusadannuc.transform.up, hit.normal) * Lusadannuc.transform.rotation;
								// Get the enemies forward vector and rotate it towards the target
								Lusadannuc.transform.rotation = Quaternion.FromToRotation(Lusadannuc.transform.forward, rotation) * Lusadannuc.transform.rotation;
								// The pooled type-3 enemy takes the caller's lifetime, speed and
								// start delay.
								Lusadannuc.GetComponent<Enemy> ().setTimeLive (timeLive);
								Lusadannuc.GetComponent<Enemy> ().setPlayerHit ();
								Lusadannuc.GetComponent<Enemy> ().setSpeed (speed);
								Lusadannuc.GetComponent<Enemy> ().setPool (true);
								Lusadannuc.GetComponent<Enemy> ().setType (3);
								Lusadannuc.GetComponent<Enemy> ().setTimeDelay (delay);

						}
				}
				// Runs after the loop even when num is 0 or no ray hit, so the helper does not
				// stay in the scene.
				Object.Destroy (spawner.gameObject);
		}
		//Skill bullet
		public static void createSurroundBullet (int type, Transform p, int speed, int num, int radius, bool wayIn, float timeLive)
		{
				Transform spawner = new GameObject().transform;
				spawner.up = p.up;
				spawner.position = p.position;
				spawner.rotation = p.rotation;
				for (int i = 0; i <num; i++) {
						if (i > 0) {
								spawner.RotateAround(spawner.position, spawner.up, 360f / num);
						}
						// Unlike createSurround there is no raycast: bullets sit at the ring point
						// 1 unit along the spawner's up, and their up axis is matched to the
						// spawner's up rather than a surface normal.
						Vector3 pos = spawner.position + spawner.forward * radius + spawner.up * 1;
						GameObject dan = Main.pool.getBulletPool(type);
						dan.transform.position = pos;
						Vector3 rotation = wayIn ? spawner.position - dan.transform.position : -(spawner.position - dan.transform.position);
						// Get the enemies forward vector and rotate it towards the target
						dan.transform.rotation = Quaternion.FromToRotation(dan.transform.forward, rotation) * dan.transform.rotation;
						// Rotate the enemy towards the surface of the planet
						dan.transform.rotation = Quaternion.FromToRotation(dan.transform.up, spawner.up) * dan.transform.rotation;
						// Get the enemies forward vector and rotate it towards the target
						dan.transform.rotation = Quaternion.FromToRotation(dan.transform.forward, rotation) * dan.transform.rotation;
						dan.GetComponent<Bullet> ().setLife (timeLive);
						dan.GetComponent<Bullet> ().setPlayerHit ();
						dan.GetComponent<Bullet> ().setSpeed (speed);
						dan.GetComponent<Bullet> ().setPool (true);
						dan.GetComponent<Bullet> ().setType (type);
						dan.GetComponent<Bullet> ().setChild ();
				}
				Object.Destroy (spawner.gameObject);
		}
		//create monster circle effect (example :incarnus)
		public static void createCircleMonster (int type, int num)
		{
				// Same ring layout with a fixed radius of 12 around the player; each hit gets a
				// CIRCLE effect and one monster queued there after 2 seconds.
				Transform spawner = new GameObject().transform;
				spawner.up = Main.p.getTransform().up;
				spawner.position = Main.p.getTransform().position;
				for (int i = 0; i <num; i++) {
						if (i > 0) {
								spawner.RotateAround(spawner.position, spawner.up, 360f / num);
						} else {
								// A zero-degree turn leaves the first point on the player's
								// forward direction.
								spawner.RotateAround(spawner.position, spawner.up, 0);
						}
						Vector3 pos = spawner.position + spawner.forward * 12 + spawner.up * 1;
						Ray ray = new Ray(pos, -spawner.up);
						RaycastHit hit;
						if (Physics.Raycast(ray, out hit, 10f, NormalWalker.getNearLayerTwo(pos))) {
								GameObject portal = Main.pool.getEffectPool(CIRCLE);
								portal.transform.position = hit.point;
								// Get the enemies forward vector and rotate it towards the target
								portal.transform.rotation = Quaternion.FromToRotation(portal.transform.forward, spawner.position - portal.transform.position) * portal.transform.rotation;
								// Rotate the enemy towards the surface of the planet
								portal.transform.rotation = Quaternion.FromToRotation(portal.transform.up, hit.normal) * portal.transform.rotation;
								// Get the enemies forward vector and rotate it towards the target
								portal.transform.rotation = Quaternion.FromToRotation(portal.transform.forward, spawner.position - portal.transform.position) * portal.transform.rotation;
								portal.name = "name "+i;
								Main.getInstance().StartCoroutine(createMonster(type, 2f, portal.transform.position, portal.transform.rotation));
						}
				}
				// The sound plays once for the whole ring, even if no ray hit.
				Main.sound.PlaySound(5);
				Object.Destroy(spawner.gameObject);
		}
		//random creater
		public static void createRandom (int type, int typeMonster)
		{
				// spawner and hit are declared in the CIRCLE section but are in scope for the
				// whole switch block, which is why later cases assign them without declaring them.
				switch (type) {
				case CIRCLE:
						Transform spawner = new GameObject().transform;
						spawner.up = Main.p.getTransform().up;
						spawner.position = Main.p.getTransform().position;
						RaycastHit hit;
						// This ring has 10 portals 36 degrees apart.
						for (int i = 0; i <10; i++) {
								if (i > 0) {
										spawner.RotateAround(spawner.position, spawner.up, 360 / 10);
								} else {
										spawner.RotateAround(spawner.position, spawner.up, 0);
								}
								Vector3 pos = spawner.position + spawner.forward * 12 + spawner.up * 1;
								Ray ray = new Ray(pos, -spawner.up);
								if (Physics.Raycast(ray, out hit, 10f, NormalWalker.getNearLayerTwo(pos))) {
										GameObject portal = Main.pool.getEffectPool(CIRCLE);
										portal.transform.position = hit.point;
										// Get the enemies forward vector and rotate it towards the target
										portal.transform.rotation = Quaternion.FromToRotation(portal.transform.forward, spawner.position - portal.transform.position) * portal.transform.rotation;
										// Rotate the enemy towards the surface of the planet
										portal.transform.rotation = Quaternion.FromToRotation(portal.transform.up, hit.normal) * portal.transform.rotation;
										// Get the enemies forward vector and rotate it towards the target
										portal.transform.rotation = Quaternion.FromToRotation(portal.transform.forward, spawner.position - portal.transform.position) * portal.transform.rotation;
										portal.name = "name "+i;
										Main.getInstance().StartCoroutine(createMonster(typeMonster, 2f, portal.transform.position, portal.transform.rotation));
								}
						}
						Main.sound.PlaySound(5);
						Object.Destroy(spawner.gameObject);
						break;
				case PORTAL:
						// Every active child of the planet's Portal transform gets a pooled PORTAL
						// effect that spawns 5 monsters of type 0, 2 seconds apart, not shooting,
						// at scale 1; inactive children are skipped.
						Transform port = Main.planet.Find("Portal");
						for (int i = 0; i <port.childCount; i++) {
								if (port.GetChild (i).gameObject.activeSelf) {
										GameObject model = Main.pool.getEffectPool(PORTAL);
										model.transform.localEulerAngles = Vector3.zero;
										model.transform.position = port.GetChild (i).position;
										model.transform.rotation = port.GetChild (i).rotation;
										Lib.reActiveParticle (model);
										Main.getInstance().StartCoroutine(createMonster(0, model, 2f, 5, false, 1f));
										//sound
										if (Main.inPlayerRange(model)) {
												Main.sound.PlaySound(5);
										}
								}
						}
						break;
				case THUNDER_RANDOM:
						spawner = new GameObject().transform;
						spawner.up = Main.p.getTransform().up;
						spawner.position = Main.p.getTransform().position;
						//bat sam set
						spawner.RotateAround(spawner.position, spawner.up, UnityEngine.Random.Range(0, 360));
						// Three strike points lie on one line through the player, 5 units behind,
						// at, and 5 units ahead along the random heading.
						Vector3[] poss = {-spawner.forward * 5, Vector3.zero, spawner.forward * 5};
						for (int i = 0; i <poss.Length; i++) {
								Vector3 pos = spawner.position + poss [i];
								Ray ray = new Ray(pos, -spawner.up);
								// These rays start at the player's own position with no upward
								// offset and reach only 5 units down.
								if (Physics.Raycast(ray, out hit, 5f, NormalWalker.getNearLayerTwo(pos))) {
										// Index i staggers the strikes at 0, 0.25 and 0.5 seconds
										// before createThunder scales the delay by difficulty.
										Main.getInstance().StartCoroutine(createThunder(hit.point, hit.normal, 0.25f * i));
								}
						}
						Main.sound.PlaySound(8);
						Object.Destroy (spawner.gameObject);
						break;
				case SURROUND:
						spawner = new GameObject().transform;
						spawner.up = Main.p.getTransform().up;
						spawner.position = Main.p.getTransform().position;
						// Five beams 72 degrees apart, 10 units from the player, each turned to
						// face the player's position and stand on the hit normal.
						for (int i = 0; i <5; i++) {
								if (i > 0) {
										spawner.RotateAround(spawner.position, spawner.up, 72);
								}
								Vector3 pos = spawner.position + spawner.forward * 10 + spawner.up * 1;
								Ray ray = new Ray(pos, -spawner.up);
								if (Physics.Raycast(ray, out hit, 10f, NormalWalker.getNearLayerTwo(pos))) {
										GameObject Lusadannuc = Main.pool.getEnemyPool(3);
										Lusadannuc.name = "LightningBeams";
										Lusadannuc.transform.position = hit.point;
										Vector3 rotation = hit.normal;
										// Get the enemies forward vector and rotate it towards the target
										Lusadannuc.transform.rotation = Quaternion.FromToRotation(Lusadannuc.transform.forward, spawner.position - Lusadannuc.transform.position) * Lusadannuc.transform.rotation;
										// Rotate the enemy towards the surface of the planet
										Lusadannuc.transform.rotation = Quaternion.FromToRotation(Lusadannuc.transform.up, rotation) * Lusadannuc.transform.rotation;
										// Get the enemies forward vector and rotate it towards the target
										Lusadannuc.transform.rotation = Quaternion.FromToRotation(Lusadannuc.transform.forward, spawner.position - Lusadannuc.transform.position) * Lusadannuc.transform.rotation;
										// Rotate the enemy towards the surface of the planet
										Lusadannuc.transform.rotation = Quaternion.FromToRotation(Lusadannuc.transform.up, rotation) * Lusadannuc.transform.rotation;
										// Unlike createSurround these beams get a fixed speed of 5
										// plus setWallHit and setExplodeHit(true), and no lifetime
										// or start delay is set here.
										Lusadannuc.GetComponent<Enemy> ().setPlayerHit ();
										Lusadannuc.GetComponent<Enemy> ().setSpeed (5);
										Lusadannuc.GetComponent<Enemy> ().setWallHit ();
										Lusadannuc.GetComponent<Enemy> ().setExplodeHit (true);
										Lusadannuc.GetComponent<Enemy> ().setPool (true);
										Lusadannuc.GetComponent<Enemy> ().setType (3);
								}
						}
						Object.Destroy (spawner.gameObject);
						break;
				}
		}

		/// <summary>
		/// True when no monster may spawn: the pool has no inactive object left. A type with no
		/// pool returns true.
		/// </summary>
		private static bool cantCreateMore (int type)
		{
				Transform monsteres = null;
				for (int i = 0; i <Main.pool.vEnemyPooling.Count; i++) {
						GameObject pool = Main.pool.vEnemyPooling [i];
						// Pools are matched by name, so type 3 looks for a pool called poolEnemy3.
						if (pool.name.Equals("poolEnemy" + type)) {
								monsteres = pool.transform;
								break;
						}
				}
				// Stays true if no pool matched or every child in it is active.
				bool cant = true;
				if (monsteres != null) {
						for (int i = 0; i <monsteres.childCount; i++) {
								if (!monsteres.GetChild(i).gameObject.activeSelf) {
										cant = false;
										break;
								}
						}
				}
		
				return cant;
		}

		/// <summary>
		/// Keeps the portal effect looping while it spawns. The wait comes before each spawn, so
		/// with timeCreate 2 and numCreate 5 monsters appear at 2, 4, 6, 8 and 10 seconds; a turn
		/// skipped because the pool is full still counts toward numCreate.
		/// </summary>
		public static IEnumerator createMonster (int typeMonster, GameObject portal, float timeCreate, int numCreate, bool isShoot, float scale)
		{
				Lib.setLoop(portal, true);
				int i=0;
				while(i < numCreate)
				{
						yield return new WaitForSeconds(timeCreate);
						if (!cantCreateMore(typeMonster)) {
								GameObject monster = Main.pool.getEnemyPool(typeMonster);
								// The monster takes the portal's name, position and rotation.
								monster.name = portal.name;
								monster.transform.position = portal.transform.position;
								monster.transform.rotation = portal.transform.rotation;
								monster.GetComponentInChildren<Enemy>().setShoot(isShoot);
								monster.GetComponentInChildren<Enemy>().scale = scale;
								monster.GetComponentInChildren<Enemy>().setType(typeMonster);
						}
						i++;
				}
				// Looping ends only after the last turn.
				Lib.setLoop(portal, false);
		}

		/// <summary>
		/// One delayed spawn at a fixed position and rotation; on Main.level 9 the monster is
		/// scaled to 0.7.
		/// </summary>
		public static IEnumerator createMonster (int typeMonster, float delay, Vector3 pos, Quaternion q)
		{
				yield return new WaitForSeconds(delay);
				if (!cantCreateMore(typeMonster)) {
						GameObject monster = Main.pool.getEnemyPool(typeMonster);
						monster.transform.position = pos;
						monster.transform.rotation = q;
						if (Main.level == 9) {
								monster.GetComponentInChildren<Enemy>().scale = 0.7f;
						}
						monster.GetComponentInChildren<Enemy>().setType(typeMonster);
				}
		}
	
		/// <summary>
		/// The rotation is built from the pooled object's current one: forward is turned to the
		/// given forward, then up to the given up, so the up axis wins where the two disagree. On
		/// level 9 the scale is 0.5.
		/// </summary>
		public static IEnumerator createMonster (int typeMonster, float delay, Vector3 pos, Vector3 up, Vector3 forward, bool isShoot)
		{
				yield return new WaitForSeconds(delay);
				if (!cantCreateMore(typeMonster)) {
						GameObject monster = Main.pool.getEnemyPool(typeMonster);
						monster.transform.position = pos;
						monster.transform.rotation = Quaternion.FromToRotation(monster.transform.forward, forward) * monster.transform.rotation;
						// Rotate the enemy towards the surface of the planet
						monster.transform.rotation = Quaternion.FromToRotation(monster.transform.up, up) * monster.transform.rotation;
						if (Main.level == 9) {
								monster.GetComponentInChildren<Enemy>().scale = 0.5f;
						}
						monster.GetComponentInChildren<Enemy>().setShoot(isShoot);
						monster.GetComponentInChildren<Enemy>().setType(typeMonster);
				}
		}

		public static IEnumerator createThunder (Vector3 pos, Vector3 up, float timeDelay)
		{
				// A positive difficulty divides the wait, e.g. a 0.5 second delay at difficulty 2
				// becomes 0.25; zero or negative leaves it unchanged.
				if (Main.difficult > 0) {
						timeDelay = timeDelay / Main.difficult;
				}
				yield return new WaitForSeconds(timeDelay);
				GameObject thunder = Main.pool.getEffectPool(RandomCreate.THUNDER_RANDOM);
				// The effect is placed one up vector above the ground point and turned so its up
				// axis matches up.
				thunder.transform.position = pos + up;
				thunder.transform.rotation = Quaternion.FromToRotation(thunder.transform.up, up) * thunder.transform.rotation;
		}
}
