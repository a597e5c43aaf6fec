using System;
using UnityEngine;

namespace TordeRel.AdProvider
{
	/// <summary>
	/// The game's ads: full-screen ads at their locations and the offer wall, through the
	/// implementation of the platform it runs on (iOS or Android; other platforms show no ads).
	/// </summary>
	public static class AdProvider
	{
		static readonly AdProviderImplementation_AdMob iOS = new AdProviderImplementation_AdMob_iOS_FREE();
		static readonly AdProviderImplementation_AdMob android = new AdProviderImplementation_AdMob_Android_FREE();

		/// <summary>
		/// Raised with the coins of each offer-wall reward that arrives.
		/// </summary>
		public static event Action<int> OfferwallCoinsReceived;

		static AdProviderImplementation_AdMob Implementation
		{
			get
			{
				switch (Application.platform)
				{
					case RuntimePlatform.IPhonePlayer: return iOS;
					case RuntimePlatform.Android: return android;
					default: return null;
				}
			}
		}

		public static void ShowFullscreenAd(AdLocation location)
		{
			Implementation?.ShowFullscreenAd(location);
		}

		public static void ShowOfferwall()
		{
			Implementation?.ShowOfferwall();
		}

		/// <summary>
		/// Delivers the offer-wall rewards the network still holds, each through OfferwallCoinsReceived.
		/// </summary>
		public static void FirePendingOfferwallEvents()
		{
			Implementation?.FirePendingOfferwallEvents(coins => OfferwallCoinsReceived?.Invoke(coins));
		}
	}
}
