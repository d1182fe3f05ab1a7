/*
 * Shows Google Mobile Ads: a bottom banner that is requested and shown at Start, and an
 * interstitial. Other handlers preload the interstitial with RequestInterstitial, and game-end
 * code shows it with ShowInterstitial. The first ShowAdmob found in the scene serves as the shared
 * Instance. Every ad event handler only prints a message to the console.
 */
using UnityEngine;

using GoogleMobileAds.Api;
using System;

public class ShowAdmob : MonoBehaviour
{

    private BannerView bannerView;
    private InterstitialAd interstitial;

    public string adUnitID;
    public string interUnitID;
	
	/// <summary>
	/// Cached on the first use of Instance. FindObjectOfType returns null when the scene has no
	/// ShowAdmob, so the next call searches again.
	/// </summary>
	private static ShowAdmob mInstance = null;
	public static ShowAdmob Instance
    {
        get
        {
			if (mInstance == null)
            {
				mInstance = FindObjectOfType(typeof(ShowAdmob)) as ShowAdmob;
            }
			return mInstance;
        }
    }

    // Use this for initialization
    void Start()
    {
        // Both requests run before bannerView.Show, which needs the banner object that
        // RequestBanner creates.
        RequestBanner();
        RequestInterstitial();

        bannerView.Show();

    }

    // Update is called once per frame
    void Update()
    {
	
    }

    private void RequestBanner()
    {
        bannerView = new BannerView(adUnitID, AdSize.Banner, AdPosition.Bottom);

        bannerView.AdLoaded += HandleAdLoaded;
        bannerView.AdFailedToLoad += HandleAdFailedToLoad;
        bannerView.AdOpened += HandleAdOpened;
        bannerView.AdClosing += HandleAdClosing;
        bannerView.AdClosed += HandleAdClosed;
        bannerView.AdLeftApplication += HandleAdLeftApplication;

        AdRequest request = new AdRequest.Builder().Build();

        bannerView.LoadAd(request);
    }

    /// <summary>
    /// Creates a new InterstitialAd on every call and overwrites the field, so only the latest
    /// request can be shown.
    /// </summary>
    public void RequestInterstitial()
    {
        interstitial = new InterstitialAd(interUnitID);

        interstitial.AdLoaded += HandleInterstitialLoaded;
        interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.AdOpened += HandleInterstitialOpened;
        interstitial.AdClosing += HandleInterstitialClosing;
        interstitial.AdClosed += HandleInterstitialClosed;
        interstitial.AdLeftApplication += HandleInterstitialLeftApplication;

        interstitial.LoadAd(createAdRequest());
    }

    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder()
            .Build();

    }

    /// <summary>
    /// Shows the interstitial loaded before, without checking IsLoaded, then requests the next.
    /// </summary>
    public void ShowInter()
    {
        interstitial.Show();
        RequestInterstitial();
    }

    public void DestroyInter()
    {
        interstitial.Destroy();
    }

    /// <summary>
    /// Shows the loaded interstitial on about half the calls, since Random.Range(0, 2) returns 0 or
    /// 1. Nothing is shown while loading is unfinished, and no new request is made here.
    /// </summary>
    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            if (UnityEngine.Random.Range(0, 2) == 0)
            {
                interstitial.Show();
            }
        }
        else
        {

        }
    }

    #region AdMob
    /// <summary>
    /// Banner callbacks, attached in RequestBanner; each one only logs.
    /// </summary>
    public void HandleAdLoaded(object sender, EventArgs args)
    {
        print("HandleAdLoaded event received.");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    void HandleAdClosing(object sender, EventArgs args)
    {
        print("HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        print("HandleAdLeftApplication event received");
    }
    #endregion

    #region interstitial callback handlers

    /// <summary>
    /// Interstitial callbacks, attached in RequestInterstitial; each one only logs.
    /// </summary>
    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        print("HandleInterstitialLoaded event received.");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        print("HandleInterstitialOpened event received");
    }

    void HandleInterstitialClosing(object sender, EventArgs args)
    {
        print("HandleInterstitialClosing event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        print("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        print("HandleInterstitialLeftApplication event received");
    }
    #endregion

}
