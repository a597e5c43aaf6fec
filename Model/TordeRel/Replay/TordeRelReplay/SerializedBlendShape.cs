/*
 * Keyframed weight of one blend shape of a skinned mesh.
 */
using System.Collections.Generic;

namespace TordeRel.Replay.TordeRelReplay
{
	public sealed class SerializedBlendShape
	{
		public List<FloatKeyframe> weightKeyframes;
	}
}
