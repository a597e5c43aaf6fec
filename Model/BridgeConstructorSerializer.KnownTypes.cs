/*
 * Builds, once per process, a static lookup from each listed type to a dense integer index for the
 * BridgeConstructorSerializer type model. The static constructor runs before the class is first
 * used and fills the table with 51 entries, numbered 0 through 50 in listing order. The entries
 * cover save data, replay keyframes and serialized components, numeric helper types, enums and
 * nested Version enums, and one KeyValuePair of string to HackerSafeInt. Other code in the partial
 * class can read the table, and nothing in this constructor changes it after the last add.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;
using ProtoBuf.Serializers;
using ProtoBuf.Meta;
using ProtoBuf.UnityDataTypes;
using TordeRel;
using TordeRel.Replay.TordeRelReplay;
using TordeRel.Replay.TordeRelReplay.Serialization;
using Type = System.Type;

public sealed partial class BridgeConstructorSerializer
    : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Readonly only stops the field from being reassigned, not the dictionary from being changed.
    /// Each value is the type's position in the list below, so typeof(BridgeSaveData) maps to 1.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<System.Type, int> knownTypes;

    static BridgeConstructorSerializer()
    {
        // A capacity of 51 matches the entry count, so the adds below never make the dictionary
        // grow. Adding a type past index 50 would only cause one resize, not an error.
        knownTypes = new System.Collections.Generic.Dictionary<System.Type, int>(51);
        // Add throws ArgumentException on a duplicate key. Listing a type twice therefore makes
        // the static constructor fail, and every later use of the class throws
        // TypeInitializationException.
        knownTypes.Add(typeof(BridgeLinkSaveData), 0);
        knownTypes.Add(typeof(BridgeSaveData), 1);
        knownTypes.Add(typeof(BridgeSaveDataHeader), 2);
        knownTypes.Add(typeof(TordeRel.Replay.TordeRelReplay.BooleanKeyframe), 3);
        knownTypes.Add(typeof(TordeRel.Replay.TordeRelReplay.ColorKeyframe), 4);
        knownTypes.Add(typeof(TordeRel.Replay.TordeRelReplay.FloatKeyframe), 5);
        knownTypes.Add(typeof(TordeRel.Replay.TordeRelReplay.ParticlesKeyframe), 6);
        knownTypes.Add(typeof(TordeRel.Replay.TordeRelReplay.QuaternionKeyframe), 7);
        knownTypes.Add(typeof(TordeRel.Replay.TordeRelReplay.Serialization.GameObjectTrack), 8);
        knownTypes.Add(typeof(TordeRel.Replay.TordeRelReplay.Serialization.Replay), 9);
        knownTypes.Add(typeof(TordeRel.Replay.TordeRelReplay.Serialization.ReplayHeader), 10);
        knownTypes.Add(typeof(TordeRel.Replay.TordeRelReplay.SerializedActivateCameraBlur), 11);
        knownTypes.Add(typeof(TordeRel.Replay.TordeRelReplay.SerializedAudioSource), 12);
        knownTypes.Add(typeof(TordeRel.Replay.TordeRelReplay.SerializedBlendShape), 13);
        knownTypes.Add(typeof(TordeRel.Replay.TordeRelReplay.SerializedBridgeLinkColor), 14);
        knownTypes.Add(typeof(TordeRel.Replay.TordeRelReplay.SerializedColor), 15);
        knownTypes.Add(typeof(TordeRel.Replay.TordeRelReplay.SerializedColor32), 16);
        knownTypes.Add(typeof(TordeRel.Replay.TordeRelReplay.SerializedGameObject), 17);
        knownTypes.Add(typeof(TordeRel.Replay.TordeRelReplay.SerializedParticle), 18);
        knownTypes.Add(typeof(TordeRel.Replay.TordeRelReplay.SerializedParticleSystem), 19);
        knownTypes.Add(typeof(TordeRel.Replay.TordeRelReplay.SerializedQuaternion), 20);
        knownTypes.Add(typeof(TordeRel.Replay.TordeRelReplay.SerializedRenderer), 21);
        knownTypes.Add(typeof(TordeRel.Replay.TordeRelReplay.SerializedSkinnedMeshRenderer), 22);
        knownTypes.Add(typeof(TordeRel.Replay.TordeRelReplay.SerializedTransform), 23);
        knownTypes.Add(typeof(TordeRel.Replay.TordeRelReplay.SerializedUiText), 24);
        knownTypes.Add(typeof(TordeRel.Replay.TordeRelReplay.SerializedVector3), 25);
        knownTypes.Add(typeof(TordeRel.Replay.TordeRelReplay.SerializedVector4), 26);
        knownTypes.Add(typeof(TordeRel.Replay.TordeRelReplay.SerializedVehicleCollisionEffectsMaterialColor), 27);
        knownTypes.Add(typeof(TordeRel.Replay.TordeRelReplay.StringKeyframe), 28);
        knownTypes.Add(typeof(TordeRel.Replay.TordeRelReplay.StuntsPositionKeyframe), 29);
        knownTypes.Add(typeof(TordeRel.Replay.TordeRelReplay.Vector3Keyframe), 30);
        knownTypes.Add(typeof(ProtoBuf.UnityDataTypes.Float16), 31);
        knownTypes.Add(typeof(ProtoBuf.UnityDataTypes.float2), 32);
        knownTypes.Add(typeof(ProtoBuf.UnityDataTypes.float3), 33);
        knownTypes.Add(typeof(ProtoBuf.UnityDataTypes.HackerSafeInt), 34);
        knownTypes.Add(typeof(SerializedBridgeSavegame), 35);
        knownTypes.Add(typeof(SerializedLevel), 36);
        knownTypes.Add(typeof(SerializedLevelPackage), 37);
        knownTypes.Add(typeof(SerializedProfile), 38);
        knownTypes.Add(typeof(SerializedProfileHeader), 39);
        knownTypes.Add(typeof(SerializedReplaySavegame), 40);
        knownTypes.Add(typeof(SerializedStatistics), 41);
        knownTypes.Add(typeof(SerializedTutorialState), 42);
        knownTypes.Add(typeof(BridgeLinkType), 43);
        knownTypes.Add(typeof(BuildTrackMode), 44);
        // A nested Version enum is a separate type from its outer class, so BridgeSaveDataHeader
        // and BridgeSaveDataHeader.Version get separate indices, 2 and 45.
        knownTypes.Add(typeof(BridgeSaveDataHeader.Version), 45);
        knownTypes.Add(typeof(TordeRel.Replay.TordeRelReplay.Serialization.InstanceType), 46);
        knownTypes.Add(typeof(TordeRel.Replay.TordeRelReplay.Serialization.ReplayHeader.Version), 47);
        // A closed generic type is keyed on its exact type arguments. A KeyValuePair with any
        // other arguments is a different key and is not in the table.
        knownTypes.Add(typeof(System.Collections.Generic.KeyValuePair<System.String, ProtoBuf.UnityDataTypes.HackerSafeInt>), 48);
        knownTypes.Add(typeof(SerializedProfileHeader.Version), 49);
        // This is the highest index, 50, one less than the capacity set above, so the next new
        // type would take 51.
        knownTypes.Add(typeof(ScoringResult), 50);
    }
}
