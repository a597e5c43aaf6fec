/*
 * An array of particle states at one Float16 time.
 */
using ProtoBuf.UnityDataTypes;

namespace TordeRel.Replay.TordeRelReplay
{
	public struct ParticlesKeyframe
	{
		public Float16 time;
		public SerializedParticle[] value;
	}
}
