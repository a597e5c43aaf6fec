/*
 * Which of three instance kinds a track belongs to, with fixed stored values.
 */
namespace TordeRel.Replay.TordeRelReplay.Serialization
{
	public enum InstanceType
	{
		Game = 0,
		Editor = 1,
		Static = 2
	}
}
