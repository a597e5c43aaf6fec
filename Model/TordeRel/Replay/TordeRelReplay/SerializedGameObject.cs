/*
 * An object's name and keyframes of whether it is active.
 */
using System.Collections.Generic;

namespace TordeRel.Replay.TordeRelReplay
{
	public sealed class SerializedGameObject
	{
		public List<BooleanKeyframe> isActiveKeyframes;
		public string name;
	}
}
