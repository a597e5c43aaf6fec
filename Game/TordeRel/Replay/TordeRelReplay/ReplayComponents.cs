using System.Collections.Generic;
using UnityEngine;

namespace TordeRel.Replay.TordeRelReplay
{
	/// <summary>
	/// The recorders of the parts of a game object that its track records.
	/// </summary>
	public class ReplayComponents
	{
		public readonly List<IReplayComponent> replayComponents = new List<IReplayComponent>();

		/// <summary>
		/// audioClips names the clips of recorded audio sources; audio is not recorded here, so it may
		/// be null.
		/// </summary>
		public ReplayComponents(GameObject gameObject, Serialization.GameObjectTrack gameObjectTrack, GameObjectTrackPlayer.RecordingOptions recordingOptions, bool globalTransforms, ReplayAudioClips audioClips)
		{
			if ((recordingOptions & GameObjectTrackPlayer.RecordingOptions.Transform) != 0)
			{
				replayComponents.Add(new TransformReplayComponent(gameObject.transform, gameObjectTrack, globalTransforms));
			}
		}
	}
}
