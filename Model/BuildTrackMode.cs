/// <summary>
/// Track mode of a bridge link, stored in BridgeLinkSaveData.isTrack.
/// </summary>
public enum BuildTrackMode
{
	Single,
	Odd,
	Multiple
}
