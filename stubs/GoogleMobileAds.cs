// Stand-in for the AdMob plug-in, an ad service: no network and nothing drawn. A view only keeps
// whether it is shown; an interstitial loads when it has an ad unit id, and closes as soon as it opens.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api;

public static class MobileAds {
    public static void Initialize(string appId) { }
}

public class AdRequest {
    public class Builder {
        public AdRequest Build() => new AdRequest();
    }
}

public class AdSize {
    public static readonly AdSize Banner = new AdSize(320, 50);
    public AdSize(int width, int height) { }
}

public enum AdPosition { Top, TopLeft }

// A loaded view shows itself, as AdMob's do.
public class AdView {
    public bool shown { get; private set; }
    public void LoadAd(AdRequest request) => Show();
    public void Show() {
        shown = true;
        Debug.Log(GetType().Name + " shown");
    }
    public void Hide() {
        shown = false;
        Debug.Log(GetType().Name + " hidden");
    }
}

public class BannerView : AdView {
    public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
}

public class NativeExpressAdView : AdView {
    public NativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position) { }
}

public class AdFailedToLoadEventArgs : EventArgs {
    public string Message;
}

public class InterstitialAd {
    string adUnitId;
    bool loaded;
    public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed;
    public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

    public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
    public void LoadAd(AdRequest request) {
        loaded = !string.IsNullOrEmpty(adUnitId);
        if (loaded)
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        else
            OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "no ad unit id" });
    }
    public bool IsLoaded() => loaded;
    // The ad is used up; the player closes it at once.
    public void Show() {
        if (!loaded)
            return;
        loaded = false;
        OnAdOpening?.Invoke(this, EventArgs.Empty);
        OnAdClosed?.Invoke(this, EventArgs.Empty);
    }
}
