using System;

namespace TordeRel.Replay
{
	/// <summary>
	/// A saved replay: the id of its file, the run's score and when it was written (UTC).
	/// </summary>
	public class ReplaySavegame
	{
		public readonly string id;
		public readonly int score;
		public readonly DateTime lastWriteTime;

		public ReplaySavegame(SerializedReplaySavegame serializedReplaySavegame)
		{
			id = serializedReplaySavegame.id;
			score = serializedReplaySavegame.score;
			lastWriteTime = new DateTime(serializedReplaySavegame.lastWriteTimeTicks, DateTimeKind.Utc);
		}
	}
}
