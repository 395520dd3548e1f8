using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts a level from the level scene's "Main" object: loads the shared resources, makes the pool
/// and the player, finds the scene's objects and sets the level's four missions. Then it runs the
/// level clock and the camera shake.
/// </summary>
public class Main : MonoBehaviour
{
		public static Player p;
		public static GameObject target;
		public static Sound sound;
		public static Pool pool;
		/// <summary>
		/// Set by whoever opens the level.
		/// </summary>
		public static int level;
		public static int difficult;
		public static bool isTutorial;
		public static Transform planet;
		/// <summary>
		/// The parent of the monsters placed in the level.
		/// </summary>
		public static Transform enemy;
		public static GameObject moneyUI;
		public static Image imgBossHp;
		/// <summary>
		/// Seconds left of the camera shake.
		/// </summary>
		public static float shaking;
		/// <summary>
		/// Money picked up on this map.
		/// </summary>
		public static int moneyOnMap;
		public static int hintBoss, hintStep;
		private static Main instance;
		public Transform bossTransform;
		/// <summary>
		/// The level's four mission types, from Mission's constants.
		/// </summary>
		public int mission1, mission2, mission3, mission4;
		/// <summary>
		/// Seconds until the ship comes.
		/// </summary>
		public float maxTime = 60;
		/// <summary>
		/// Items held, by receiveItem's index: 0 bomb, 1 heal, 2 shield, 3 energy.
		/// </summary>
		public int[] items = new int[4];
		private float currTime;
		private bool shipCame;
		private Vector3 cameraPosition;

		void Awake ()
		{
				instance = this;
				moneyOnMap = 0;
				NormalWalker.setLayerMask ();
				LoadResources.init ();
				pool = new Pool ();
				planet = GameObject.Find ("Planet").transform;
				enemy = GameObject.Find ("Enemy").transform;
				sound = GameObject.Find ("Sound").GetComponent<Sound> ();
				moneyUI = GameObject.Find ("Money");
				imgBossHp = GameObject.Find ("BossHp").GetComponent<Image> ();
				cameraPosition = Camera.main.transform.position;
				target = Lib.loadGameObj (LoadResources.mainPlayer);
				target.transform.position = transform.position;
				target.transform.rotation = transform.rotation;
				setGroundTransform (target);
				p = target.GetComponent<Player> ();
				Mission.notHaveMission ();
				Mission.setAllMisson (mission1, mission2, mission3, mission4);
				// Each mission icon shows its sprite and, from here on, its status.
				for (int i = 0; i < 4; i++) {
						GameObject icon = GameObject.Find ("Mission" + i);
						icon.GetComponent<Image> ().sprite = Mission.getMissionByIndex (i).getImg ();
						Mission.getMissionByIndex (i).setTransform (icon.transform);
				}
		}

		public static Main getInstance ()
		{
				return instance;
		}

		/// <summary>
		/// The game's speed factor.
		/// </summary>
		public static float scale ()
		{
				return 1;
		}

		public static void addMoneyOnMap (int m)
		{
				moneyOnMap += m;
		}

		/// <summary>
		/// Sets obj on the ground under it, its up along the ground's normal.
		/// </summary>
		public static void setGroundTransform (GameObject obj)
		{
				Transform t = obj.transform;
				RaycastHit hit;
				if (Physics.Raycast (t.position + t.up * 2, -t.up, out hit, 4, NormalWalker.layerPlanet)) {
						t.position = hit.point;
						t.rotation = Quaternion.FromToRotation (t.up, hit.normal) * t.rotation;
				}
		}

		/// <summary>
		/// True within hearing distance of the player, 30 units.
		/// </summary>
		public static bool inPlayerRange (GameObject obj)
		{
				return Vector3.Distance (p.transform.position, obj.transform.position) <= 30;
		}

		public static void setHintBoss (int boss, int step)
		{
				hintBoss = boss;
				hintStep = step;
		}

		public void receiveItem (int i)
		{
				items [i]++;
		}

		/// <summary>
		/// Pushes the player d back against dir and sets it on the ground again.
		/// </summary>
		public void moveBack (Vector3 dir, float d)
		{
				target.transform.position -= dir.normalized * d;
				setGroundTransform (target);
		}

		/// <summary>
		/// The level clock jumps to its end.
		/// </summary>
		public void setCurrMaxTime ()
		{
				currTime = maxTime;
		}

		void Update ()
		{
				// Once the clock reaches its end the ship comes, once.
				if (!shipCame) {
						currTime += Time.deltaTime * scale ();
						if (currTime >= maxTime) {
								currTime = maxTime;
								shipCame = true;
								Mission.shipComing ();
						}
				}
				if (shaking > 0) {
						shaking -= Time.deltaTime;
						Camera.main.transform.position = shaking > 0 ? cameraPosition + Random.Range (-0.2f, 0.2f) * Camera.main.transform.up : cameraPosition;
				}
		}
}
