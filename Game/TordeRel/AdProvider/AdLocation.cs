namespace TordeRel.AdProvider
{
	/// <summary>
	/// The places in the game where a full-screen ad is shown.
	/// </summary>
	public enum AdLocation
	{
		Drive_To_Build,
		Level_Start
	}
}
