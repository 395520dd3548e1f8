// Stand-in for the third-party menu scroller ScrollSnapRect, written for this project: the menu
// only switches it on and off.
using UnityEngine;

public class ScrollSnapRect : MonoBehaviour
{
}
