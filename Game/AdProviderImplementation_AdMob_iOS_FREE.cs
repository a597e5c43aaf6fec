/// <summary>
/// Adds no members; all behavior comes from the AdMob iOS base class.
/// </summary>
public class AdProviderImplementation_AdMob_iOS_FREE : AdProviderImplementation_AdMob_iOS
{

}
