// Stand-in for the app store's billing: every purchase answers unpaid, except one a test has set paid.
using System;
using System.Threading;
using UnityEngine;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Game.Tests")]

namespace Billing
{
    public static class AppStore
    {
        private static int nextPaid;

        /// <summary>
        /// Answers at once through onResult: false (unpaid), or true once after SetNextPurchasePaid.
        /// </summary>
        public static void Purchase(string productKey, System.Action<bool> onResult)
        {
            bool paid = Interlocked.Exchange(ref nextPaid, 0) == 1;
            Debug.Log("[Billing] purchase " + productKey + ": " + (paid ? "paid" : "unpaid"));
            if (onResult != null)
            {
                onResult(paid);
            }
        }

        /// <summary>
        /// Makes the single next purchase answer paid. Reachable only from the test assembly.
        /// </summary>
        internal static void SetNextPurchasePaid()
        {
            Interlocked.Exchange(ref nextPaid, 1);
        }
    }
}
