using UnityEngine;

/// <summary>
/// A shot that walks the ground along its forward axis until it hits something or its life runs
/// out, then explodes with the effect of its type.
/// </summary>
public class Bullet : NormalWalker
{
		private float life = 2;
		private bool isPool;
		private int type;

		public void setLife (float t)
		{
				life = t;
		}

		public void setPool (bool b)
		{
				isPool = b;
		}

		public void setType (int t)
		{
				type = t;
		}

		public int getType ()
		{
				return type;
		}

		/// <summary>
		/// Snaps the detached visual back onto a reused bullet and shows it. A new bullet has none
		/// until its first frame detaches it.
		/// </summary>
		public void setChild ()
		{
				if (child != null) {
						child.position = transform.position;
						child.rotation = transform.rotation;
						child.gameObject.SetActive (true);
				}
		}

		void Update ()
		{
				life -= Time.deltaTime;
				if (life <= 0) {
						explode ();
						return;
				}
				updateMoveToDirection (transform.forward);
		}

		public void explode ()
		{
				runExplodeEff (transform.position);
				if (child != null) {
						Lib.removeObj (child.gameObject, isPool);
				}
				Lib.removeObj (gameObject, isPool);
		}

		/// <summary>
		/// The extra blast of type 1, on top of its explosion.
		/// </summary>
		public void IExplode ()
		{
				GameObject blast = Lib.loadGameObj (LoadResources.EnergyExplosion);
				blast.transform.position = transform.position;
				blast.transform.rotation = transform.rotation;
		}

		/// <summary>
		/// The explosion of this bullet's type at point, reused from its pool.
		/// </summary>
		public void runExplodeEff (Vector3 point)
		{
				GameObject eff = Lib.getPoolObj (LoadResources.explodeParent [type], LoadResources.explode [type]);
				eff.transform.position = point;
				Lib.reActiveParticle (eff);
		}
}
