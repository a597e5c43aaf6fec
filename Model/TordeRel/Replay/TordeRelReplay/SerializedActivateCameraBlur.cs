/*
 * Boolean keyframes of the camera blur state over a replay.
 */
using System.Collections.Generic;

namespace TordeRel.Replay.TordeRelReplay
{
	public sealed class SerializedActivateCameraBlur
	{
		public List<BooleanKeyframe> isBlurredKeyframes;
	}
}
