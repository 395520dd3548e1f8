using UnityEngine;

/// <summary>
/// The player's avatar: its HP, and what each hit sets off.
/// </summary>
public class Player : MonoBehaviour
{
		public int maxHp = 100;
		private int hp;
		private BloodFlash blood;

		void Awake ()
		{
				hp = maxHp;
				blood = GameObject.Find ("BloodFlash").GetComponent<BloodFlash> ();
		}

		public int getHp ()
		{
				return hp;
		}

		public int getMaxHp ()
		{
				return maxHp;
		}

		public Transform getTransform ()
		{
				return transform;
		}

		/// <summary>
		/// HP falls by damage, not below 0. The hit fails "don't lose HP", fails "keep HP over
		/// 70%" once HP is under 70% of max, and flashes the blood overlay.
		/// </summary>
		public void hitHp (int damage, Vector3 point, Quaternion rotation)
		{
				hp -= damage;
				if (hp < 0) {
						hp = 0;
				}
				Mission.lostHp ();
				if (hp < maxHp * 0.7f) {
						Mission.hpUnder70 ();
				}
				blood.active ();
		}
}
