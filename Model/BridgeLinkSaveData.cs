/*
 * One saved bridge link: its type, two end points and track mode.
 */
using ProtoBuf.UnityDataTypes;

public sealed class BridgeLinkSaveData
{
	public BridgeLinkType linkType;
	public float2 posFrom;
	public float2 posTo;
	public BuildTrackMode isTrack;
}
