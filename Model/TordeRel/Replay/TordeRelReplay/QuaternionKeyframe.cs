/*
 * A rotation sample, kept as four shorts, at a Float16 time.
 */
using ProtoBuf.UnityDataTypes;

namespace TordeRel.Replay.TordeRelReplay
{
	public struct QuaternionKeyframe
	{
		public Float16 time;
		public SerializedQuaternion value;
	}
}
