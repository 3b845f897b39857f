/*
 * Checks the ads manager singleton and the elevator crush collider against the stubbed plugin and
 * engine. The ads tests share the static Advertisements.Instance, and xUnit builds a new test
 * object for each test, so the constructor resets that state every time. Results are read from the
 * stub's fields, from the captured console output, and from the collider's private fxPlayed field
 * through reflection.
 */
using System.IO;
using System.Reflection;
using GleyMobileAds;
using UnityEngine;
using Xunit;

// Every test starts with one network configured, ads not removed and no banner shown.
public class AdsManagerTests
{
    readonly Advertisements ads = Advertisements.Instance;

    public AdsManagerTests()
    {
        // A new Advertiser also creates a new AdvertiserScript, so interstitial counts start at
        // zero in every test.
        ads.advertisers.Clear();
        ads.advertisers.Add(new Advertiser(SupportedAdvertisers.Admob));
        ads.adsRemoved = false;
        ads.banner = null;
    }

    [Fact]
    public void InstanceIsOneInitializedManagerWhoseStartShowsTopBanner()
    {
        // Both calls must return the same object, and creating it is expected to initialize the
        // plugin and name its game object.
        AdsManager manager = AdsManager.Instance;
        Assert.Same(manager, AdsManager.Instance);
        Assert.Equal("MobieAdsScripts", manager.gameObject.name);
        Assert.True(ads.initialized);
        // Start is found by reflection, as the engine would call it. The stub stores the banner as
        // position then type, which gives "TOP Banner".
        manager.gameObject.SendMessage("Start");
        Assert.Equal("TOP Banner", ads.banner);
    }

    [Fact]
    public void SmartBannerShowsAtBottomAndHideTakesItAway()
    {
        AdsManager.Instance.ShowSmartBanner();
        Assert.Equal("BOTTOM SmartBanner", ads.banner);
        AdsManager.Instance.HideBanner();
        Assert.Null(ads.banner);
    }

    [Fact]
    public void InterstitialsShowOnTheirNetworkAndEachCloseIsLoggedOnce()
    {
        StringWriter log = new StringWriter();
        // Debug.Log in the stub writes to Console, so redirecting Console captures the close
        // messages.
        System.Console.SetOut(log);
        AdvertiserScript admob = ads.advertisers[0].advertiserScript;
        AdsManager.Instance.ShowInterstitial();
        // AppLovin is not configured yet, so no interstitial is shown and Admob's count stays at
        // 1.
        AdsManager.Instance.ShowInterstitial(SupportedAdvertisers.AppLovin);
        Assert.Equal(1, admob.interstitials);
        ads.advertisers.Add(new Advertiser(SupportedAdvertisers.AppLovin));
        AdsManager.Instance.ShowInterstitial(SupportedAdvertisers.AppLovin);
        Assert.Equal(1, ads.advertisers[1].advertiserScript.interstitials);
        Assert.Equal(1, admob.interstitials);
        // Two closes are expected: one for Admob and one for the configured AppLovin. Split
        // returns one more piece than there are matches, which is why 1 is subtracted.
        Assert.Equal(2, log.ToString().Split("Interstitial has been closed.").Length - 1);
    }

    [Fact]
    public void RewardedVideoTellsTheCallerWhetherItWasWatched()
    {
        // Checking both values means a hard-coded result cannot pass, and the nullable result
        // stays null if the callback never runs.
        foreach (bool watched in new[] { true, false })
        {
            ads.videoWatched = watched;
            bool? result = null;
            AdsManager.Instance.ShowRewardedVideo(completed => result = completed);
            Assert.Equal(watched, result);
        }
    }

    [Fact]
    public void AfterRemoveAdsNoBannerOrInterstitialIsShown()
    {
        // Neither show call may change the banner or the Admob count after this. The constructor
        // clears adsRemoved again, so later tests are not affected.
        AdsManager.Instance.RemoveAds();
        AdsManager.Instance.ShowBanner();
        AdsManager.Instance.ShowInterstitial();
        Assert.Null(ads.banner);
        Assert.Equal(0, ads.advertisers[0].advertiserScript.interstitials);
    }
}

public class ElevatorCrushColliderTests
{
    [Fact]
    public void PlayerEnteringSetsFlagWhichOnlyALaterExitClears()
    {
        GameObject elevator = new GameObject();
        ElevatorCrushCollider crush = elevator.AddComponent<ElevatorCrushCollider>();
        // fxPlayed is private, so it is read through reflection. If the field were renamed,
        // GetField would return null.
        FieldInfo fxPlayed = typeof(ElevatorCrushCollider).GetField("fxPlayed", BindingFlags.Instance | BindingFlags.NonPublic);
        // This object has an FPSPlayer but not the Player tag, so the flag must stay unset; the
        // tag is what counts.
        GameObject other = new GameObject { tag = "Untagged" };
        other.AddComponent<FPSPlayer>();
        elevator.SendMessage("OnTriggerEnter", other.AddComponent<Collider>());
        Assert.False((bool)fxPlayed.GetValue(crush));

        GameObject player = new GameObject { tag = "Player" };
        player.AddComponent<FPSPlayer>();
        Collider body = player.AddComponent<Collider>();
        // The player enters at 10 s. An exit at 10.5 s keeps the flag, and an exit at 11.5 s
        // clears it, so the cut-off lies between 0.5 s and 1.5 s after entering.
        Time.time = 10f;
        elevator.SendMessage("OnTriggerEnter", body);
        Assert.True((bool)fxPlayed.GetValue(crush));
        Time.time = 10.5f;
        elevator.SendMessage("OnTriggerExit", body);
        Assert.True((bool)fxPlayed.GetValue(crush));
        Time.time = 11.5f;
        elevator.SendMessage("OnTriggerExit", body);
        Assert.False((bool)fxPlayed.GetValue(crush));
    }
}
