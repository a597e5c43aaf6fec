/// <summary>
/// Adds no members; all behavior comes from the AdMob Android base class.
/// </summary>
public class AdProviderImplementation_AdMob_Android_FREE : AdProviderImplementation_AdMob_Android
{

}
