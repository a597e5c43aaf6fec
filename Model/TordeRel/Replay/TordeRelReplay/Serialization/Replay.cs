/*
 * A recorded replay: one track per object and the sampling interval in seconds.
 */
using System.Collections.Generic;

namespace TordeRel.Replay.TordeRelReplay.Serialization
{
	public sealed class Replay
	{
		public List<GameObjectTrack> gameObjectTracks;
		public float recordingInterval;
	}
}
