using UnityEngine;

/// <summary>
/// The menu screen. FadeMain builds it from prefabs/Main and switches it on once its map screens
/// are in place.
/// </summary>
public class MainUI : MonoBehaviour
{
}
