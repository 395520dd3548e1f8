using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shared helpers for resources, pooled objects, UI alpha and particle effects.
/// </summary>
public class Lib
{
		/// <summary>
		/// The prefab at that Resources path.
		/// </summary>
		public static GameObject loadResource (string path)
		{
				return Resources.Load (path) as GameObject;
		}

		public static GameObject loadGameObj (GameObject prefab)
		{
				return Object.Instantiate (prefab);
		}

		/// <summary>
		/// Reuses an inactive child of parent, or makes a new instance of prefab under it. Either
		/// way the object comes back active.
		/// </summary>
		public static GameObject getPoolObj (GameObject parent, GameObject prefab)
		{
				for (int i = 0; i < parent.transform.childCount; i++) {
						GameObject obj = parent.transform.GetChild (i).gameObject;
						if (!obj.activeSelf) {
								obj.SetActive (true);
								return obj;
						}
				}
				GameObject created = loadGameObj (prefab);
				created.transform.SetParent (parent.transform);
				return created;
		}

		/// <summary>
		/// A pooled object is only deactivated, so that the pool can hand it out again; any other
		/// is destroyed.
		/// </summary>
		public static void removeObj (GameObject obj, bool isPool)
		{
				if (isPool) {
						obj.SetActive (false);
				} else {
						Object.Destroy (obj);
				}
		}

		public static void setAlpha (Image img, float a)
		{
				Color co = img.color;
				img.color = new Color (co.r, co.g, co.b, a);
		}

		/// <summary>
		/// Restarts every effect on the object and its children.
		/// </summary>
		public static void reActiveParticle (GameObject obj)
		{
				foreach (ParticleSystem ps in obj.GetComponentsInChildren<ParticleSystem> ()) {
						ps.Stop ();
						ps.Play ();
				}
		}

		public static void setLoop (GameObject obj, bool loop)
		{
				foreach (ParticleSystem ps in obj.GetComponentsInChildren<ParticleSystem> ()) {
						ps.loop = loop;
				}
		}
}
