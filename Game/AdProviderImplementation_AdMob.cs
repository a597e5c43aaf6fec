using System;
using AdNetwork;
using TordeRel.AdProvider;

/// <summary>
/// The game's ads on the AdMob network, under the placements of one platform.
/// </summary>
public class AdProviderImplementation_AdMob
{
	readonly string platformName;

	protected AdProviderImplementation_AdMob(string platformName)
	{
		this.platformName = platformName;
	}

	public void ShowFullscreenAd(AdLocation location)
	{
		Ads.ShowInterstitial(platformName + " " + location);
	}

	public void ShowOfferwall()
	{
		Ads.ShowOfferwall(platformName);
	}

	public void FirePendingOfferwallEvents(Action<int> onCoins)
	{
		Ads.FirePendingRewards(onCoins);
	}
}
