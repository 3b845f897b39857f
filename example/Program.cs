/*
 * Drives the ads manager and the elevator crush collider by hand on the stubbed engine, logging
 * each step to the console.
 */
using GleyMobileAds;
using UnityEngine;

// Plays the engine's part: starts the ads manager, calls each of its jobs, then runs an elevator's crush zone.
static class Program
{
    static void Main()
    {
        // The stub shows interstitials on advertisers[0], so at least one network must be
        // configured first.
        Advertisements.Instance.advertisers.Add(new Advertiser(SupportedAdvertisers.Admob));
        Advertisements.Instance.videoWatched = true;
        AdsManager ads = AdsManager.Instance;
        ads.gameObject.SendMessage("Start");
        ads.ShowSmartBanner();
        ads.ShowInterstitial();
        // AppLovin is not configured here, so the tests expect nothing to be shown for it.
        ads.ShowInterstitial(SupportedAdvertisers.AppLovin);
        ads.ShowRewardedVideo(watched => Debug.Log("Reward granted: " + watched));
        ads.HideBanner();
        ads.RemoveAds();

        GameObject player = new GameObject { tag = "Player" };
        player.AddComponent<FPSPlayer>();
        Collider body = player.AddComponent<Collider>();
        GameObject elevator = new GameObject();
        elevator.AddComponent<ElevatorCrushCollider>();
        elevator.SendMessage("OnTriggerEnter", body);
        // This is 1.5 s after entering, which is late enough for the exit to clear the crush flag,
        // as the tests show.
        Time.time += 1.5f;
        elevator.SendMessage("OnTriggerExit", body);
    }
}
