/*
 * Tracks the four objectives of the current level in a static array and turns gameplay events into
 * objective results. setAllMisson must run first: it builds four Mission objects, and setMission
 * gives each a type, a name, a sprite and a start status, where 1 means met and 0 means failed or
 * not yet met. Event methods such as useHp, move or killBoss look a mission up by type and call
 * setStatus only if that type is in play, so events for other types do nothing. setStatus plays a
 * sound and updates the icon bound by setTransform only when the status changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mission
{
		private int type;
		public const int SHIP_COMING = 0;
		public const int KILL_ALL_MONSTER = 1;
		public const int DONT_USEHP = 2;
		public const int DONT_MOVE = 3;
		public const int DONLOSTSTAR = 4;
		public const int KILL_BOSS = 5;
		public const int DONT_LOSTHP = 6;
		public const int HP70 = 7;
		public const int DONTUSEITEM = 8;
		public const int DONTUSE_LUUDAN = 9;
		public const int DONTUSE_SHIELD = 10;
		public const int GETALL_STAR = 11;
		/// <summary>
		/// Counts missGem calls; it is reset to zero when a DONLOSTSTAR or GETALL_STAR mission is
		/// built, and it reaches its limit at 20.
		/// </summary>
		static int gemCount = 0;
		private int index;
		/// <summary>
		/// Null until setAllMisson runs; getMissionByType and getMissionByIndex read it without a
		/// null check, so they need that call first.
		/// </summary>
		static Mission[] allMisson = null;
		private int status;
		private string name;
		private Sprite img;
		private Transform imgTranform;

		/// <summary>
		/// True when the boss mission is met, and also when the level has no boss mission, so a
		/// missing boss objective counts as satisfied; false only while a KILL_BOSS mission is at
		/// 0.
		/// </summary>
		public static bool bossHasDie ()
		{
				if (getMissionByType(KILL_BOSS) != null && getMissionByType(KILL_BOSS).status == 1) {
						return true;
				} else if (getMissionByType(KILL_BOSS) == null) {
						return true;
				}
				return false;
		}

		public static void useLuudan ()
		{
				if (getMissionByType(DONTUSE_LUUDAN) != null) {
						getMissionByType(DONTUSE_LUUDAN).setStatus(0);
				}
		}

		public static void getAllStar ()
		{
				if (getMissionByType(GETALL_STAR) != null) {
						getMissionByType(GETALL_STAR).setStatus(1);
						Main.getInstance().setCurrMaxTime();
				}
		}

		public static void useShield ()
		{
				if (getMissionByType(DONTUSE_SHIELD) != null) {
						getMissionByType(DONTUSE_SHIELD).setStatus(0);
				}
		}

		public static void useItem ()
		{
				if (getMissionByType(DONTUSEITEM) != null) {
						getMissionByType(DONTUSEITEM).setStatus(0);
				}
		}

		public static void hpUnder70 ()
		{
				if (getMissionByType(HP70) != null) {
						getMissionByType(HP70).setStatus(0);
				}
		}

		public static void shipComing ()
		{
				if (getMissionByType(SHIP_COMING) != null) {
						getMissionByType(SHIP_COMING).setStatus(1);
				}
		}

		public static void lostHp ()
		{
				if (getMissionByType(DONT_LOSTHP) != null) {
						getMissionByType(DONT_LOSTHP).setStatus(0);
				}
		}

		public static void killAllMonster ()
		{
				if (getMissionByType(KILL_ALL_MONSTER) != null) {
						getMissionByType(KILL_ALL_MONSTER).setStatus(1);
				}
				// Clearing all monsters also marks DONLOSTSTAR as met, but only if missGem has not
				// reached its limit and the pool reports no star left on the map.
				if (!isMissGem && !Main.pool.haveStarOnMap()) {
						donLostStar();
				}

		}

		public static void useHp ()
		{
				if (getMissionByType(DONT_USEHP) != null) {
						getMissionByType(DONT_USEHP).setStatus(0);
				}
		}

		public static void killBoss ()
		{
				if (getMissionByType(KILL_BOSS) != null) {
						getMissionByType(KILL_BOSS).setStatus(1);
						Main.getInstance().setCurrMaxTime();
						// Hides the boss health bar by deactivating the parent of its image.
						Main.imgBossHp.transform.parent.gameObject.SetActive(false);
				}
		}

		public static void donLostStar ()
		{
				if (getMissionByType(DONLOSTSTAR) != null) {
						getMissionByType(DONLOSTSTAR).setStatus(1);
				}
		}

		/// <summary>
		/// Gems count only while a DONLOSTSTAR mission exists; on the twentieth call the mission
		/// fails and isMissGem stops killAllMonster from marking it met later. Calls past twenty
		/// set 0 again, which setStatus ignores.
		/// </summary>
		public static void missGem ()
		{
				if (getMissionByType(DONLOSTSTAR) != null) {
						gemCount++;
						if (gemCount >= 20) {
								isMissGem = true;
								getMissionByType(DONLOSTSTAR).setStatus(0);
						}
				}
		}

		public static void move ()
		{
				if (getMissionByType(DONT_MOVE) != null) {
						getMissionByType(DONT_MOVE).setStatus(0);
				}
		}

		/// <summary>
		/// Reads indices 0 to 3, matching the fixed size of four that setAllMisson creates.
		/// </summary>
		public static int[] missionStatusArray ()
		{
				int m1 = getMissionByIndex(0).status;
				int m2 = getMissionByIndex(1).status;
				int m3 = getMissionByIndex(2).status;
				int m4 = getMissionByIndex(3).status;
				return new int[] { m1, m2, m3, m4 };
		}

		public static string[] missionNameArray ()
		{
				string m1 = getMissionByIndex(0).name;
				string m2 = getMissionByIndex(1).name;
				string m3 = getMissionByIndex(2).name;
				string m4 = getMissionByIndex(3).name;
				return new string[] { m1, m2, m3, m4 };
		}

		/// <summary>
		/// Every call also clears isMissGem, even when missions exist.
		/// </summary>
		public static bool notHaveMission ()
		{
				isMissGem = false;
				if (allMisson == null) {
						return true;
				}
				return false;
		}

		/// <summary>
		/// Replaces any previous set; index records each mission's slot in the order of the four
		/// arguments.
		/// </summary>
		public static void setAllMisson (int m1, int m2, int m3, int m4)  
		{
				int[] mis = { m1, m2, m3, m4 };
				allMisson = new Mission[4];
				for (int i = 0; i <mis.Length; i++) {
						allMisson [i] = new Mission ();
						allMisson [i].setMission (mis [i]);
						allMisson [i].index = i;
				}
		}

		/// <summary>
		/// Returns the first mission with that type, or null when none matches; with duplicate
		/// types the later ones are never found.
		/// </summary>
		public static Mission getMissionByType (int TYPE)
		{
				for (int i = 0; i <allMisson.Length; i++) {
						if (allMisson [i].type == TYPE) {
								return allMisson [i];        
						}
				}
				return null;
		}

		public static Mission getMissionByIndex (int indx)
		{
				return allMisson [indx];   
		}
  
		public int getStatus ()
		{
				return status;
		}

		public string getName ()
		{
				return name;
		}

		public Sprite getImg ()
		{
				return img;
		}

		public void setStatus (int s)
		{                
				// Repeated events with the same result return here, so the sound and icon change
				// happen once per change.
				if (status == s) {
						return;
				}
				status = s;
				// In tutorial mode the status still changes and the icon still updates; only the
				// sounds are skipped.
				if (!Main.isTutorial) {
						if (status == 1) {
								if (type == Mission.KILL_ALL_MONSTER) {
										Main.sound.PlaySound(73);	//complete diet monster
								} else {
										Main.sound.PlaySound(69);	//complete
								}
						}
						if (status == 0) {
								Main.sound.PlaySound(70);	//fail
						}
				}
				// Child 0 is shown on failure and child 1 on success; the shown one gets its
				// FocusEff played, the other is hidden, and the image becomes fully opaque, red on
				// failure and white on success.
				if (imgTranform != null) {
						if (s == 0) {
								imgTranform.GetChild(0).gameObject.SetActive(true);
								imgTranform.GetChild(0).GetComponent<FocusEff>().setEffect();
								imgTranform.GetChild(1).gameObject.SetActive(false);
								Lib.setAlpha(imgTranform.GetComponent<Image>(), 1);
								imgTranform.GetComponent<Image>().color = Color.red;
						}
						if (s == 1) {
								imgTranform.GetChild(1).gameObject.SetActive(true);
								imgTranform.GetChild(1).GetComponent<FocusEff>().setEffect();
								imgTranform.GetChild(0).gameObject.SetActive(false);
								Lib.setAlpha(imgTranform.GetComponent<Image>(), 1);
								imgTranform.GetComponent<Image>().color = Color.white;
						}
				}
		}

		/// <summary>
		/// Binds the UI icon; a mission at 0 is drawn at half alpha until setStatus changes it.
		/// </summary>
		public void setTransform (Transform t)
		{
				imgTranform = t;
				if (status == 0)
						Lib.setAlpha(t.GetComponent<Image>(), 0.5f);
				else
						Lib.setAlpha(t.GetComponent<Image>(), 1);
		}

		/// <summary>
		/// Status is set to 0 first, so a type missing from the switch starts at 0 with no name or
		/// sprite. The "don't" objectives and HP70 start met at 1 and their events set 0; goal
		/// objectives start at 0.
		/// </summary>
		private void setMission (int t)
		{
				type = t;
				status = 0;  
				switch (t) {
				case HP70:
						status = 1;
						name = AllText.TREN80;
						img = LoadResources.spriteMission [2];
						break;
				case SHIP_COMING:
						img = LoadResources.spriteMission [0];
						name = AllText.SONGSOT;
						status = 0;  
						break;
				case KILL_ALL_MONSTER:
						img = LoadResources.spriteMission [1];
						name = AllText.TIEUDIET;
						status = 0;  
						break;
				case DONTUSEITEM:
						img = LoadResources.spriteMission [8];
						name = AllText.DONUSEITEM;
						status = 1;  
						break;
				case DONTUSE_LUUDAN:
						img = LoadResources.spriteMission [10];
						name = AllText.DONUSELUUDA;
						status = 1;  
						break;
				case DONTUSE_SHIELD:
						img = LoadResources.spriteMission [9];
						name = AllText.DONUSESHIELD;
						status = 1;  
						break; 
				case DONT_USEHP:
						img = LoadResources.spriteMission [3];
						name = AllText.KHONGSUDUNG;
						status = 1;  
						break;
				case DONT_MOVE:
						name = AllText.KHONGDICHUYEN;
						img = LoadResources.spriteMission [6];
						status = 1;  
						break;
				case DONLOSTSTAR:
						gemCount = 0;
						name = AllText.KHONGBOSOTSAO;
						status = 1;  
						img = LoadResources.spriteMission [4];
						break;
				case GETALL_STAR:
						gemCount = 0;
						name = AllText.ANHETSAO;
						status = 0;  
						img = LoadResources.spriteMission [4];
						break;
				case DONT_LOSTHP:
						status = 1;
						name = AllText.KHONGMATMAU;
						img = LoadResources.spriteMission [7];
						break;
				case KILL_BOSS:
						name = AllText.TIEUDIETBOSS;
						status = 0;  
						img = LoadResources.spriteMission [5];
						break;
				}
		}

		/// <summary>
		/// Set once twenty gems are missed; killAllMonster checks it and notHaveMission clears it.
		/// </summary>
		private static bool isMissGem = false;
}
