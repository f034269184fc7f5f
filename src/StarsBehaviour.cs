/*
 * Sets the flash or off trigger on the animator at index star in stars; an index outside the list
 * throws.
 */
using UnityEngine;
using System.Collections.Generic;

public class StarsBehaviour : MonoBehaviour
{
    public Sprite on;
    public Sprite off;
    public Sprite warning;

    public List<Animator> stars;

    public void Warning(int star)
    {
        stars[star].SetTrigger("flash");
    }

    public void Off(int star)
    {
        stars[star].SetTrigger("off");
    }
}
