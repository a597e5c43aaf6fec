namespace TordeRel.Replay.TordeRelReplay
{
	/// <summary>
	/// Records one part of a game object into its track.
	/// </summary>
	public interface IReplayComponent
	{
		void Record(float time);
	}
}
