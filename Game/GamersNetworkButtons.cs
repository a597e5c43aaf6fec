/*
 * Four small UI behaviours: three buttons that pass a click straight to a GamersNetwork call, and
 * a visibility rule that shows its element only on iOS.
 */
using TordeRel.GamersNetwork;
using UnityEngine;
using TordeRel;

public class AchievementsButton : CSButton
{
    protected override void OnClicked()
    {
        GamersNetwork.ShowAchievements();
    }
}

public class GamersNetworkLogOutButton : CSButton
{
    protected override void OnClicked()
    {
        GamersNetwork.Logout();
    }
}

public class IsIosGamersNetworkVisibility : Visibility
{
    protected override void OnServiceChanged()
    {
        base.OnServiceChanged();

        // The platform check runs again each time the service changes, after the base handling.
        SetVisible(PlatformHelper.GetPlatform(Application.platform) == PlatformHelper.Platform.IOS);
    }
}

public class LeaderboardsButton : CSButton
{
    protected override void OnClicked()
    {
        GamersNetwork.ShowLeaderboard(null);
    }
}
