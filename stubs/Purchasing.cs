// Stand-in for the app store's billing: no store is reached, so every purchase answers unpaid.
// Only a test's own call can set paid.
namespace UnityEngine.Purchasing;

public static class Store {
    internal static bool paid;
    public static bool Buy(string productId) => paid;
}
