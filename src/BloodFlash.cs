/*
 * Fades every child Image toward an opacity picked from the player's HP. Awake hides the images,
 * active snaps them to full opacity and chooses the target, and Update fades them down to it.
 */
using UnityEngine;
using UnityEngine.UI;

public class BloodFlash : MonoBehaviour
{

    Image[] img;
    bool isActivesound;
    float alphaTo;
    void Awake()
    {
        img = GetComponentsInChildren<Image>();

        for (int i = 0; i < img.Length; i++)
        {
            Color co = img[i].color;
            co = new Color(co.r, co.g, co.b, 0);
            img[i].color = co;
        }

    }

    public void active()
    {
        for (int i = 0; i < img.Length; i++)
        {
            Color co = img[i].color;
            co = new Color(co.r, co.g, co.b, 1.0f);
            img[i].color = co;
        }
        isActive = true;
        int hp = Main.p.getHp();

        int max = Main.p.getMaxHp();

        // The thresholds use integer division: with max 100 they are 20, 25, 33 and 50, so HP 30
        // gives a target of 0.5.
        if (hp <= max / 5)
        {
            alphaTo = 0.98f;
            // The sound plays once per low-HP stretch. The flag clears only above max/4, so HP
            // hovering between one fifth and one quarter does not replay it.
            if (!isActivesound)
            {
                isActivesound = true;
                Main.sound.PlaySound(71);
            }
        }
        else if (hp <= max / 4)
        {
            alphaTo = 0.75f;
        }
        else if (hp <= max / 3)
        {
            isActivesound = false;
            alphaTo = 0.5f;
        }
        else if (hp <= max / 2)
        {
            isActivesound = false;
            alphaTo = 0.25f;
        }
        else
        {
            isActivesound = false;
            alphaTo = 0;
        }

    }

    void Start()
    {

    }
    bool isActive;

    void Update()
    {

        if (isActive)
        {
            for (int i = 0; i < img.Length; i++)
            {

                Color co = img[i].color;
                // Alpha only moves downward, at 2.5 per second times Main.scale(), and snaps to
                // the target once it is within 0.01.
                if (co.a > alphaTo + 0.01f)
                {
                    co = new Color(co.r, co.g, co.b, Mathf.MoveTowards(co.a, alphaTo, 2.5f * Time.deltaTime * Main.scale()));
                    if (co.a <= alphaTo + 0.01f)
                    {
                        co = new Color(co.r, co.g, co.b, alphaTo);

                        isActive = false;
                    }
                    img[i].color = co;

                }




            }
        }

    }
}
