// Stand-in for the Admob ad network (GoogleMobileAds.Api): no network, no timers. Loading makes an
// ad loaded at once and raises OnAdLoaded; Show records the show. The enums of the API are the
// ones in src/GoogleMobileAds/Api.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		public static void Initialize(string appId) { Debug.Log("Admob initialized for " + appId); }

		public static void SetiOSAppPauseOnBackground(bool pause) { }
	}

	public class AdRequest
	{
		public class Builder
		{
			public Builder AddTestDevice(string deviceId) { return this; }

			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize
	{
		public static readonly AdSize IABBanner = new AdSize();
	}

	public class Reward : EventArgs
	{
		public string Type { get; set; }
		public double Amount { get; set; }
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class AdErrorEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class CustomNativeEventArgs : EventArgs { }

	/// <summary>What every ad unit shares: its id, whether it is loaded, how often it was shown.</summary>
	public abstract class AdUnit
	{
		public readonly string adUnitId;
		protected bool loaded;
		public int shows;
		public event EventHandler<EventArgs> OnAdLoaded;

		protected AdUnit(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
		}

		public bool IsLoaded() { return loaded; }

		public virtual void Show()
		{
			Debug.Log("Admob shows " + adUnitId);
			shows++;
		}

		public void Destroy() { loaded = false; }
	}

	public class BannerView : AdUnit
	{
		public bool isVisible;

		public BannerView(string adUnitId, AdSize size, AdPosition position) : base(adUnitId) { }

		public override void Show()
		{
			base.Show();
			isVisible = true;
		}

		public void Hide() { isVisible = false; }
	}

	/// <summary>A full-screen ad: once shown it is no longer loaded until requested again.</summary>
	public class InterstitialAd : AdUnit
	{
		public InterstitialAd(string adUnitId) : base(adUnitId) { }

		public override void Show()
		{
			base.Show();
			loaded = false;
		}
	}

	/// <summary>A rewarded ad: showing it to its end earns the reward.</summary>
	public class RewardedAd : AdUnit
	{
		public event EventHandler<Reward> OnUserEarnedReward;

		public RewardedAd(string adUnitId) : base(adUnitId) { }

		public override void Show()
		{
			base.Show();
			loaded = false;
			if (OnUserEarnedReward != null) OnUserEarnedReward(this, new Reward { Type = "reward", Amount = 1 });
		}
	}
}
