/*
 * A renderer's enabled keyframes and lightmap data; the index starts at 65535 unless set.
 */
using System.Collections.Generic;

namespace TordeRel.Replay.TordeRelReplay
{
	public sealed class SerializedRenderer
	{
		public List<BooleanKeyframe> isEnabledKeyframes;
		public int lightmapIndex = 65535;
		public SerializedVector4 lightmapScaleOffset;
	}
}
