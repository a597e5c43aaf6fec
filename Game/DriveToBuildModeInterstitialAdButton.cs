/*
 * Clicking this button requests a fullscreen ad tagged with the Drive_To_Build location.
 */
using TordeRel;
using TordeRel.AdProvider;

public class DriveToBuildModeInterstitialAdButton : CSButton
{
    protected override void OnClicked()
    {
        AdProvider.ShowFullscreenAd(AdLocation.Drive_To_Build);
    }
}
