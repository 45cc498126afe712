/*
 * Event data carrying the ItemType of a finished composition.
 */
using System;
using UnityEngine;

/// <summary>
/// 合成完成
/// </summary>
public class ComposeFinishedEventArgs : EventArgs
{
    public ItemType itemType;

    public ComposeFinishedEventArgs(ItemType itemType)
    {
        this.itemType = itemType;
    }

}
