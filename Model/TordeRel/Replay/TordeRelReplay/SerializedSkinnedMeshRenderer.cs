/*
 * A skinned mesh's blend shapes, each with its own weight keyframes.
 */
using System.Collections.Generic;

namespace TordeRel.Replay.TordeRelReplay
{
	public sealed class SerializedSkinnedMeshRenderer
	{
		public List<SerializedBlendShape> blendShapes;
	}
}
