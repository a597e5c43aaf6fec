/*
 * A sound's audio item and looping flag, with pitch and volume keyframed over time.
 */
using System.Collections.Generic;

namespace TordeRel.Replay.TordeRelReplay
{
	public sealed class SerializedAudioSource
	{
		public string audioItem;
		public List<FloatKeyframe> pitchKeyframes;
		public List<FloatKeyframe> volumeKeyframes;
		public bool isLooping;
	}
}
