/*
 * A colour with four byte channels, used by colour keyframes.
 */
namespace TordeRel.Replay.TordeRelReplay
{
	public struct SerializedColor32
	{
		public byte r;
		public byte g;
		public byte b;
		public byte a;
	}
}
