using UnityEngine;

public class purchaseAssistant : MonoBehaviour {
    public PurchaseHandler ph_;
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Keeps looking for "PurchaseHandler" every frame until it is found, so the handler may
        // appear after this object.
        if (!ph_)
        {
            ph_ = GameObject.Find("PurchaseHandler").GetComponent<PurchaseHandler>();
        }
	}
    public void purchase(string name)
    {
        ph_.Purchase(name);
    }
}
