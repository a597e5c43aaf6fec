using System;
using System.IO;
using UnityEngine;

namespace TordeRel.Replay
{
	/// <summary>
	/// The saved replays: the replay of a savegame is the file named by its id in the Replays folder of
	/// the persistent data, written with BridgeConstructorSerializer.
	/// </summary>
	public class ReplaySavegameStorage : MonoBehaviour
	{
		static readonly BridgeConstructorSerializer serializer = new BridgeConstructorSerializer();

		public event Action Loaded;

		public TordeRelReplay.Serialization.Replay Load(ReplaySavegame replaySavegame)
		{
			TordeRelReplay.Serialization.Replay replay;
			using (var stream = File.OpenRead(Path.Combine(Application.persistentDataPath, "Replays", replaySavegame.id)))
			{
				replay = (TordeRelReplay.Serialization.Replay)serializer.Deserialize(stream, null, typeof(TordeRelReplay.Serialization.Replay));
			}

			if (Loaded != null)
			{
				Loaded();
			}
			return replay;
		}
	}
}
