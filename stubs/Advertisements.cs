// Stand-in for Unity Ads, an ad service: nothing is drawn; Show counts the ads shown.
namespace UnityEngine.Advertisements;

public static class Advertisement {
    public static bool isInitialized { get; private set; }
    public static int shown { get; private set; }
    public static void Initialize(string gameId) => isInitialized = true;
    public static bool IsReady() => isInitialized;
    public static void Show() {
        shown++;
        Debug.Log("Unity Ads ad shown");
    }
}
