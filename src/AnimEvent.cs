/*
 * Latches three flags: finish, attack and throwAttack each set one bool to true, and nothing here
 * clears them.
 */
using UnityEngine;

public class AnimEvent : MonoBehaviour
{
    public bool isAttack;
    public bool isFinish;
    public bool isThrow;

    void Start()
    {

    }

    void Update()
    {

    }
    public void finish()
    {
        isFinish = true;
    }

    public void attack()
    {
        isAttack = true;
    }

    void throwAttack()
    {
        isThrow = true;
    }




}
