/*
 * A particle system's recorded snapshots, one keyframe per capture time.
 */
using System.Collections.Generic;

namespace TordeRel.Replay.TordeRelReplay
{
	public sealed class SerializedParticleSystem
	{
		public List<ParticlesKeyframe> particlesKeyframes;
	}
}
