/*
 * A field attribute that only stores the min and max it is given; nothing here checks or clamps a
 * value.
 */
using UnityEngine;

public class MyRangeAttribute : PropertyAttribute
{
    public readonly int min;
    public readonly int max;

    public MyRangeAttribute(int min, int max)
    {
        this.min = min;
        this.max = max;
    }
}
