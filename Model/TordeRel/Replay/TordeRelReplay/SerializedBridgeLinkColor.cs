/*
 * A bridge link's type and flags, with its colour keyframed over the replay.
 */
using System.Collections.Generic;

namespace TordeRel.Replay.TordeRelReplay
{
	public sealed class SerializedBridgeLinkColor
	{
		public bool isBatchable;
		public bool isTrack;
		public BridgeLinkType bridgeLinkType;
		public List<ColorKeyframe> colorKeyframes;
	}
}
