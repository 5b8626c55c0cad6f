/*
 * Keeps one ad manager alive across scenes. In Start it loads Google Mobile Ads banner,
 * interstitial and native-express units according to the use flags, and other objects then call
 * its public show and hide methods. Every show method first checks the NoAds PlayerPrefs key and
 * does nothing when it is 1. Several interstitial entry points fall back to Unity Ads. In scene 0
 * the level load is triggered by sending ForanLevelLoad to the Main Camera, either directly or
 * after the interstitial closes.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using Unity = UnityEngine;
using UnityEngine.Advertisements;
public class admobController : MonoBehaviour {
	public string admobAppId;
	public  bool useBanner=false;
	public string bannerId;

	public  bool useInterstitial=false;
	public string interstitialId;

	public  bool useNative=false;
	public string nativeId;

	BannerView bannerView;
    InterstitialAd interstitial;
	NativeExpressAdView nativeExpressAdView;
    private static admobController instanceRef;
    private bool shownOnce;
string unityAdsid = "YOUR_UNITY_ADS_GAME_ID";
    // use this for initialization
    void Awake()
    {
        // The first instance to wake becomes the shared one and survives scene loads; any later
        // copy is destroyed immediately, so the ad loading in Start runs in one object only.
        if (instanceRef == null)
        {
            instanceRef = this;
            DontDestroyOnLoad(gameObject);
        }
        else
            DestroyImmediate(gameObject);
		


	}
    // Use this for initialization
    public void Start () {
        // if admob NoAdsmod is true no ads are displayed to user
        if (PlayerPrefs.GetInt("NoAds", 0) == 1)
        {
            // With NoAds set nothing is initialized or requested, so bannerView, interstitial and
            // nativeExpressAdView stay null and the null checks in the other methods skip them.
            return;
        }
        Advertisement.Initialize(unityAdsid);
		// Initialize the Google Mobile Ads SDK.
		MobileAds.Initialize(admobAppId);
        
        if (useBanner)
        {
            RequestBanner();
        }
        if (useInterstitial)
        {
            RequestInterstitial();
        }
        if (useNative)
        {
            RequestNativeExpressAdView();
			// The native ad is loaded up front but kept hidden until showNativeAd is called.
			nativeExpressAdView.Hide();
        }


    }


    private void RequestBanner()
    {
        // The banner sits at the top of the screen; showAdmobBanner and HideAdmobbanner toggle it
        // later.
        bannerView = new BannerView(bannerId, AdSize.Banner, AdPosition.Top);

        // create empty AdRequst
        AdRequest request = new AdRequest.Builder().Build();
        
        // load the banner with the request
        bannerView.LoadAd(request);
    }
    /// <summary>
    /// Builds a fresh InterstitialAd on each call and subscribes the handlers to it;
    /// HandleOnAdClosed calls this again, so a new ad starts loading after each one is shown.
    /// </summary>
    private void RequestInterstitial()
    {
        // initalize interstitial
        interstitial = new InterstitialAd(interstitialId);

        // for interstitial listen
        interstitial.OnAdLoaded += HandleOnAdLoaded;
        interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        interstitial.OnAdOpening += HandleOnAdOpened;
        interstitial.OnAdClosed += HandleOnAdClosed;

        // create an empty request
        AdRequest request = new AdRequest.Builder().Build();
 
        // load the interstitial with request
        interstitial.LoadAd(request);
    }
    private void RequestNativeExpressAdView()
    {
       nativeExpressAdView = new NativeExpressAdView(nativeId, 
			new AdSize(320,360), 
			AdPosition.TopLeft);
        // create an empty request
        AdRequest request = new AdRequest.Builder().Build();

        nativeExpressAdView.LoadAd(request);
    }
    /// <summary>
    /// When the ad is shown in scene 0, the level load waits for HandleOnAdClosed; otherwise it
    /// happens here at once. Example: a second call in scene 0 with a loaded ad skips the show and
    /// sends ForanLevelLoad directly.
    /// </summary>
    public void AdmobInterstital()
    {
      
        // check for ads
        if (PlayerPrefs.GetInt("NoAds", 0) == 1)
        {
            // SendMessage with DontRequireReceiver means nothing fails if no script on the Main
            // Camera handles ForanLevelLoad.
            if(Application.loadedLevel==0) //if in main menu load level
            GameObject.Find("Main Camera").SendMessage("ForanLevelLoad", SendMessageOptions.DontRequireReceiver);

            return;
        }
        // shownOnce allows one interstitial per instance. Because the object persists, later calls
        // in the same run go straight to the level load.
        if (interstitial != null && interstitial.IsLoaded()&& !shownOnce)
        {
            shownOnce = true;
            interstitial.Show();

        }
        else if(Application.loadedLevel==0)
            GameObject.Find("Main Camera").SendMessage("ForanLevelLoad", SendMessageOptions.DontRequireReceiver);
                



    }
    /// <summary>
    /// Unlike AdmobInterstital, this ignores shownOnce and starts no level load itself; when no
    /// interstitial is loaded it hands over to Unity Ads.
    /// </summary>
    public void InterstitialAD()
    {
        if (PlayerPrefs.GetInt("NoAds", 0) == 1)
        {
            return;
        }
        if (interstitial != null && interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            Advertisement.Show();
        }

    }

    /// <summary>
    /// Three-step fallback: the once-per-run interstitial, then a ready Unity Ads video, and only
    /// if neither is available the direct level load in scene 0.
    /// </summary>
    public void AdmobInterstital_Unity()
    {
        // check for ads
        if (PlayerPrefs.GetInt("NoAds", 0) == 1)
        {
            if (Application.loadedLevel == 0) //if in main menu load level
                GameObject.Find("Main Camera").SendMessage("ForanLevelLoad", SendMessageOptions.DontRequireReceiver);
            return;
        }
        // This shares shownOnce with AdmobInterstital, so a show through either one blocks both.
        if (interstitial != null && interstitial.IsLoaded() && !shownOnce)
        {
            shownOnce = true;
            interstitial.Show();

        }
        else if (Advertisement.IsReady())
        {
            Advertisement.Show();
            Debug.Log("showing unity ads");
        }
        else if (Application.loadedLevel == 0)
            GameObject.Find("Main Camera").SendMessage("ForanLevelLoad", SendMessageOptions.DontRequireReceiver);




    }
    public void showNativeAd()
    {
        if (PlayerPrefs.GetInt("NoAds", 0) == 1)
        {
            return;
        }
        if (nativeExpressAdView != null)
            nativeExpressAdView.Show();
    }
	public void hideNativeAd()
	{
        if (nativeExpressAdView != null)
            nativeExpressAdView.Hide();
	}
    public void showAdmobBanner()
    {
        if (PlayerPrefs.GetInt("NoAds", 0) == 1)
        {
            return;
            
        }
        if (bannerView != null)
            bannerView.Show();
    }
    public void HideAdmobbanner()
    {
        if (bannerView != null)
            bannerView.Hide();
    }
    public void HandleOnAdLoaded(object sender, System.EventArgs args)
    {

        MonoBehaviour.print("HandleAdLoaded event received");
    }

    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleOnAdOpened(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleAdOpened event received");
    }

    public void HandleOnAdClosed(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosed event received");
       // Requesting again replaces interstitial with a new object that loads asynchronously, so
       // IsLoaded stays false until it finishes; the scene-0 level load continues the flow that
       // AdmobInterstital started.
       RequestInterstitial();
        if (Application.loadedLevel == 0)
            GameObject.Find("Main Camera").SendMessage("ForanLevelLoad", SendMessageOptions.DontRequireReceiver);
    }

    public void HandleOnAdLeftApplication(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleAdLeftApplication event received");
    }
	/// <summary>
	/// Same choice as InterstitialAD: a loaded interstitial first and Unity Ads otherwise, with no
	/// shownOnce check.
	/// </summary>
	public void Admob_unity()
	{
        if (PlayerPrefs.GetInt("NoAds", 0) == 1)
        {
            return;
        }
        if (interstitial != null && interstitial.IsLoaded())
		{
			interstitial.Show();
		}
		else
		{
			Advertisement.Show();
		}
	}
    /// <summary>
    /// Reverse priority: Unity Ads is used whenever its SDK is initialized, and the interstitial
    /// only when it is not.
    /// </summary>
    public void ShowUnityAdmob()
    {
        if (PlayerPrefs.GetInt("NoAds", 0) == 1)
        {
            return;
        }
        if (Advertisement.isInitialized)
        {
            Advertisement.Show();
        }
        else if (interstitial != null && interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }
}
