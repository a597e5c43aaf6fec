/*
 * Requests the Level_Start fullscreen ad the first time this component is enabled.
 */
using TordeRel;
using TordeRel.AdProvider;

public class LevelStartInterstitialAd : InitializationBehaviour
{
    bool hasShown;

    protected override void OnEnableEx()
    {
        base.OnEnableEx();
        
        // hasShown belongs to this instance and is never reset, so enabling it again shows no
        // further ad.
        if(!hasShown)
        {
            AdProvider.ShowFullscreenAd(AdLocation.Level_Start);
            
            hasShown = true;
        }
    }
}
