using UnityEngine;

/// <summary>
/// Sits on the root of a monster's separate part and points at the object that holds its Enemy.
/// </summary>
public class LinkParent : MonoBehaviour
{
		public GameObject parent;
}
