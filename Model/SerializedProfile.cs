/*
 * The player's whole saved profile: package and level progress, statistics and tutorial states.
 * Coin counts, purchases, the full-version flag, offerwall totals by key and the rating click are
 * all kept as HackerSafeInt.
 */
using System.Collections.Generic;
using ProtoBuf.UnityDataTypes;

public sealed class SerializedProfile
{
	public List<SerializedLevelPackage> serializedLevelPackages;
	public List<SerializedLevel> serializedLevels;
	public HackerSafeInt coins;
	public HackerSafeInt coinPackagesPurchased;
	public HackerSafeInt coinsPurchased;
	public HackerSafeInt isFullVersion;
	public SerializedStatistics statistics;
	public List<SerializedTutorialState> tutorialStates;
	public HackerSafeInt offerwallReceivedCount;
	public Dictionary<string, HackerSafeInt> totalOfferwallCoins;
	public HackerSafeInt ratingButtonClicked;
}
