/*
 * Rains rocks from this object's position along its forward direction, using ten preloaded rock
 * and impact-effect pairs as a ring of slots. Each frame Update moves every flying rock and
 * raycasts ahead for planet or wall; on a hit it shows the impact effect, returns the rock,
 * damages and pushes the player when within 7 units and shakes the screen. Every rate seconds it
 * launches the next slot until timeLive runs out, then destroys itself.
 */
using UnityEngine;

public class RockFall : MonoBehaviour
{
		int index;
		float timeCount;
		GameObject[] rock = new GameObject[10];
		GameObject[] drill = new GameObject[10];
		bool[] isActive = new bool[10];
		float rate = 1;
		public int damage;
		/// <summary>
		/// Large default so the rain runs until setTimeLive shortens it.
		/// </summary>
		float timeLive = 1000000f;

		public void setTimeLive (float t)
		{
				timeLive = t;
		}

		public void setRate (float r)
		{
				rate = r;
		}

		void Start ()
		{
				for (int i = 0; i < rock.Length; i++) {
						rock [i] = Lib.loadGameObj (LoadResources.rock);
						drill [i] = Lib.loadGameObj (LoadResources.rockDrill);
						rock [i].SetActive (false);
						drill [i].SetActive (false);
				}
		}
	
		void Update ()
		{
				if (Main.p == null) {
						return;
				}
				if (timeLive > 0) {
						timeLive -= Time.deltaTime;
				}
				// Once the lifetime runs out it stops firing and destroys itself on the first
				// frame that no rock is in flight.
				if (timeLive <= 0) {
						bool off = false;
						for (int i = 0; i < isActive.Length; i++) {
								if (isActive [i]) {
										off = true;
								}
						}
						if (!off) {
								Destroy (gameObject);
						}
				}
				for (int i = 0; i < rock.Length; i++) {
						if (isActive [i]) {
								float step = 30 * Time.deltaTime;
								// Rocks travel at 30 units per second along the spawner's forward,
								// not their own.
								rock [i].transform.position += transform.forward * step;
								Ray ray = new Ray (rock [i].transform.position - rock [i].transform.forward * step, rock [i].transform.forward); 
								RaycastHit hit;
								// Looks from where the rock was to 1 unit ahead of it, so a long
								// frame cannot carry it through thin ground.
								if (Physics.Raycast (ray, out hit, step + 1f, NormalWalker.layerPlanet | NormalWalker.layerWall)) {
										drill [i].SetActive (true);
										rock [i].SetActive (false);
										drill [i].transform.position = hit.point;
										drill [i].transform.up = hit.normal;
										drill [i].SetActive (true);
										Lib.reActiveParticle (drill [i]);
										isActive [i] = false;
										rock [i].transform.position = transform.position;
										float thisDis = Vector3.Distance (Main.p.transform.position, hit.point);
										if (thisDis < 7) {
												Main.p.hitHp (damage, Main.p.transform.position + Main.p.transform.up * 3, Main.p.transform.rotation);
												Main.getInstance ().moveBack (Main.p.transform.forward, 0.5f);
										}
										if (Main.inPlayerRange(drill[i])) {
												Main.sound.PlaySound (34);
										}
										Main.shaking = 0.3f;
								}
						}
				}
				if (timeLive > 0) {
						timeCount += Time.deltaTime;
						if (timeCount > rate) {
								timeCount = 0;
								// Slots are reused in order; if this slot is still flying, the
								// rock is restarted from the spawner.
								isActive [index] = true;
								rock [index].SetActive (true);
								rock [index].transform.position = transform.position;
								// Integer Random.Range gives a whole offset from -10 to 9 along up
								// and along right, spreading starts over a 20 by 20 square.
								rock [index].transform.position += Random.Range (-10, 10) * transform.up;
								rock [index].transform.position += Random.Range (-10, 10) * transform.right;
								rock [index].transform.forward = transform.forward;
								index++;
								if (index > rock.Length - 1) {
										index = 0;
								}
						}
				}
		}
}
