/*
 * A colour with four float channels, used by serialized particles.
 */
namespace TordeRel.Replay.TordeRelReplay
{
	public struct SerializedColor
	{
		public float r;
		public float g;
		public float b;
		public float a;
	}
}
