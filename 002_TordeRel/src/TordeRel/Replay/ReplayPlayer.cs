using System;
using System.Collections;
using System.Linq;
using UnityEngine;

namespace TordeRel.Replay
{
	/// <summary>
	/// Plays its replay over the recorded time span, from the first key of its tracks to the last,
	/// and reports the end. The game's pause holds it.
	/// </summary>
	public class ReplayPlayer : InitializationBehaviour, IReplayPlayer
	{
		Pauser pauser;
		bool isStarted;
		float time;
		float endTime;

		public event Action EndReached;

		/// <summary>
		/// The replay to play: the run's recording or a loaded one.
		/// </summary>
		public TordeRelReplay.Serialization.Replay replay { get; set; }

		public bool isPlaying
		{
			get { return isStarted && !isHeld; }
		}

		public bool isPaused
		{
			get { return isStarted && isHeld; }
		}

		bool isHeld
		{
			get { return pauser != null && pauser.isPaused; }
		}

		protected override IEnumerable AwakeEx()
		{
			yield return WaitAll(base.AwakeEx(), TryGetService(out pauser));
		}

		public void Play()
		{
			var tracks = replay.gameObjectTracks.Where(track => track.hasKeyframes).ToList();
			time = tracks.Min(track => track.firstKey);
			endTime = tracks.Max(track => track.lastKey);
			isStarted = true;
		}

		public void Stop()
		{
			isStarted = false;
		}

		void Update()
		{
			if (!isPlaying)
			{
				return;
			}

			time += Time.deltaTime;
			if (time >= endTime)
			{
				isStarted = false;
				if (EndReached != null)
				{
					EndReached();
				}
			}
		}
	}
}
