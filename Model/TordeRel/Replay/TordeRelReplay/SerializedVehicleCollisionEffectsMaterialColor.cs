/*
 * Keyframed colour of the vehicle collision effects material.
 */
using System.Collections.Generic;

namespace TordeRel.Replay.TordeRelReplay
{
	public sealed class SerializedVehicleCollisionEffectsMaterialColor
	{
		public List<ColorKeyframe> colorKeyframes;
	}
}
