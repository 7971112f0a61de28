/*
 * Pairs an input axis name with a multiplier, which is 1 when only the name is given.
 */
using UnityEngine;

public class AxisData
{
    public string AxisName;
    public float MultiplyFactor;

    public AxisData(string axisName)
    {
        AxisName = axisName;
        MultiplyFactor = 1f;
    }
    public AxisData(string axisName, float multiplyFactor)
    {
        AxisName = axisName;
        MultiplyFactor = multiplyFactor;
    }
}
