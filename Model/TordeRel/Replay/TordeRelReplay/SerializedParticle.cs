/*
 * One particle in a snapshot: vectors and most scalars as Float16, the colour in full floats, and
 * the random seed as a plain uint.
 */
using ProtoBuf.UnityDataTypes;

namespace TordeRel.Replay.TordeRelReplay
{
	public sealed class SerializedParticle
	{
		public SerializedVector3 position;
		public Float16 rotation;
		public Float16 size;
		public Float16 startLifetime;
		public Float16 lifetime;
		public SerializedColor color;
		public SerializedVector3 axisOfRotation;
		public uint randomSeed;
		public SerializedVector3 velocity;
		public Float16 angularVelocity;
	}
}
