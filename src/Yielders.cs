using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Cached yield instructions, so a coroutine does not allocate a new wait each time.
/// </summary>
public static class Yielders
{
    private static Dictionary<float, WaitForSeconds> waitForSeconds = new Dictionary<float, WaitForSeconds>();

    public static WaitForSeconds GetWaitForSeconds(float seconds)
    {
        WaitForSeconds wait;
        if (!waitForSeconds.TryGetValue(seconds, out wait))
        {
            wait = new WaitForSeconds(seconds);
            waitForSeconds.Add(seconds, wait);
        }
        return wait;
    }
}
