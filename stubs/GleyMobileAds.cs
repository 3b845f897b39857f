// Plain stand-in for the mobile ads plugin: an ad service that reaches no network.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace GleyMobileAds
{
    public enum SupportedAdvertisers { Admob, AppLovin }
    public enum BannerPosition { TOP, BOTTOM }
    public enum BannerType { Banner, SmartBanner }
    public class AdvertiserScript
    {
        public string network;
        public int interstitials;
        public void ShowInterstitial(UnityAction interstitialClosed)
        {
            interstitials++;
            Debug.Log("Interstitial shown on " + network);
            interstitialClosed();
        }
    }
    public class Advertiser
    {
        public SupportedAdvertisers advertiser;
        public AdvertiserScript advertiserScript;
        public Advertiser(SupportedAdvertisers advertiser)
        {
            this.advertiser = advertiser;
            advertiserScript = new AdvertiserScript { network = advertiser.ToString() };
        }
    }
    public class Advertisements
    {
        public static readonly Advertisements Instance = new Advertisements();
        // Configured by the host; the first one is the default network.
        public List<Advertiser> advertisers = new List<Advertiser>();
        public bool initialized;
        public bool adsRemoved;
        // Whether a rewarded video is watched to the end; the host sets it.
        public bool videoWatched;
        // Position and type of the banner shown, null when none is.
        public string banner;
        public void Initialize()
        {
            initialized = true;
        }
        public List<Advertiser> GetAllAdvertisers()
        {
            return advertisers;
        }
        public bool IsRewardVideoAvailable()
        {
            return initialized && advertisers.Count > 0;
        }
        public bool IsInterstitialAvailable()
        {
            return IsRewardVideoAvailable() && !adsRemoved;
        }
        public bool IsBannerAvailable()
        {
            return IsInterstitialAvailable();
        }
        public void ShowBanner(BannerPosition position, BannerType type)
        {
            banner = position + " " + type;
            Debug.Log("Banner shown: " + banner);
        }
        public void HideBanner()
        {
            banner = null;
        }
        public void ShowInterstitial(UnityAction interstitialClosed)
        {
            advertisers[0].advertiserScript.ShowInterstitial(interstitialClosed);
        }
        public void ShowRewardedVideo(System.Action<bool> completeMethod)
        {
            completeMethod(videoWatched);
        }
        public void RemoveAds(bool remove)
        {
            adsRemoved = remove;
            if (remove)
            {
                HideBanner();
            }
        }
    }
}
