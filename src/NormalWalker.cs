/*
 * Moves an object across collider surfaces each frame. It casts a ray from above and slightly
 * ahead of the object down toward its next position, turns the object's up axis to the surface
 * normal and stores the landing point in vTo. init sets up a visual child: it is loaded for isMe
 * and detached otherwise, and updateChild then eases it toward vTo and the normal while the root
 * jumps to vTo. Flags set through the setters decide how hits on ground, enemies, the player or
 * empty space end the object through its Bullet or Enemy component. setLayerMask must run before
 * movement, because the static masks stay empty until then.
 */
using System;
using UnityEngine;

public class NormalWalker : MonoBehaviour
{
		private Vector3 moveDirection = Vector3.zero;
		/// <summary>
		/// Added to vTo on every updateChild call, so a nonzero value shifts the object by this
		/// amount each frame.
		/// </summary>
		public Vector3 delta = Vector3.zero;
		public bool isMe;
		private float speed;
		/// <summary>
		/// The explodeHit branch only explodes while this equals 1; any other value is reset to 1
		/// and that frame ends without exploding.
		/// </summary>
		private LayerMask layerCheck = 1;
		/// <summary>
		/// Radius used by the enemyLanHit sweep; setEnemyLanHit sets it together with that flag.
		/// </summary>
		private float distanceHitLan = 0f;
		/// <summary>
		/// Shared result of the most recent raycast; updateChild reads hit.normal, so the child
		/// aligns to whichever ray wrote it last, not only the ground ray.
		/// </summary>
		private RaycastHit hit;
		public float maxRangeUp = 3f;
		/// <summary>
		/// Grows by deltaTime on each grounded frame; when it passes 0.25 it is zeroed and the
		/// current direction is saved in lastDirection.
		/// </summary>
		private float lastReset = 0.25f;
		private Vector3 lastDirection;
		/// <summary>
		/// For objects on layer 10 this makes the ground ray test only layerPlanet2.
		/// </summary>
		private bool isIn2Layer = false;
		public Transform child;
		public bool explodeHit;
		public bool playerHit;
		public bool enemySingleHit;
		public bool enemyLanHit;
		public bool wallHit;
		public int damage;
		/// <summary>
		/// w and h are the world-space x and z extent of the first child BoxCollider, set in init,
		/// and are used as hit radius and height offsets.
		/// </summary>
		private float w;
		private float h;
		private float angleRotate;
		public static LayerMask layerPlanet;
		public static LayerMask layerPlanet2;
		public static LayerMask layerEnemy;
		public static LayerMask layerBoss;
		public static LayerMask layerEnemBoss;
		public static LayerMask layerWall;
		public static LayerMask layerWall2;
		public static LayerMask layerPlayer;
		public static LayerMask layerBullet;
		public static LayerMask layerChainsaw;
		/// <summary>
		/// Set by setMultiTarget; it turns a bullet into a repeating area damager instead of one
		/// that explodes on its first enemy hit.
		/// </summary>
		private bool notExplodeBullet;
		/// <summary>
		/// Homing target; while it is active, updateMoveToDirection steers toward it and ignores
		/// the passed direction.
		/// </summary>
		private Transform follow = null;
		/// <summary>
		/// Position the root is placed at on every updateChild call; the ground ray updates it each
		/// frame.
		/// </summary>
		private Vector3 vTo;
		private Vector3 lastHit;
		public bool passWall = false;
		public bool isWallHit = false;
		/// <summary>
		/// Rates for easing the child; a moveChildSpeed of 1000 or more makes non-isMe children
		/// snap instead.
		/// </summary>
		public float rotateChildSpeed = 25f;
		public float moveChildSpeed = 40f;
		/// <summary>
		/// tick counts up to maxTick between damage pulses.
		/// </summary>
		private float tick = 0f;
		private float maxTick = 0f;
		/// <summary>
		/// When true, the ground ray tests layerPlanet2 instead of layerPlanet.
		/// </summary>
		public bool colliderNotCheck = false;
		private float angleMore = 0f;
		private Quaternion rotation;
		public Vector3 vChildTo = Vector3.zero;
		public bool notUpdateChild = false;
		private Quaternion desiredRotation2;

		public float getSpeed ()
		{
				return speed;
		}

