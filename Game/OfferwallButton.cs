/*
 * Clicking this button asks AdProvider to open the offerwall.
 */
using TordeRel;
using TordeRel.AdProvider;

public class OfferwallButton : CSButton
{
    protected override void OnClicked()
    {
        AdProvider.ShowOfferwall();
    }
}
