using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf.UnityDataTypes;
using TordeRel.Replay.TordeRelReplay;
using UnityEngine;

namespace TordeRel.Replay
{
	/// <summary>
	/// Plays its replay over the recorded time span, from the first key of its tracks to the last,
	/// moving one replay instance per track as its keys say, and reports the end. The game's pause
	/// holds it.
	/// </summary>
	public class ReplayPlayer : InitializationBehaviour, IReplayPlayer
	{
		Pauser pauser;
		bool isStarted;
		float time;
		float endTime;
		List<TordeRelReplay.Serialization.GameObjectTrack> tracks;
		readonly List<GameObject> instances = new List<GameObject>();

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
			DestroyInstances();
			tracks = replay.gameObjectTracks.Where(track => track.hasKeyframes).ToList();
			foreach (var track in tracks)
			{
				var instance = new GameObject(GameObjectHelper.GetInstanceName(track.prefabId));
				instance.transform.SetParent(ReplayInstanceParents.levelInstanceParent.transform);
				instances.Add(instance);
			}
			time = tracks.Min(track => track.firstKey);
			endTime = tracks.Max(track => track.lastKey);
			isStarted = true;
			MoveInstances();
		}

		public void Stop()
		{
			isStarted = false;
			DestroyInstances();
		}

		void DestroyInstances()
		{
			foreach (var instance in instances)
			{
				Destroy(instance);
			}
			instances.Clear();
		}

		/// <summary>
		/// Sets each instance's transform from its track's last keys at or before the play time.
		/// </summary>
		void MoveInstances()
		{
			for (int i = 0; i < tracks.Count; i++)
			{
				var serializedTransform = tracks[i].transform;
				if (serializedTransform == null || serializedTransform.positionKeyframes.Count == 0)
				{
					continue;
				}

				var transform = instances[i].transform;
				var position = KeyAt(serializedTransform.positionKeyframes, key => key.time);
				transform.position = new Vector3(position.x, ToFloat(position.y), ToFloat(position.z));
				var rotation = KeyAt(serializedTransform.rotationKeyframes, key => key.time).value;
				transform.rotation = new Quaternion(ToFloat(rotation.x), ToFloat(rotation.y), ToFloat(rotation.z), ToFloat(rotation.w));
				var scale = KeyAt(serializedTransform.scaleKeyframes, key => key.time).value;
				transform.localScale = new Vector3(ToFloat(scale.x), ToFloat(scale.y), ToFloat(scale.z));
			}
		}

		/// <summary>
		/// The last key at or before the play time, or the first key before it starts. The keys are
		/// in time order, as they were recorded, so a binary search finds it.
		/// </summary>
		T KeyAt<T>(List<T> keys, Func<T, Float16> keyTime)
		{
			int low = 0, high = keys.Count - 1;
			while (low < high)
			{
				int middle = (low + high + 1) / 2;
				if (ToFloat(keyTime(keys[middle])) <= time)
				{
					low = middle;
				}
				else
				{
					high = middle - 1;
				}
			}
			return keys[low];
		}

		/// <summary>
		/// Half precision, as TransformReplayComponent writes most values.
		/// </summary>
		static float ToFloat(Float16 value)
		{
			return (float)BitConverter.UInt16BitsToHalf(value.float16);
		}

		/// <summary>
		/// A quaternion component in fixed point.
		/// </summary>
		static float ToFloat(short value)
		{
			return (float)value / short.MaxValue;
		}

		void Update()
		{
			if (!isPlaying)
			{
				return;
			}

			time += Time.deltaTime;
			MoveInstances();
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
