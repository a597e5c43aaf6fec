/// <summary>
/// Whether the named level package is unlocked in the profile.
/// </summary>
public sealed class SerializedLevelPackage
{
	public string package;
	public bool isUnlocked;
}
