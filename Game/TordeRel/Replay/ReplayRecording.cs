/*
 * Once its services are found, it starts recording on the drive run's Started event and stops on
 * any transition out of Drive. Starting builds one track and recorder per tracked object, gives
 * the new replay to the player at once, and takes a sample at time zero. Update then samples each
 * interval until stopping drops the recorders, which leaves the replay with the player.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TordeRel.Replay.TordeRelReplay;
using UnityEngine;

namespace TordeRel.Replay
{
	/// <summary>
	/// Records the scene's tracked objects into a new replay at its recording interval, from the start
	/// of a drive run until the level leaves Drive, and hands the replay to the player.
	/// </summary>
	public class ReplayRecording : InitializationBehaviour
	{
		public List<GameObject> trackedObjects = new List<GameObject>();
		public float recordingInterval = 0.04f;
		public GameObjectTrackPlayer.RecordingOptions recordingOptions = GameObjectTrackPlayer.RecordingOptions.Transform;

		LevelStateMachine levelStateMachine;
		DriveModeRun driveModeRun;
		ReplayPlayer replayPlayer;

		TordeRelReplay.Serialization.Replay replay;
		List<GameObjectTrackRecorder> recorders;
		float startTime;
		float lastRecordTime;

		public event Action BeforeStarted;

		protected override IEnumerable AwakeEx()
		{
			yield return WaitAll(
				base.AwakeEx(),
				GetService(out levelStateMachine),
				GetService(out driveModeRun),
				GetService(out replayPlayer));

			driveModeRun.Started += StartRecording;
			foreach (LevelState state in Enum.GetValues(typeof(LevelState)))
			{
				if (state != LevelState.Drive)
				{
					levelStateMachine.Add(new LevelStateMachineTransitionAction(LevelState.Drive, state, StopRecording));
				}
			}
		}

		void StartRecording()
		{
			if (BeforeStarted != null)
			{
				BeforeStarted();
			}

			replay = new TordeRelReplay.Serialization.Replay
			{
				gameObjectTracks = new List<TordeRelReplay.Serialization.GameObjectTrack>(),
				recordingInterval = recordingInterval
			};
			recorders = new List<GameObjectTrackRecorder>();
			foreach (var trackedObject in trackedObjects)
			{
				var track = new TordeRelReplay.Serialization.GameObjectTrack();
				replay.gameObjectTracks.Add(track);
				recorders.Add(new GameObjectTrackRecorder(trackedObject, track, recordingOptions, true));
			}
			replayPlayer.replay = replay;

			startTime = Time.time;
			Record(0);
		}

		void StopRecording()
		{
			recorders = null;
		}

		void Update()
		{
			// Times are seconds since the run began, and each sample waits a full interval after
			// the last actual one. With 0.04 and a frame landing at 0.05, the following sample
			// needs 0.09, so late frames push the schedule back. The interval is read from the
			// replay, so changing recordingInterval mid-run affects only the next recording.
			if (recorders != null && Time.time - startTime >= lastRecordTime + replay.recordingInterval)
			{
				Record(Time.time - startTime);
			}
		}

		void Record(float time)
		{
			lastRecordTime = time;
			foreach (var recorder in recorders)
			{
				recorder.Record(time);
			}
		}
	}
}
