/*
 * Clicking this button asks AdProvider to fire its pending offerwall events.
 */
using TordeRel;
using TordeRel.AdProvider;

public class FirePendingOfferwallEventsButton : CSButton
{
    protected override void OnClicked()
    {
        AdProvider.FirePendingOfferwallEvents();
    }
}
