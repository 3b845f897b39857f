/*
 * Wraps the GleyMobileAds Advertisements singleton in a MonoBehaviour that is created the first
 * time Instance is read and kept across scene loads. That first read builds a GameObject, attaches
 * this component and initializes the ad system. Start then shows a top banner. Every public method
 * except RemoveAds checks that an ad is ready, logs any exception and swallows it instead of
 * throwing. Rewarded-video results come back through a private handler that calls the caller's
 * callback stored in a field.
 */
using GleyMobileAds;
using UnityEngine;
using UnityEngine.Events;
public class AdsManager : MonoBehaviour
{
    /// <summary>
    /// Set to OnInterstitialClosed just before each interstitial is shown, then handed to the ad
    /// call as its close handler.
    /// </summary>
    UnityAction interstitialClosed;
    /// <summary>
    /// Callback from the most recent ShowRewardedVideo call; a later call overwrites it before the
    /// earlier ad reports back.
    /// </summary>
    private System.Action<bool> onRewardedVideoComplete;
    private static GameObject go;
    private static AdsManager instance;
    public static AdsManager Instance
    {
        get
        {
            try
            {
                // Runs only on the first access. DontDestroyOnLoad keeps the object alive, so
                // later accesses reuse the same instance even after a scene change.
                if (instance == null)
                {
                    go = new GameObject();
                    go.name = "MobieAdsScripts";
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<AdsManager>();
                    // Initialize is called only after the component exists, so it runs once,
                    // together with the creation.
                    Advertisements.Instance.Initialize();
                }
                return instance;
            }
            catch(System.Exception ex)
            {
                Debug.Log(ex.Message);
                // Any failure here returns null, so callers that write Instance.Method() would
                // then throw a NullReferenceException.
                return null;
            }
        }
    }
    private void Start()
    {
        try
        {
            // Unity calls this once the created component is active, so a banner is requested soon
            // after the manager first appears.
            Instance.ShowBanner();
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }
    Advertiser GetAdvertiser(SupportedAdvertisers supportedAdvertiser)
    {
        try
        {
            // Find returns null when no advertiser matches. ShowInterstitial treats that as a
            // reason to show nothing.
            return Advertisements.Instance.GetAllAdvertisers().Find(a => a.advertiser == supportedAdvertiser);
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
            return null;
        }
    }
    void OnInterstitialClosed()
    {
        Debug.Log("Interstitial has been closed.");
    }
    /// <summary>
    /// Displays a Banner at the top of the screen
    /// </summary>
    public void ShowBanner()
    {
        try
        {
            // When no banner is loaded, nothing is shown and no retry is scheduled.
            if (Advertisements.Instance.IsBannerAvailable())
            {
                Advertisements.Instance.ShowBanner(BannerPosition.TOP, BannerType.Banner);
            }
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }
    /// <summary>
    /// Displays a SmartBanner at the bottom of the screen
    /// </summary>
    public void ShowSmartBanner()
    {
        try
        {
            if (Advertisements.Instance.IsBannerAvailable())
            {
                Advertisements.Instance.ShowBanner(BannerPosition.BOTTOM, BannerType.SmartBanner);
            }
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }
    /// <summary>
    /// Displays an Interstitial ad
    /// </summary>
    /// <param name="supportedAdvertiser">If null, default advertisement system will be used: to force a network use 'SupportedAdvertisers.NETWORK_NAME'</param>
    public void ShowInterstitial(SupportedAdvertisers? supportedAdvertiser = null)
    {
        try
        {
            // When a network is named, its script is called directly without an availability
            // check. When none is given, the default system is asked first whether an interstitial
            // is ready.
            if (supportedAdvertiser != null)
            {
                Advertiser advertiser = GetAdvertiser((SupportedAdvertisers)supportedAdvertiser);
                if (advertiser != null)
                {
                    interstitialClosed = OnInterstitialClosed;
                    advertiser.advertiserScript.ShowInterstitial(interstitialClosed);
                }
            }
            else
            {
                if (Advertisements.Instance.IsInterstitialAvailable())
                {
                    interstitialClosed = OnInterstitialClosed;
                    Advertisements.Instance.ShowInterstitial(interstitialClosed);
                }
            }
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }
    /// <summary>
    /// Destroys the banner
    /// </summary>
    public void HideBanner()
    {
        try
        {
            Advertisements.Instance.HideBanner();
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }
    /// <summary>
    /// Displays a rewarded video ad
    /// </summary>
    /// <param name="onRewardedVideoComplete">reward function to be called </param>
    public void ShowRewardedVideo(System.Action<bool> onRewardedVideoComplete)
    {
        try
        {
            if (Advertisements.Instance.IsRewardVideoAvailable())
            {
                this.onRewardedVideoComplete = onRewardedVideoComplete;
                // Passes this class's handler rather than the caller's, so the stored callback is
                // reached only through the null check below.
                Advertisements.Instance.ShowRewardedVideo(OnRewardedVideoComplete);
            }
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }
    void OnRewardedVideoComplete(bool completed)
    {
        try
        {
            if (onRewardedVideoComplete != null)
            {
                // The completed flag is passed on unchanged.
                onRewardedVideoComplete(completed);
            }
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }
    /// <summary>
    /// Removes all ads
    /// </summary>
    public void RemoveAds()
    {
        
        // There is no try/catch here, so unlike the other methods, any exception reaches the
        // caller.
        Advertisements.Instance.RemoveAds(true);
    }
}
