/*
 * Records a transform into a track by appending one position, one rotation and one scale keyframe
 * per Record call, all stamped with the same half-precision time. The constructor gives the track
 * new empty lists, so the three lists always grow together. ReplayPlayer reads them by binary
 * search, which needs Record called with non-decreasing times.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.UnityDataTypes;
using UnityEngine;

namespace TordeRel.Replay.TordeRelReplay
{
	/// <summary>
	/// Records a transform into the track's position, rotation and scale keyframes, in world space or
	/// relative to its parent.
	/// </summary>
	public class TransformReplayComponent : IReplayComponent
	{
		readonly Transform transform;
		readonly SerializedTransform serializedTransform;
		readonly bool globalTransforms;

		public TransformReplayComponent(Transform transform, Serialization.GameObjectTrack gameObjectTrack, bool globalTransforms)
		{
			this.transform = transform;
			this.globalTransforms = globalTransforms;
			// Assigning here drops any keyframes the track already held.
			serializedTransform = gameObjectTrack.transform = new SerializedTransform
			{
				positionKeyframes = new List<StuntsPositionKeyframe>(),
				rotationKeyframes = new List<QuaternionKeyframe>(),
				scaleKeyframes = new List<Vector3Keyframe>()
			};
		}

		public void Record(float time)
		{
			Vector3 position = globalTransforms ? transform.position : transform.localPosition;
			Quaternion rotation = globalTransforms ? transform.rotation : transform.localRotation;
			Vector3 scale = transform.localScale;
			// Half precision coarsens time as it grows: between 64 and 128 seconds, keys fall on
			// steps of 0.0625.
			Float16 key = ToFloat16(time);

			// x keeps full float precision, while y and z are stored in half precision.
			serializedTransform.positionKeyframes.Add(new StuntsPositionKeyframe
			{
				time = key, x = position.x, y = ToFloat16(position.y), z = ToFloat16(position.z)
			});
			serializedTransform.rotationKeyframes.Add(new QuaternionKeyframe
			{
				time = key,
				value = new SerializedQuaternion { x = ToShort(rotation.x), y = ToShort(rotation.y), z = ToShort(rotation.z), w = ToShort(rotation.w) }
			});
			serializedTransform.scaleKeyframes.Add(new Vector3Keyframe
			{
				time = key,
				value = new SerializedVector3 { x = ToFloat16(scale.x), y = ToFloat16(scale.y), z = ToFloat16(scale.z) }
			});
		}

		/// <summary>
		/// Half precision, as the keyframes keep most values.
		/// </summary>
		static Float16 ToFloat16(float value)
		{
			return new Float16 { float16 = BitConverter.HalfToUInt16Bits((Half)value) };
		}

		/// <summary>
		/// A quaternion component (-1 to 1) in fixed point.
		/// </summary>
		static short ToShort(float value)
		{
			// 1 maps to 32767 and -1 to -32767, and ReplayPlayer divides by the same factor.
			return (short)Math.Round(value * short.MaxValue);
		}
	}
}
