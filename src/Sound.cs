using UnityEngine;

/// <summary>
/// The game's sound player. Clip n is the AudioClip at Resources path "Sound/n".
/// </summary>
public class Sound : MonoBehaviour
{
		private AudioSource source;

		void Awake ()
		{
				source = gameObject.AddComponent<AudioSource> ();
		}

		/// <summary>
		/// Plays clip n once.
		/// </summary>
		public void PlaySound (int n)
		{
				source.PlayOneShot (Resources.Load ("Sound/" + n, typeof(AudioClip)) as AudioClip);
		}
}
