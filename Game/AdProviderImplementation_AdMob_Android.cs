/// <summary>
/// The AdMob ads of the Android build.
/// </summary>
public class AdProviderImplementation_AdMob_Android : AdProviderImplementation_AdMob
{
	public AdProviderImplementation_AdMob_Android() : base("Android")
	{
	}
}
