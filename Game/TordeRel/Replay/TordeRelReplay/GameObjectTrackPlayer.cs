using System;

namespace TordeRel.Replay.TordeRelReplay
{
	/// <summary>
	/// The playing side of a game object's track; it names what a recording takes.
	/// </summary>
	public static class GameObjectTrackPlayer
	{
		/// <summary>
		/// The parts of a game object that its track records.
		/// </summary>
		[Flags]
		public enum RecordingOptions
		{
			Transform = 1
		}
	}
}
