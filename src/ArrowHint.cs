/*
 * Bobs a UI element vertically. Update moves anchoredPosition 25 units per second and flips
 * direction every half second, starting downward because up begins false.
 */
using UnityEngine;

public class ArrowHint : MonoBehaviour
{
    private RectTransform rect;
    private float timeMove = 0;
    private bool up = false;


    void Start()
    {

        rect = GetComponent<RectTransform>();

    }

    void Update()
    {

        timeMove += Time.deltaTime;
        // Each half-cycle covers about 12.5 units, so the element swings between its start and
        // roughly 12.5 below.
        if (timeMove > 0.5f)
        {
            timeMove = 0;
            up = !up;
        }
        if (up)
        {
            Vector3 pos = rect.anchoredPosition;
            pos.y += Time.deltaTime * 25;
            rect.anchoredPosition = pos;
        }
        else
        {

            Vector3 pos = rect.anchoredPosition;
            pos.y -= Time.deltaTime * 25;
            rect.anchoredPosition = pos;
        }
    }
}
