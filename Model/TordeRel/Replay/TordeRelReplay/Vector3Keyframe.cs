/*
 * A Float16 vector sample at a Float16 time, used for scale.
 */
using ProtoBuf.UnityDataTypes;

namespace TordeRel.Replay.TordeRelReplay
{
	public struct Vector3Keyframe
	{
		public Float16 time;
		public SerializedVector3 value;
	}
}
