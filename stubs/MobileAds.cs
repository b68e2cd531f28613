// Stand-in for the Mobile Ads plug-in (GoogleMobileAds.Api): these machines reach no ad network. A load
// fails without an app ID from MobileAds.Initialize or without an ad unit ID; else it hands on a test ad
// whose headline names its ad unit.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        internal static string appId;

        public static void Initialize(string appId) => MobileAds.appId = appId;
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class UnifiedNativeAdEventArgs : EventArgs
    {
        public UnifiedNativeAd nativeAd;
    }

    public class AdLoader
    {
        readonly string adUnitId;

        AdLoader(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public event EventHandler<UnifiedNativeAdEventArgs> OnUnifiedNativeAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// The handlers run at once inside LoadAd in this stub, while the real plug-in raises them
        /// later, when the network answers.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            string problem = string.IsNullOrEmpty(adUnitId) ? "No ad unit ID" : string.IsNullOrEmpty(MobileAds.appId) ? "Mobile Ads is not initialized" : null;
            if (problem != null)
            {
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = problem });
            }
            else
            {
                OnUnifiedNativeAdLoaded?.Invoke(this, new UnifiedNativeAdEventArgs { nativeAd = new UnifiedNativeAd(adUnitId) });
            }
        }

        public class Builder
        {
            readonly string adUnitId;

            public Builder(string adUnitId)
            {
                this.adUnitId = adUnitId;
            }

            public Builder ForUnifiedNativeAd() => this;

            public AdLoader Build() => new AdLoader(adUnitId);
        }
    }

    public class UnifiedNativeAd
    {
        readonly string adUnitId;
        readonly Texture2D icon = new Texture2D(128, 128);
        readonly Texture2D adChoicesLogo = new Texture2D(32, 32);

        internal UnifiedNativeAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public string GetHeadlineText() => "Test ad of " + adUnitId;

        /// <summary>
        /// A fixed text in this stub, while a real ad carries its advertiser's own call to action.
        /// </summary>
        public string GetCallToActionText() => "Install";

        public Texture2D GetIconTexture() => icon;

        public Texture2D GetAdChoicesLogoTexture() => adChoicesLogo;

        public bool RegisterIconImageGameObject(GameObject gameObject) => gameObject != null;

        public bool RegisterAdChoicesLogoGameObject(GameObject gameObject) => gameObject != null;

        public bool RegisterHeadlineTextGameObject(GameObject gameObject) => gameObject != null;

        public bool RegisterCallToActionGameObject(GameObject gameObject) => gameObject != null;
    }
}
