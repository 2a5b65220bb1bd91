// Stand-in for the Google Mobile Ads (AdMob) Unity plugin: no network and nothing shown. Ads load
// at once; the banner keeps whether it is loaded and shown, and an interstitial's Show counts as
// shown and closes at once, raising OnAdClosed.
using System;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition { Top, Bottom }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		public readonly string adUnitId;
		public readonly AdSize size;
		public readonly AdPosition position;
		public bool loaded, shown;

		public BannerView(string adUnitId, AdSize size, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.size = size;
			this.position = position;
		}

		public void LoadAd(AdRequest request) { loaded = true; }
		public void Show() { shown = true; }
		public void Hide() { shown = false; }
	}

	public class InterstitialAd
	{
		// Shows over all interstitials, since a closed one is usually replaced by a new one.
		public static int totalShown;

		public readonly string adUnitId;
		public bool loaded;
		public int shownCount;
		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request) { loaded = true; }
		public bool IsLoaded() { return loaded; }
		// Releases the ad: it can no longer be shown and its listeners are dropped.
		public void Destroy() { loaded = false; OnAdClosed = null; }

		// Shows (if loaded) and is closed at once; a shown ad is used up.
		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			shownCount++;
			totalShown++;
			if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
		}
	}
}
