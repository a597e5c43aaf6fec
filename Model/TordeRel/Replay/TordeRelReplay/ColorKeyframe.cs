/*
 * A 32-bit colour sample at a Float16 time.
 */
using ProtoBuf.UnityDataTypes;

namespace TordeRel.Replay.TordeRelReplay
{
	public struct ColorKeyframe
	{
		public Float16 time;
		public SerializedColor32 value;
	}
}