		public void setIn2Layer ()
		{
				this.isIn2Layer = true;
		}

		public float getW ()
		{
				return w;
		}
		
		public void setW (float a)
		{
				this.w = a;
		}

		public float getH ()
		{
				return h;
		}

		/// <summary>
		/// tick starts at maxTick, so the first grounded frame fires a pulse at once; with
		/// tickCount 0.5 later pulses come every 0.5 seconds scaled by Main.scale().
		/// </summary>
		public void setMultiTarget (float tickCount)
		{
				notExplodeBullet = true;
				this.maxTick = tickCount;
				this.tick = this.maxTick;
		}

		/// <summary>
		/// Each mask is 1 shifted by a layer index. layerEnemy also includes Boss and EnemyBoss,
		/// and layerWall includes Wall2 and Chainsaw. An unknown name gives -1, and C# masks the
		/// shift count to five bits, so that mask becomes bit 31.
		/// </summary>
		public static void setLayerMask ()
		{
				layerPlanet = 1 << LayerMask.NameToLayer("Planet");
				layerPlanet2 = 1 << LayerMask.NameToLayer("PlanetOut");
				layerBoss = 1 << LayerMask.NameToLayer("Boss");
				layerEnemBoss = 1 << LayerMask.NameToLayer("EnemyBoss");
				layerChainsaw = 1 << LayerMask.NameToLayer("Chainsaw");
				layerEnemy = (1 << LayerMask.NameToLayer("Enemy")) | layerBoss | layerEnemBoss;
				layerWall2 = 1 << LayerMask.NameToLayer("Wall2");
				layerWall = (1 << LayerMask.NameToLayer("Wall")) | layerWall2 | layerChainsaw;
				layerPlayer = 1 << LayerMask.NameToLayer("Player");
				layerBullet = 1 << LayerMask.NameToLayer("Bullet");
		}

		public void setExplodeHit (bool ex)
		{
				this.explodeHit = ex;
		}

		public void setPlayerHit ()
		{
				this.playerHit = true;
		}

		public void setEnemySingleHit ()
		{
				this.enemySingleHit = true;
		}

		public void setWallHit ()
		{
				this.wallHit = true;
		}
		
		public void setEnemyLanHit (float d)
		{
				this.distanceHitLan = d;
				this.enemyLanHit = true;
		}

		public Transform getFollow ()
		{
				return follow;
		}
		
		public void followTarget (Transform target)
		{
				this.follow = target;
		}

		void Start ()
		{
				init ();
		}

		public void setSpeed (float s)
		{
				speed = s;
		}

		/// <summary>
		/// Width comes from box size times lossy scale: size.x 2 at scale 1.5 gives w 3. With no
		/// BoxCollider, w and h stay 0.
		/// </summary>
		public void init ()
		{
				BoxCollider box = GetComponentInChildren<BoxCollider> ();
				if (box != null) {
						w = box.size.x * box.transform.lossyScale.x;
						h = box.size.z * box.transform.lossyScale.z;
				}
				if (this.isMe) {
						// isMe loads a new child, copies this object's layer onto the child's
						// first child and fixes the speed at 15.
						child = Lib.loadGameObj (LoadResources.child).transform;
						child.GetChild (0).gameObject.layer = this.gameObject.layer;
						child.position = transform.position;
						child.eulerAngles = transform.eulerAngles;
						speed = 15f;
						child.name = "my child";
				} else {
						// Other objects detach their first child so it can lag behind the root.
						// The two named children return first, staying parented and leaving vTo
						// and angleRotate unset.
						child = transform.GetChild (0);
						if (child.name.Equals ("EarthSpike03")) {
								return;
						}
						if (child.name.Equals ("plasma_beam_muzzle_red")) {
								return;
						}
						child.SetParent (null);
						child.position = transform.position;
						child.eulerAngles = transform.eulerAngles;
				}
				vTo = transform.position;
				// Range(0, 2) on ints yields 0 or 1, so angleRotate is 5 or -5 with even odds.
				angleRotate = UnityEngine.Random.Range (0, 2) == 0 ? 5 : -5;
		}
		public void resetLayerCheck ()
		{
				this.layerCheck = 1;
		}

