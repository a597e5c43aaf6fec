/// <summary>
/// Version tag stored with a saved bridge; the members carry the explicit numbers 1, 3, 4 and 5.
/// </summary>
public sealed class BridgeSaveDataHeader
{
	public Version version;

	public enum Version
	{
		V_1 = 1,
		V_3 = 3,
		V_4 = 4,
		V_5 = 5
	}
}
