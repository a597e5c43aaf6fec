/*
 * A position sample whose x keeps a full float while time, y and z are Float16.
 */
using ProtoBuf.UnityDataTypes;

namespace TordeRel.Replay.TordeRelReplay
{
	public struct StuntsPositionKeyframe
	{
		public Float16 time;
		public float x;
		public Float16 y;
		public Float16 z;
	}
}
