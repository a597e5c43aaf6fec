/// <summary>
/// The AdMob ads of the iOS build.
/// </summary>
public class AdProviderImplementation_AdMob_iOS : AdProviderImplementation_AdMob
{
	public AdProviderImplementation_AdMob_iOS() : base("iOS")
	{
	}
}
