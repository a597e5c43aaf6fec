/*
 * A 3D vector with each component stored as Float16.
 */
using ProtoBuf.UnityDataTypes;

namespace TordeRel.Replay.TordeRelReplay
{
	public struct SerializedVector3
	{
		public Float16 x;
		public Float16 y;
		public Float16 z;
	}
}
