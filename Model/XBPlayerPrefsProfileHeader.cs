/// <summary>
/// Version tag stored with saved player preferences; Original is its only member.
/// </summary>
public sealed class XBPlayerPrefsProfileHeader
{
	public Version version;

	public enum Version
	{
		Original = 1
	}
}
