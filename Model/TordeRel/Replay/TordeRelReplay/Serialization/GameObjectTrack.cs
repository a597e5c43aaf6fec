/*
 * Everything a replay stores about one object: an optional root track and prefab id, its instance
 * type, the first and last key times, and one block per recorded component kind.
 */
namespace TordeRel.Replay.TordeRelReplay.Serialization
{
	public sealed class GameObjectTrack
	{
		public GameObjectTrack rootTrack;
		public string prefabId;
		/// <summary>
		/// NaN marks a track with no keyframes yet; hasKeyframes tests only firstKey.
		/// </summary>
		public float firstKey = float.NaN;
		public float lastKey = float.NaN;
		public InstanceType instanceType;
		public SerializedGameObject gameObject;
		public SerializedTransform transform;
		public SerializedBridgeLinkColor bridgeLinkColor;
		public SerializedRenderer renderer;
		public SerializedUiText uiText;
		public SerializedSkinnedMeshRenderer skinnedMeshRenderer;
		public SerializedParticleSystem particleSystem;
		public SerializedVehicleCollisionEffectsMaterialColor vehicleCollisionEffectsMaterialColor;
		public SerializedActivateCameraBlur activateCameraBlur;
		public SerializedAudioSource audioSource;

		public bool hasKeyframes => !float.IsNaN(firstKey);
	}
}
