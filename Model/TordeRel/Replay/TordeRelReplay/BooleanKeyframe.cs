/*
 * A boolean sample at a time; unlike most keyframes, its time is a full float.
 */
namespace TordeRel.Replay.TordeRelReplay
{
	public struct BooleanKeyframe
	{
		public float time;
		public bool value;
	}
}
