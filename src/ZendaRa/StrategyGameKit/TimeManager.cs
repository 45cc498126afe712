using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    public static class TimeManager
    {
        /// <summary>
        /// The game time of the current frame.
        /// </summary>
        public static float FrameTime
        {
            get { return Time.deltaTime; }
        }
    }
}