		/// <summary>
		/// This and the following getNearLayer methods return layerPlanet whatever position is
		/// passed.
		/// </summary>
		public static LayerMask getAllLayer ()
		{
				return layerPlanet;
		}

		public LayerMask getNearLayerByUp (Vector3 pos)
		{
				return layerPlanet;
		}

		public LayerMask getNearLayerByForward (Vector3 pos)
		{
				return layerPlanet;
		}

		public static LayerMask getNearLayerOne (Vector3 pos)
		{
				return layerPlanet;
		}

		public static LayerMask getNearLayerTwo (Vector3 pos)
		{
				return layerPlanet;
		}

		/// <summary>
		/// True for layer 8 or any layer from 16 to 31 inclusive, so 16 gives true and 15 gives
		/// false.
		/// </summary>
		public bool isColliderLayer (GameObject g)
		{
				if (g.layer == 8 || (g.layer >= 16 && g.layer <= 31)) {
						return true;
				}
				return false;
		}

		public void updateMoveToDirection (Vector3 direction)
		{
				// Captured before homing changes the rotation, so the second FromToRotation below
				// can restore this up axis.
				Vector3 up = transform.up;
				if (Main.level == 6) {
						// The ray starts half a unit up and one unit behind, with length
						// speed*dt+2. With speed 20 and dt 0.02 it reaches 2.4 units, covering
						// this frame's step plus a margin.
						Vector3 rayOrigin = transform.position + transform.up * 0.5f - direction.normalized;
						float d = speed * Time.deltaTime + 2f;
						if (Physics.Raycast (rayOrigin, direction, out hit, d, layerWall2)) {
								Main.setHintBoss (1, 1);
								Bullet b = GetComponent<Bullet> ();
								if (b != null) {
										b.explode ();
								}
								return;
						}
				}
				if (Main.level == 4 && gameObject.layer == 11) {
						Vector3 rayOrigin = transform.position + transform.up * 0.5f - direction.normalized;
						float d = speed * Time.deltaTime + 2f;
						if (Physics.Raycast (rayOrigin, direction, out hit, d, layerWall)) {
								GetComponent<Bullet> ().explode ();
								return;
						}
				}
				// When isMe and a boss exists, a 0.5-unit probe from 2 units up blocks movement.
				// Returning here also skips updateChild, so the object stays put this frame.
				if (this.isMe && Main.getInstance ().bossTransform != null) {
						Vector3 rayOrigin = transform.position + transform.up * 2;
						if (Physics.Raycast (rayOrigin, direction, out hit, 0.5f, layerBoss | (1 << LayerMask.NameToLayer ("Wall")) | layerWall2)) {
								return;
						}
				}
				isWallHit = false;
				// Homing first turns forward toward the target, then puts up back to the captured
				// axis, slerping at rate 6*dt. The new forward replaces direction.
				if (follow != null && follow.gameObject.activeSelf) {
						Vector3 v = transform.position;
						Vector3 toFollow = follow.position - v;
						rotation = Quaternion.FromToRotation (transform.forward, toFollow) * transform.rotation;   
						rotation = Quaternion.FromToRotation (transform.up, up) * rotation;   
						transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * 6f);
						direction = transform.forward.normalized;
				}
				// Single-hit bullets probe ahead for enemies. If the collider has no Enemy parent,
				// the root's LinkParent.parent supplies one. The frame ends on any hit, but the
				// bullet explodes only when an Enemy was found.
				if (gameObject.layer == 11 && enemySingleHit && !notExplodeBullet) {
						Vector3 rayOrigin = transform.position + transform.up * 0.5f - direction.normalized;
						float d = speed * Time.deltaTime + 2f;
						if (Physics.Raycast (rayOrigin, direction, out hit, d, layerEnemy | layerBoss)) {
								Enemy e = hit.transform.GetComponentInParent<Enemy> ();
								if (e == null) {
										e = hit.transform.root.GetComponent<LinkParent> ().parent.GetComponent<Enemy> ();
								}
								if (e != null) {
										e.hitHp (damage, hit.point, transform.rotation);
								}
								if (e != null) {
										GetComponent<Bullet> ().explode ();
								}
								return;
						}
				}
				// vDown sits maxRangeUp above and ahead by 1.1x the frame step for layer 11, or 4x
				// otherwise. At speed 10 and dt 0.02 the step is 0.2, so vDown is 0.22 or 0.8
				// ahead and 3 up. The ray toward vForward has length maxRangeUp*3.
				Vector3 vDown = transform.position + transform.up.normalized * maxRangeUp + (gameObject.layer == 11 ? 1.1f : 4f) * (direction * speed * Time.deltaTime);
				Vector3 vForward = transform.position + direction * Time.deltaTime * speed;
				LayerMask layerCheck1 = -1;
				if (colliderNotCheck) {
						layerCheck1 = layerPlanet2;
				} else {
						layerCheck1 = layerPlanet;
				}
				if (gameObject.layer == 11 || gameObject.layer == 10) {
						if (playerHit) {
								// Adding the player and chainsaw layers lets the ground ray report
								// those objects as well, so the layer 9 and 20 branches below can
								// react.
								layerCheck1 = getNearLayerByUp (vForward) | layerPlayer | layerChainsaw;
						}
				}
				if (gameObject.layer == 10 && isIn2Layer) {
						layerCheck1 = layerPlanet2;
				}
				Vector3 dirDownForward = vForward - vDown;
				if (Physics.Raycast (vDown, dirDownForward, out hit, maxRangeUp * 3f, layerCheck1)) {
						lastReset += Time.deltaTime;
						if (lastReset > 0.25f) {
								lastReset = 0;
								lastDirection = direction;
						}
						GameObject other = hit.transform.gameObject;
						// On layers 15 or 8 the root snaps its up axis to the normal, and vTo
						// becomes the hit point lifted 0.1 along the new up.
						if (other.layer == 15 || other.layer == 8) {
								rotation = Quaternion.FromToRotation (transform.up, hit.normal) * transform.rotation;   
								transform.rotation = rotation;
								vTo = hit.point;
								vTo += transform.up * 0.1f;
								if (this.isMe) {
										angleMore = 0f;
								}
								if (notExplodeBullet) {
										tick += Time.deltaTime * Main.scale ();
										if (tick >= maxTick) {
												tick = 0;
												Vector3 vx0 = transform.position + transform.up * 0.5f;
												Vector3 vx1 = transform.position + transform.up * 0.5f + transform.forward.normalized;
												Ray vx = new Ray (vx0, vx1 - vx0);
												RaycastHit idHit;
												Enemy enemyNew = null;
												// Each pulse first casts a 1-unit forward ray at
												// boss layers. A layer 17 hit deals damage and
												// explodes at once, and so does a boss; other
												// enemies take damage and the sweep continues.
												if (Physics.Raycast (vx, out idHit, 1f, layerEnemBoss | layerBoss)) {
														enemyNew = idHit.transform.GetComponentInParent<Enemy> ();
														if (idHit.transform.gameObject.layer == 17) {
																enemyNew = idHit.transform.root.GetComponent<Enemy> ();
																if (enemyNew == null) {
																		enemyNew = idHit.transform.root.GetComponent<LinkParent> ().parent.GetComponent<Enemy> ();
																}
																enemyNew.hitHp (damage, idHit.point, transform.rotation);
																GetComponent<Bullet> ().explode ();
																return;
														}
														if (enemyNew == null) {
																enemyNew = idHit.transform.root.GetComponent<LinkParent> ().parent.GetComponent<Enemy> ();
														}
														if (enemyNew != null) {
																enemyNew.hitHp (damage, idHit.point, transform.rotation);
														}
														if (enemyNew != null && enemyNew.isBoss) {
																GetComponent<Bullet> ().explode ();
																return; 
														}
														if (gameObject.layer == 11) {
																gameObject.GetComponent<Bullet> ().runExplodeEff (idHit.point);
														}
												}
												// Sweeps the active children of every pooled enemy
												// within 10 units. It skips the enemy already hit
												// and several types or action states, then damages
												// when the centre distance is at most ee.w + w and
												// Main.inPlayerRange allows it.
												for (int i = 0; i < Main.pool.vEnemyPooling.Count; i++) {
														GameObject enemy = Main.pool.vEnemyPooling [i];
														for (int j = 0; j < enemy.transform.childCount; j++) {
																Transform t = enemy.transform.GetChild (j);
																if (!t.gameObject.activeSelf) {
																		continue;
																}
																if (Vector3.Distance (t.position, transform.position) <= 10f) {
																		Enemy ee = t.GetComponent<Enemy> ();
																		if (ee == null) {
																				ee = t.root.GetComponent<LinkParent> ().parent.GetComponent<Enemy> ();
																		}
																		if (enemyNew != null && ee.Equals (enemyNew)) {
																				continue;
																		}
																		int type = ee.getType ();
																		if (type == 16) {
																				continue;
																		}
																		if (type == 3) {
																				continue;
																		}
																		if (type == 5) {
																				continue;
																		}
																		if (type == 18) {
																				continue;
																		}
																		if (type == 15 && ee.getAction () == 0) {
																				continue;
																		}
																		if (type == 13 && ee.getAction () != 2) {
																				continue;
																		}
																		if (type == 20 && (ee.getAction () != 1 || !(ee.getTimeAction () > 1.1f))) {
																				continue;
																		}
																		float d = Vector3.Distance (transform.position, ee.transform.position);
																		if (d <= ee.w + w && Main.inPlayerRange (gameObject)) {
																				// The impact point is half the enemy's width toward
																				// this object and half its height up; with ee.w 2
																				// and ee.h 4 that is 1 unit across and 2 up.
																				Vector3 v = ee.transform.position + (transform.position - ee.transform.position).normalized * ee.w / 2;
																				v += ee.transform.up * ee.h / 2;
																				ee.hitHp (damage, v, transform.rotation);
																				if (gameObject.layer == 11) {
																						gameObject.GetComponent<Bullet> ().runExplodeEff (v);
																				}
																		}
																}
														}
												}
										}
								}
						} else if (other.layer == 10 || other.layer == 17) {
								// An enemy-layer hit with enemySingleHit damages that enemy at a
								// point lifted h/2 and pulled back along the ray by w minus its
								// distance from the enemy centre. The bullet explodes only when an
								// Enemy is found.
								if (enemySingleHit) {
										Vector3 v = hit.point;
										v.y += h / 2f;
										v -= dirDownForward.normalized * (w - Vector3.Distance (other.transform.position, v));
										if (!notExplodeBullet) {
												Enemy ee = other.GetComponentInParent<Enemy> ();
												if (ee == null) {
														ee = other.transform.root.GetComponent<LinkParent> ().parent.GetComponent<Enemy> ();
												}
												if (ee != null) {
														ee.hitHp (damage, v, transform.rotation);
												}
												if (ee != null) {
														GetComponent<Bullet> ().explode ();
												}
										}
								}
						}
						// A layer 9 hit with playerHit damages Main.target's Player and ends this
						// object through whichever of Bullet or Enemy it carries.
						if (hit.transform.gameObject.layer == 9) {
								Vector3 v = hit.point;
								v.y += h / 2f;
								v -= dirDownForward.normalized * (w - Vector3.Distance (other.transform.position, v));
								if (playerHit) {
										if (GetComponent<Bullet> () != null) {
												Main.target.GetComponent<Player> ().hitHp (damage, v, transform.rotation);
												GetComponent<Bullet> ().explode ();
										}
										if (GetComponent<Enemy> () != null) {
												Main.target.GetComponent<Player> ().hitHp (damage, v, transform.rotation);
												GetComponent<Enemy> ().explode ();
										}
										return;
								}
						}
						// A layer 20 hit ends the object whether or not any hit flag is set.
						if (hit.transform.gameObject.layer == 20) {
								if (GetComponent<Bullet> () != null) {
										GetComponent<Bullet> ().explode ();
								}
								if (GetComponent<Enemy> () != null) {
										GetComponent<Enemy> ().explode ();
								}
								return;
						}
				} else {
						// With no ground ahead, isMe tries up to nine downward rays stepping 0.25
						// along a line from 10 units along lastDirection toward 2 units ahead. The
						// first hit restores the previous frame's rotation and moves vTo toward
						// the hit by at most speed*dt.
						if (isMe) {
								lastReset = 0;
								for (int i = 1; i < 10; i++) {
										Vector3 rayOrigin = transform.position + lastDirection.normalized * 10;
										Vector3 to = transform.position + direction.normalized * 2;
										Vector3 dir = to - rayOrigin;
										Vector3 rayPosition = transform.position + direction.normalized * 2 + transform.up * maxRangeUp + dir.normalized * i * 0.25f;
										Vector3 to2 = transform.position + direction.normalized * 2 + dir.normalized * i * 0.25f;
										Vector3 dirT = to2 - rayPosition;
										float d = maxRangeUp;
										if (Physics.Raycast (rayPosition, dirT, out hit, d * 3, layerPlanet)) {
												transform.rotation = rotation;
												vTo = Vector3.MoveTowards (vTo, hit.point, speed * Time.deltaTime);	
												vTo += transform.up * 0.1f;
												break;
										}
								}
						}
						// Off the ground, explodeHit ends the bullet; a type 1 bullet also calls
						// IExplode first.
						if (explodeHit) {
								if (this.layerCheck != 1) {
										resetLayerCheck ();
										return;
								}
								Bullet bullet = GetComponent<Bullet> ();
								if (bullet.getType () == 1) {
										bullet.IExplode ();
								}
								bullet.explode ();
								return;
						}
						if (wallHit) {
								GetComponent<Enemy> ().destroy ();
								return;
						} else {
								// passWall keeps moving straight along direction with no ground
								// contact, and vTo follows the root so updateChild does not pull
								// it back.
								if (passWall) {
										this.transform.position += direction * speed * Time.deltaTime;
										this.vTo = transform.position;
										this.resetLayerCheck ();	
								} else {
										if (this.isMe) {
												angleMore = Vector3.Dot (transform.forward, direction);
										}
										this.resetLayerCheck ();
								}
								// Airborne layer 10 objects with an Enemy component spin about
								// their up axis at 300 degrees per second.
								if (gameObject.layer == 10) {
										Enemy ee2 = GetComponent<Enemy> ();
										if (ee2 != null) {
												transform.Rotate (0f, 300f * Time.deltaTime, 0f);
										}
								}
						}
				}
				// Every child of Main.enemy within distanceHitLan takes 10 damage, using the point
				// and normal of whatever ray ran last. The bullet explodes if any was in range.
				if (enemyLanHit) {
						bool hitAny = false;
						for (int i = 0; i < Main.enemy.childCount; i++) {
								Transform t = Main.enemy.GetChild (i);
								if (Vector3.Distance (t.position, transform.position) <= distanceHitLan) {			
										t.GetComponentInParent<Enemy> ().hitHp (10, hit.point, hit.normal);
										hitAny = true;
								}
						}
						if (hitAny) {
								GetComponent<Bullet> ().explode ();
						}
				}
				updateChild ();
		}

		/// <summary>
		/// vTo takes delta first, so the child and root both use the shifted target. The isMe child
		/// eases at rate 3*dt and 20 units per second, others use the rate fields. The root is set
		/// to vTo even when notUpdateChild is true.
		/// </summary>
		public void updateChild ()
		{
				vTo += delta;
				if (!notUpdateChild) {
						if (isMe) {
								desiredRotation2 = Quaternion.FromToRotation (child.up, hit.normal) * child.rotation; 
								child.rotation = Quaternion.Slerp (child.rotation, desiredRotation2, Time.deltaTime * 3f * Main.scale ());   
								child.position = Vector3.MoveTowards (child.position, vTo, 20f * Time.deltaTime * Main.scale ());
						} else {
								if (child != null && moveChildSpeed < 1000) {
										desiredRotation2 = Quaternion.FromToRotation (child.up, hit.normal) * child.rotation; 
										// Non-isMe children also turn their forward toward the
										// root's forward after matching the normal, so they face
										// the direction of travel.
										desiredRotation2 = Quaternion.FromToRotation (child.forward, this.transform.forward) * desiredRotation2; 
										child.rotation = Quaternion.Slerp (child.rotation, desiredRotation2, Time.deltaTime * this.rotateChildSpeed * Main.scale ());   
										child.position = Vector3.MoveTowards (child.position, vTo + this.vChildTo, moveChildSpeed * Time.deltaTime * Main.scale ());
								} else {
										child.rotation = transform.rotation;
										child.position = vTo + this.vChildTo;
								}
						}
				}
				transform.position = vTo;
		}

}
