using UnityEngine;

/// <summary>
/// Waits timeEffect seconds, then fades the material alpha from 1 over about 0.9 seconds and
/// deactivates the object.
/// </summary>
public class HideEffect : MonoBehaviour
{
		Material m;
		public float timeEffect = 5;
		float alpha = 1;
		float delay;
		void Awake ()
		{}

		// Use this for initialization
		void Start ()
		{
				if (gameObject.GetComponentInChildren<MeshRenderer>() != null) {
						m = gameObject.GetComponentInChildren<MeshRenderer>().material;
				}
				// A skinned mesh takes priority over a plain mesh when both exist.
				if (gameObject.GetComponentInChildren<SkinnedMeshRenderer>() != null) {
						m = gameObject.GetComponentInChildren<SkinnedMeshRenderer>().material;
				}
				delay = timeEffect;
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (timeEffect < 0) {
						m.color = new Color(m.color.r, m.color.g, m.color.b, alpha);
						alpha -= Time.deltaTime;
						if (alpha <= 0.1) {
								// Alpha and the wait are restored before the object is
								// deactivated so a pooled object shows fully and waits again when
								// reused.
								alpha = 1;
								timeEffect = delay;
								m.color = new Color(m.color.r, m.color.g, m.color.b, alpha);
								gameObject.SetActive(false);
						}
				} else {
						timeEffect -= Time.deltaTime;
				}
		}
}
