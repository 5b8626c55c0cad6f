using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests
{
    readonly admobController ads;

    public AdsTests()
    {
        Engine.Reset();
        ads = Program.MainMenu();
    }

    /// <summary>
    /// A misspelt name gives a null FieldInfo, so GetValue throws, and a field of another type
    /// fails the cast.
    /// </summary>
    T Field<T>(string name) => (T)typeof(admobController).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(ads);

    [Fact]
    public void NoAdsSkipsEveryAdAndTheMenuStillLoadsTheLevel()
    {
        // Set before the first frame, so start-up already sees NoAds and no banner view is made.
        PlayerPrefs.SetInt("NoAds", 1);
        Engine.Frame(0.25f);
        int shown = Advertisement.shown;
        ads.InterstitialAD();
        ads.Admob_unity();
        ads.ShowUnityAdmob();
        ads.showAdmobBanner();
        Assert.Null(Field<BannerView>("bannerView"));
        Assert.Equal(shown, Advertisement.shown);
        ads.AdmobInterstital_Unity();
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void OneInterstitialPerInstanceThenTheMenuLoadsTheLevel()
    {
        Engine.Frame(0.25f);
        InterstitialAd first = Field<InterstitialAd>("interstitial");
        ads.AdmobInterstital();
        Assert.False(first.IsLoaded());
        Assert.Equal(1, Application.loadedLevel);

        // Back in the menu the kept object stays and the scene's copy removes itself.
        Application.LoadLevel(0);
        // The == operator counts a destroyed object as null, so this shows the new scene copy
        // destroyed itself. The next line's bool conversion shows the kept one still lives.
        Assert.True(Program.MainMenu() == null);
        Assert.True(ads);
        InterstitialAd second = Field<InterstitialAd>("interstitial");
        ads.AdmobInterstital();
        // The kept controller already showed its one interstitial, so the new one stays loaded
        // while the level still loads.
        Assert.True(second.IsLoaded());
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void FailedAdmobLoadFallsBackToUnityAds()
    {
        ads.interstitialId = "";
        Engine.Frame(0.25f);
        int shown = Advertisement.shown;
        ads.AdmobInterstital_Unity();
        ads.InterstitialAD();
        ads.Admob_unity();
        ads.ShowUnityAdmob();
        // Four calls give four Unity ads, and this path loads no level.
        Assert.Equal(shown + 4, Advertisement.shown);
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void AdsTurnedOffInTheInspectorStillLetTheMenuLoadTheLevel()
    {
        ads.useBanner = ads.useInterstitial = ads.useNative = false;
        Engine.Frame(0.25f);
        ads.showAdmobBanner();
        ads.showNativeAd();
        ads.AdmobInterstital();
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void BannerShowsOnLoadNativeAdStartsHiddenAndBothCanBeShownAndHidden()
    {
        Engine.Frame(0.25f);
        BannerView banner = Field<BannerView>("bannerView");
        NativeExpressAdView native = Field<NativeExpressAdView>("nativeExpressAdView");
        Assert.True(banner.shown);
        Assert.False(native.shown);
        ads.HideAdmobbanner();
        ads.showNativeAd();
        Assert.False(banner.shown);
        Assert.True(native.shown);
        ads.showAdmobBanner();
        ads.hideNativeAd();
        Assert.True(banner.shown);
        Assert.False(native.shown);
    }

    [Fact]
    public void ShopBuysNoAdsOnlyWhenTheStorePays()
    {
        Engine.Frame(0.25f);
        purchaseAssistant shop = GameObject.Find("Shop").GetComponent<purchaseAssistant>();
        shop.purchase("NoAds");
        Assert.Equal(0, PlayerPrefs.GetInt("NoAds", 0));

        UnityEngine.Purchasing.Store.paid = true;
        shop.purchase("NoAds");
        Assert.Equal(1, PlayerPrefs.GetInt("NoAds", 0));
        ads.AdmobInterstital();
        Assert.True(Field<InterstitialAd>("interstitial").IsLoaded());
    }
}
