// Stand-in for the Google Mobile Ads plug-in, which is not rebuilt: no network, an ad with a unit id loads at once.
using System;

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		public static void Initialize(string appId) { Console.WriteLine($"initialized {appId}"); }
	}

	public class AdSize { public static readonly AdSize SmartBanner = new(); }

	public enum AdPosition { Bottom }

	public class AdRequest { public class Builder { public AdRequest Build() => new(); } }

	public class Reward : EventArgs { }

	public class BannerView
	{
		readonly string id;
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize size, AdPosition position) { id = adUnitId; this.position = position; }

		/// <summary>
		/// Requests nothing here, while the real plug-in starts loading a banner.
		/// </summary>
		public void LoadAd(AdRequest request) { }

		public void Show() { Console.WriteLine($"banner {id} shown at {position}"); }

		public void Hide() { Console.WriteLine($"banner {id} hidden"); }

		public void Destroy() { }
	}

	public class FullScreenAd
	{
		static FullScreenAd onScreen;
		string loaded;
		public event EventHandler<EventArgs> OnAdClosed;

		/// <summary>
		/// Loading finishes at once, with no request sent, and fails only for a null or empty unit
		/// id; the real plug-in loads over the network, asynchronously.
		/// </summary>
		protected void Load(string adUnitId) { loaded = string.IsNullOrEmpty(adUnitId) ? null : adUnitId; }

		public bool IsLoaded() => loaded != null;

		public void Show()
		{
			Console.WriteLine($"{GetType().Name} {loaded} shown");
			loaded = null;
			onScreen = this;
		}

		// The viewer's call: closes the full-screen ad on screen, watched to the end or not.
		public static void Close(bool watched)
		{
			var ad = onScreen;
			onScreen = null;
			if (watched)
				ad?.Rewarded();
			ad?.OnAdClosed?.Invoke(ad, EventArgs.Empty);
		}

		protected virtual void Rewarded() { }
	}

	public class InterstitialAd : FullScreenAd
	{
		readonly string id;

		public InterstitialAd(string adUnitId) { id = adUnitId; }

		public void LoadAd(AdRequest request) { Load(id); }

		public void Destroy() { }
	}

	public class RewardBasedVideoAd : FullScreenAd
	{
		public static RewardBasedVideoAd Instance { get; } = new();
		public event EventHandler<Reward> OnAdRewarded;

		public void LoadAd(AdRequest request, string adUnitId) { Load(adUnitId); }

		protected override void Rewarded() { OnAdRewarded?.Invoke(this, new Reward()); }
	}
}
