/*
 * A float sample at a time, with both stored as Float16.
 */
using ProtoBuf.UnityDataTypes;

namespace TordeRel.Replay.TordeRelReplay
{
	public struct FloatKeyframe
	{
		public Float16 time;
		public Float16 value;
	}
}
