/*
 * Phases of a level; leaving Drive for any other one stops replay recording.
 */
namespace TordeRel
{
	public enum LevelState
	{
		StartBuild,
		Build,
		Simulate,
		StartDrive,
		Drive,
		StartReplay,
		Replay,
		LevelFinish,
		LevelFinishReplay
	}
}
