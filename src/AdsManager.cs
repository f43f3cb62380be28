/*
 * Shows full-screen ads through Appodeal and reports ad lifecycle events from Heyzap display
 * listeners as analytics screen hits. Awake keeps one instance alive across scene loads. Start
 * then turns on caching for both ad types, initializes Appodeal, requests an interstitial and
 * registers the two listeners. Each display method checks which ad type is loaded and shows it,
 * falling back to the other type.
 */
using UnityEngine;
using AppodealAds.Unity.Api;

public class AdsManager : MonoBehaviour {

    private const int InterstitialAdType = 1;
    private const int VideoAdType = 128;
    /// <summary>
    /// Auto-caching and initialization cover both interstitial and video ads.
    /// </summary>
    private const int AutoCacheAdTypes = InterstitialAdType | VideoAdType;

    public static AdsManager AdManager;
    private static HZInterstitialAd.AdDisplayListener interstitialDisplayListener;
    private static HZVideoAd.AdDisplayListener videoDisplayListener;

    /// <summary>
    /// Maps each interstitial state string to its own screen hit. The checks are independent, so a
    /// state matching none of the five strings sends nothing.
    /// </summary>
    HZInterstitialAd.AdDisplayListener listenerInter = new HZInterstitialAd.AdDisplayListener((string adState, string adTag) =>
    {
        if( adState.Equals("available"))
        {
            Analytics.gua.sendAppScreenHit("Heyzap - Interst Loaded");
        }

        if( adState.Equals("show"))
        {
            Analytics.gua.sendAppScreenHit("Heyzap - Interst Shown");
        }

        if( adState.Equals("hide"))
        {
            Analytics.gua.sendAppScreenHit("Heyzap - Interst Closed");
        }

        if( adState.Equals("click"))
        {
            Analytics.gua.sendAppScreenHit("Heyzap - Interst Clicked");
        }

        if( adState.Equals("failed"))
        {
            Analytics.gua.sendAppScreenHit("Heyzap - Interst Failed To Load");
        }
    });

    /// <summary>
    /// Same mapping as the interstitial listener, but with video-labelled screen names.
    /// </summary>
    HZVideoAd.AdDisplayListener listenerVids = new HZVideoAd.AdDisplayListener((string adState, string adTag) =>
    {
        if (adState.Equals("available"))
        {
            Analytics.gua.sendAppScreenHit("Heyzap - Video Loaded");
        }

        if (adState.Equals("show"))
        {
            Analytics.gua.sendAppScreenHit("Heyzap - Video Shown");
        }

        if (adState.Equals("hide"))
        {
            Analytics.gua.sendAppScreenHit("Heyzap - Video Closed");
        }

        if (adState.Equals("click"))
        {
            Analytics.gua.sendAppScreenHit("Heyzap - Video Clicked");
        }

        if (adState.Equals("failed"))
        {
            Analytics.gua.sendAppScreenHit("Heyzap - Video Failed To Load");
        }
    });

    /// <summary>
    /// Prefers an interstitial and falls back to a video. If neither is loaded, nothing is shown
    /// and no request is made.
    /// </summary>
    public void DisplayInterstitial()
    {
            if (Appodeal.isLoaded(InterstitialAdType))
            {
                Appodeal.show(InterstitialAdType);
            }
            else if (Appodeal.isLoaded(VideoAdType))
            {
                Appodeal.show(VideoAdType);
            }
    }

    /// <summary>
    /// Prefers a video and falls back to an interstitial, the reverse order of DisplayInterstitial.
    /// </summary>
    public void DisplayVideo()
    {
        if (Appodeal.isLoaded(VideoAdType))
        {
            Appodeal.show(VideoAdType);
        }
        else if (Appodeal.isLoaded(InterstitialAdType))
        {
            Appodeal.show(InterstitialAdType);
        }
    }

    /// <summary>
    /// Same body as DisplayVideo: video first, interstitial as fallback.
    /// </summary>
    public void DisplayMenuHeyzapInterstitial()
    {
        if (Appodeal.isLoaded(VideoAdType))
        {
            Appodeal.show(VideoAdType);
        }
        else if (Appodeal.isLoaded(InterstitialAdType))
        {
            Appodeal.show(InterstitialAdType);
        }
    }

    public void Awake()
    {
        // The first instance becomes the shared AdManager and survives scene changes. Any later
        // instance destroys its own GameObject, so only one manager registers listeners.
        if (AdManager == null)
        {
            DontDestroyOnLoad(gameObject);
            AdManager = this;
        }
        else if (AdManager != this)
        {
            Destroy(gameObject);
        }
    }

    public void Start () {

        // The mask is 1 | 128 = 129, so a single call covers both interstitial and video.
        Appodeal.setAutoCache(AutoCacheAdTypes, true);
       string appKey = "YOUR_APPODEAL_APP_KEY";
        Appodeal.initialize(appKey, AutoCacheAdTypes);
        // Requested right after initialize. Nothing is shown here unless Appodeal already has an
        // interstitial ready.
        Appodeal.show(InterstitialAdType);
        HZInterstitialAd.setDisplayListener(listenerInter);
        HZVideoAd.setDisplayListener(listenerVids);

    }


    public void Update () {

        
    }
}
