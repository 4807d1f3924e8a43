// Stand-in for the Google Mobile Ads plug-in, with no network: LoadAd makes an ad loaded, Show logs
// the ad unit shown and unloads it (an unloaded ad shows nothing), a shown rewarded video raises
// OnAdRewarded, and Destroy logs the banner taken off the screen.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        public class Builder
        {
            /// <summary>
            /// These ignore their arguments and Build returns an empty request, unlike the plug-in,
            /// whose builder stores them in the request.
            /// </summary>
            public Builder AddTestDevice(string deviceId) => this;
            public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment) => this;
            public Builder AddExtra(string key, string value) => this;
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Top }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class Ad
    {
        protected string adUnitId;
        protected bool loaded;

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Debug.Log("Ad shown: " + adUnitId);
            Shown();
        }

        protected virtual void Shown() { }
    }

    public class BannerView : Ad
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request) => loaded = true;

        public void Destroy()
        {
            loaded = false;
            Debug.Log("Ad destroyed: " + adUnitId);
        }
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request) => loaded = true;
    }

    public class RewardBasedVideoAd : Ad
    {
        static RewardBasedVideoAd instance;

        public static RewardBasedVideoAd Instance => instance ?? (instance = new RewardBasedVideoAd());

        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = adUnitId;
            loaded = true;
        }

        /// <summary>
        /// The reward is fixed here; the plug-in passes the type and amount set for the ad unit.
        /// </summary>
        protected override void Shown() => OnAdRewarded?.Invoke(this, new Reward { Type = "reward", Amount = 1 });
    }
}
