using System;

namespace TordeRel.Replay
{
	/// <summary>
	/// Plays a replay.
	/// </summary>
	public interface IReplayPlayer
	{
		event Action EndReached;

		bool isPlaying { get; }
		bool isPaused { get; }

		void Play();
		void Stop();
	}
}
