using UnityEngine;

/// <summary>
/// A short pulse of the mark it sits on: setEffect grows it by half, and it shrinks back to its
/// normal size over half a second.
/// </summary>
public class FocusEff : MonoBehaviour
{
		private float time;

		public void setEffect ()
		{
				time = 0.5f;
		}

		void Update ()
		{
				time = Mathf.MoveTowards (time, 0, Time.deltaTime);
				transform.localScale = Vector3.one * (1 + time);
		}
}
