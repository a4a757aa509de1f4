// Stand-in for the Java billing class that the game reaches through AndroidJavaClass. It answers
// unpaid: pay is false unless a test sets paid.
using UnityEngine;

namespace com.evlero.billing
{
    public class BillingManager
    {
        public static int title;
        public static bool paid;

        public static int titleNumber() => title;
        public static void contact() => Debug.Log("Billing: contact");

        public static bool pay(int yuan)
        {
            Debug.Log("Billing: pay " + yuan + " yuan, " + (paid ? "paid" : "unpaid"));
            return paid;
        }
    }
}
