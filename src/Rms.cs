using UnityEngine;

/// <summary>
/// Reads the values the game saves on the device.
/// </summary>
public class Rms
{
		/// <summary>
		/// The int saved under key, or 0 when nothing was saved.
		/// </summary>
		public static int loadRMSInt (string key)
		{
				return PlayerPrefs.GetInt (key);
		}
}
