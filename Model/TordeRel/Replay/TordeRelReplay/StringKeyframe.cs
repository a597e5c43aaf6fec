/*
 * A text value at a Float16 time.
 */
using ProtoBuf.UnityDataTypes;

namespace TordeRel.Replay.TordeRelReplay
{
	public struct StringKeyframe
	{
		public Float16 time;
		public string value;
	}
}
