/*
 * Plays fon's closeLift animation on check, but only after open has set fix.
 */
using UnityEngine;

public class closeLift : MonoBehaviour
{
    bool fix = false;

    void check()
    {
        if(fix == true)
        {
        GameObject.Find("fon").GetComponent<Animation>().Play("closeLift");
        }
    }

    void open()
    {
        fix = true;
    }
}
