// Stand-in for the app store's billing service: no payment is ever taken. Every purchase and
// every restore answers unpaid; only a test's own call (internal, seen by the test assembly
// alone) may make it answer paid.
using System.Collections.Generic;

namespace Billing
{
    public static class Store
    {
        static bool paid;
        static readonly List<string> owned = new List<string>();

        internal static void AnswerPaidForTests(bool value) => paid = value;
        internal static void Reset() { paid = false; owned.Clear(); }

        /// <summary>True when the product was paid for; a non-consumable one is then owned.</summary>
        public static bool Purchase(string productId, bool consumable)
        {
            if (paid && !consumable && !owned.Contains(productId)) owned.Add(productId);
            return paid;
        }

        /// <summary>The non-consumable products owned, when the store answers paid.</summary>
        public static string[] Restore() => paid ? owned.ToArray() : new string[0];
    }
}
