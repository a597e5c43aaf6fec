/// <summary>
/// Version tag stored with a saved profile; Version1 is its only member.
/// </summary>
public sealed class SerializedProfileHeader
{
	public Version version;

	public enum Version
	{
		Version1 = 1
	}
}
