/*
 * A transform's keyframed position, rotation and scale, each kept in its own compact keyframe
 * type.
 */
using System.Collections.Generic;

namespace TordeRel.Replay.TordeRelReplay
{
	public sealed class SerializedTransform
	{
		public List<StuntsPositionKeyframe> positionKeyframes;
		public List<QuaternionKeyframe> rotationKeyframes;
		public List<Vector3Keyframe> scaleKeyframes;
	}
}
