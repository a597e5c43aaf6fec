using System;
using System.Collections;

namespace TordeRel.Replay
{
	/// <summary>
	/// Loads the replay savegame the player chose into the replay player.
	/// </summary>
	public class ReplaySavegameLoader : InitializationBehaviour
	{
		ReplaySavegameStorage replaySavegameStorage;
		ReplayPlayer replayPlayer;

		public event Action<ReplaySavegame> Loaded;

		protected override IEnumerable AwakeEx()
		{
			yield return WaitAll(base.AwakeEx(), GetService(out replaySavegameStorage), GetService(out replayPlayer));
		}

		public void Load(ReplaySavegame replaySavegame)
		{
			replayPlayer.replay = replaySavegameStorage.Load(replaySavegame);

			if (Loaded != null)
			{
				Loaded(replaySavegame);
			}
		}
	}
}
