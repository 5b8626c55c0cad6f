using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Buys a product from the store; a paid product is kept as PlayerPrefs flag name = 1 ("NoAds"
/// turns the ads off).
/// </summary>
public class PurchaseHandler : MonoBehaviour {
    public void Purchase(string name)
    {
        if (Store.Buy(name))
            PlayerPrefs.SetInt(name, 1);
        else
            Debug.Log("purchase of " + name + " failed");
    }
}
