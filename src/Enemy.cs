using UnityEngine;

/// <summary>
/// A monster. It walks the ground along its forward axis once any delay is over, can shoot at the
/// player, and at 0 HP drops a star at its feet and explodes. A pooled monster is deactivated
/// instead of destroyed, ready for the next spawn.
/// </summary>
public class Enemy : NormalWalker
{
		/// <summary>
		/// Its size, applied by setType.
		/// </summary>
		public float scale = 1;
		public bool isBoss;
		public int maxHp = 10;
		/// <summary>
		/// What the star it drops is worth.
		/// </summary>
		public int money = 10;
		private int hp;
		private int type;
		private int action;
		private float timeAction;
		private bool isShoot;
		private float timeShoot;
		private float timeLive = float.MaxValue;
		private float timeDelay;
		private bool isPool;

		void Awake ()
		{
				hp = maxHp;
		}

		public int getType ()
		{
				return type;
		}

		public int getAction ()
		{
				return action;
		}

		/// <summary>
		/// Seconds spent in the current action.
		/// </summary>
		public float getTimeAction ()
		{
				return timeAction;
		}

		/// <summary>
		/// The last call of every spawn: type, size and full HP. A reused monster shows its visual
		/// again at its new place.
		/// </summary>
		public void setType (int t)
		{
				type = t;
				hp = maxHp;
				transform.localScale = Vector3.one * scale;
				if (child != null) {
						child.position = transform.position;
						child.rotation = transform.rotation;
						child.localScale = Vector3.one * scale;
						child.gameObject.SetActive (true);
				}
		}

		public void setShoot (bool b)
		{
				isShoot = b;
		}

		public void setTimeLive (float t)
		{
				timeLive = t;
		}

		public void setTimeDelay (float t)
		{
				timeDelay = t;
		}

		public void setPool (bool b)
		{
				isPool = b;
		}

		void Update ()
		{
				if (timeDelay > 0) {
						timeDelay -= Time.deltaTime;
						return;
				}
				timeLive -= Time.deltaTime;
				if (timeLive <= 0) {
						timeLive = float.MaxValue;
						destroy ();
						return;
				}
				timeAction += Time.deltaTime;
				// A shooting monster fires at the player every 3 seconds.
				if (isShoot) {
						timeShoot += Time.deltaTime;
						if (timeShoot > 3) {
								timeShoot = 0;
								shoot ();
						}
				}
				updateMoveToDirection (transform.forward);
		}

		private void shoot ()
		{
				GameObject dan = Main.pool.getBulletPool (0);
				dan.transform.position = transform.position + transform.up;
				dan.transform.rotation = transform.rotation;
				dan.transform.rotation = Quaternion.FromToRotation (dan.transform.forward, Main.p.transform.position - transform.position) * dan.transform.rotation;
				dan.transform.rotation = Quaternion.FromToRotation (dan.transform.up, transform.up) * dan.transform.rotation;
				Bullet b = dan.GetComponent<Bullet> ();
				b.setLife (3);
				b.setPlayerHit ();
				b.setSpeed (10);
				b.setPool (true);
				b.setType (0);
				b.setChild ();
		}

		public void hitHp (int damage, Vector3 point, Vector3 normal)
		{
				hitHp (damage, point, Quaternion.FromToRotation (Vector3.up, normal));
		}

		/// <summary>
		/// At 0 HP a boss meets the kill-the-boss objective; every monster drops one star at its
		/// feet and explodes.
		/// </summary>
		public void hitHp (int damage, Vector3 point, Quaternion rotation)
		{
				hp -= damage;
				if (hp > 0) {
						return;
				}
				if (isBoss) {
						Mission.killBoss ();
				}
				GameObject star = Main.pool.getStarPool (ItemDrop.STAR);
				star.transform.position = transform.position;
				star.transform.rotation = transform.rotation;
				ItemDrop drop = star.GetComponent<ItemDrop> ();
				drop.setType (ItemDrop.STAR);
				drop.setTo (new Vector3[] { transform.position, transform.up });
				drop.setMoney (money);
				drop.initStar ();
				explode ();
		}

		/// <summary>
		/// Its death effect at its place, then removal.
		/// </summary>
		public void explode ()
		{
				GameObject eff = Lib.getPoolObj (LoadResources.deadExplodeParent [type], LoadResources.deadExplode [type]);
				eff.transform.position = transform.position;
				eff.transform.rotation = transform.rotation;
				Lib.reActiveParticle (eff);
				destroy ();
		}

		/// <summary>
		/// Removes it and its detached visual.
		/// </summary>
		public void destroy ()
		{
				if (child != null) {
						Lib.removeObj (child.gameObject, isPool);
				}
				Lib.removeObj (gameObject, isPool);
		}
}
