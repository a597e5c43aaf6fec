using AdNetwork;
using AppStore;
using SignInService;
using TordeRel.AdProvider;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class StoreAndAdsTests : SceneTest
{
    public StoreAndAdsTests()
    {
        // xUnit makes a new instance for each test, so the static logs and state are cleared
        // before every test.
        Ads.Reset();
        PlayerAccount.Reset();
    }

    static void Click(Component button)
    {
        // A new PointerEventData has the left button, which Button requires before it invokes its
        // onClick.
        button.GetComponent<Button>().OnPointerClick(new PointerEventData(null));
    }

    /// <summary>
    /// The template is set before the component is added, so the component finds the {value}
    /// placeholder when it starts.
    /// </summary>
    static Text AddText<T>(string template) where T : Component
    {
        var text = Add<Text>("Text");
        text.text = template;
        text.gameObject.AddComponent<T>();
        return text;
    }

    [Theory]
    [InlineData(RuntimePlatform.IPhonePlayer, "iOS")]
    [InlineData(RuntimePlatform.Android, "Android")]
    public void AdButtonsShowTheirAdsThroughThePlatformsImplementation(RuntimePlatform platform, string name)
    {
        Host.platform = platform;
        OfferwallButton offerwall = null;
        DriveToBuildModeInterstitialAdButton interstitial = null;
        Host.LoadScene("Level", () =>
        {
            offerwall = Add<OfferwallButton>("Offerwall");
            interstitial = Add<DriveToBuildModeInterstitialAdButton>("Interstitial");
        });
        Host.Frame();

        Click(offerwall);
        Click(interstitial);

        // Each entry records the kind of ad and the platform, and the interstitial also its
        // placement.
        Assert.Equal(new[] { "offerwall " + name, "interstitial " + name + " Drive_To_Build" }, Ads.shown);
    }

    [Fact]
    public void LevelStartInterstitialAdShowsOncePerObject()
    {
        Host.platform = RuntimePlatform.Android;
        LevelStartInterstitialAd ad = null;
        Host.LoadScene("Level", () => ad = Add<LevelStartInterstitialAd>("Ad"));
        Host.Frame();
        // Disabling and re-enabling the same object must not show the ad a second time.
        ad.gameObject.SetActive(false);
        ad.gameObject.SetActive(true);
        Host.Frame();
        Assert.Single(Ads.shown);

        // A new ad object shows its interstitial once more, which gives two entries in total.
        Add<LevelStartInterstitialAd>("Next level ad");
        Host.Frame();
        Assert.Equal(new[] { "interstitial Android Level_Start", "interstitial Android Level_Start" }, Ads.shown);
    }

    [Theory]
    [InlineData(new int[0], "0")]
    [InlineData(new[] { 50, 25 }, "75")]
    public void FiringPendingOfferwallEventsShowsTheReceivedCoins(int[] pendingRewards, string coins)
    {
        Host.platform = RuntimePlatform.Android;
        foreach (var reward in pendingRewards)
            Ads.AddPendingReward(reward);
        Text text = null;
        FirePendingOfferwallEventsButton button = null;
        Host.LoadScene("Level", () =>
        {
            Add<Offerwall>("Offerwall");
            text = AddText<OfferwallReceivedCoinsText>("You got {value} coins");
            button = Add<FirePendingOfferwallEventsButton>("Fire");
        });
        Host.Frame();
        // Before the click the text shows 0 even though rewards are pending; only firing them adds
        // them.
        Assert.Equal("You got 0 coins", text.text);

        Click(button);

        Assert.Equal("You got " + coins + " coins", text.text);
    }

    [Fact]
    public void ARestoreOnTheUnpaidStoreLeavesThePurchasersError()
    {
        PurchaserErrorBinding binding = null;
        RestorePurchasesButton button = null;
        Host.LoadScene("Store", () =>
        {
            Add<TordeRel.Purchaser>("Purchaser");
            binding = Add<PurchaserErrorBinding>("Error");
            button = Add<RestorePurchasesButton>("Restore");
        });
        Host.Frame();
        // No error is bound before anything is tried.
        Assert.Null(binding.Data);

        Click(button);

        // A restore on a store with nothing bought leaves the nothingToRestore error on the
        // purchaser.
        Assert.Equal(Store.nothingToRestore, binding.Data);
    }

    [Fact]
    public void GamersNetworkButtonsShowAchievementsAndLeaderboardsAndLogOut()
    {
        AchievementsButton achievements = null;
        LeaderboardsButton leaderboards = null;
        GamersNetworkLogOutButton logOut = null;
        Host.LoadScene("Menu", () =>
        {
            achievements = Add<AchievementsButton>("Achievements");
            leaderboards = Add<LeaderboardsButton>("Leaderboards");
            logOut = Add<GamersNetworkLogOutButton>("Log out");
        });
        Host.Frame();

        Click(achievements);
        Click(leaderboards);
        // The player is signed in by the time both buttons have been clicked, so the log-out below
        // has a session to end.
        Assert.True(PlayerAccount.isSignedIn);
        Click(logOut);

        Assert.Equal(new[] { "achievements", "leaderboard all" }, PlayerAccount.shown);
        Assert.False(PlayerAccount.isSignedIn);
    }

    [Fact]
    public void CoinPackageCoinsTextShowsTheCoinsOfTheBoundPackage()
    {
        TestBinding<CoinPackageConfiguration> binding = null;
        Text text = null;
        Host.LoadScene("Store", () =>
        {
            binding = Add<TestBinding<CoinPackageConfiguration>>("Package");
            // The configuration is parsed from a one-row table with id, cost and coins columns.
            binding.Data = new CoinPackageConfiguration(ConfigurationTests.Row("id,cost,coins\ncoins_small,199,500"));
            text = AddText<CoinPackageCoinsText>("{value} coins");
        });
        Host.Frame();
        Assert.Equal("500 coins", text.text);

        // Changing the bound data updates the text at once, without another frame.
        binding.Data = new CoinPackageConfiguration(ConfigurationTests.Row("id,cost,coins\ncoins_big,999,3000"));

        Assert.Equal("3000 coins", text.text);
    }

    /// <summary>
    /// The editor on macOS counts as not iOS.
    /// </summary>
    [Theory]
    [InlineData(RuntimePlatform.IPhonePlayer, true)]
    [InlineData(RuntimePlatform.Android, false)]
    [InlineData(RuntimePlatform.OSXEditor, false)]
    public void TheIosGamersNetworkObjectShowsOnIosOnly(RuntimePlatform platform, bool visible)
    {
        Host.platform = platform;
        GameObject gameCenter = null;
        Host.LoadScene("Menu", () => gameCenter = Add<IsIosGamersNetworkVisibility>("Game center").gameObject);
        Host.Frame();

        Assert.Equal(visible, gameCenter.activeSelf);
    }
}
