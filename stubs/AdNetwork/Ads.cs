// Plain stand-in for the ad network SDK (interstitial ads and the offer wall) behind the game's
// AdProvider: no ad is shown, each one asked for is printed and recorded, and the offer wall holds
// pending rewards only where the host's own call puts them.
using System;
using System.Collections.Generic;

namespace AdNetwork
{
    public static class Ads
    {
        static readonly List<int> pendingRewards = new List<int>();

        /// <summary>The ads shown so far, e.g. "interstitial Android Level_Start", "offerwall iOS".</summary>
        public static readonly List<string> shown = new List<string>();

        public static void ShowInterstitial(string placement)
        {
            Show("interstitial " + placement);
        }

        public static void ShowOfferwall(string placement)
        {
            Show("offerwall " + placement);
        }

        /// <summary>Hands each pending offer-wall reward (its coins) to onReward; then none is pending.</summary>
        public static void FirePendingRewards(Action<int> onReward)
        {
            var rewards = pendingRewards.ToArray();
            pendingRewards.Clear();
            foreach (var coins in rewards)
                onReward(coins);
        }

        /// <summary>Host only: the player earned these coins on the offer wall.</summary>
        public static void AddPendingReward(int coins)
        {
            pendingRewards.Add(coins);
        }

        /// <summary>Host only: nothing shown, nothing pending.</summary>
        public static void Reset()
        {
            shown.Clear();
            pendingRewards.Clear();
        }

        static void Show(string ad)
        {
            Console.WriteLine("Ad network: " + ad);
            shown.Add(ad);
        }
    }
}
