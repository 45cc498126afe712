/*
 * Event arguments carrying only the name of a skin change event.
 */
using System;
using UnityEngine;

public class SkinChangeEventArgs : EventArgs
{
    public string eventName;
    public SkinChangeEventArgs(string eventName)
    {
        this.eventName = eventName;
    }
}
