/*
 * A rotation stored as four shorts instead of floats.
 */
namespace TordeRel.Replay.TordeRelReplay
{
	public struct SerializedQuaternion
	{
		public short x;
		public short y;
		public short z;
		public short w;
	}
}
