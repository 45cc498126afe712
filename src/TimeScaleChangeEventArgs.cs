/*
 * Event arguments holding the time scale in effect before a change; the parameterless constructor
 * leaves it at 0.
 */
using System;
using UnityEngine;

public class TimeScaleChangeEventArgs : EventArgs
{
    public float previousTimeScale;

    public TimeScaleChangeEventArgs(float previousTimeScale)
    {
        this.previousTimeScale = previousTimeScale;
    }

    public TimeScaleChangeEventArgs()
    {
    }
}
