/*
 * Serializes and deserializes a fixed set of types by giving each one an integer key and switching
 * on that key, on top of protobuf-net's TypeModel. GetKeyImpl finds a type's key in knownTypes,
 * and Serialize and Deserialize then route the object to a typed Write or Read overload for that
 * key. The key numbers in knownTypes and in both switches must stay in step, or an object is
 * written or read as the wrong type. Enums are stored as explicit wire integers and checked in
 * both directions. The string/HackerSafeInt pair and SerializedTutorialState are handled field by
 * field.
 */
using System;
using System.Collections.Generic;
using TordeRel.Replay.TordeRelReplay;
using TordeRel.Replay.TordeRelReplay.Serialization;
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.UnityDataTypes;

public sealed partial class BridgeConstructorSerializer : TypeModel
{
  /// <summary>
  /// Resolves a runtime type to the key used by both switches below. Any type absent from
  /// knownTypes gets -1, which TypeModel treats as a type this model does not know.
  /// </summary>
  protected override int GetKeyImpl(Type type)
  {
    int key;
    // TryGetValue leaves key at 0 on a miss, so the ternary is what turns a miss into -1 rather
    // than key 0, which belongs to BridgeLinkSaveData.
    return knownTypes.TryGetValue(type, out key) ? key : -1;
  }

  /// <summary>
  /// Casts value to the type that the key names and calls the matching Write overload. The cast
  /// throws InvalidCastException if key and value disagree. A key outside 0 to 50 matches no case
  /// and writes nothing.
  /// </summary>
  protected override void Serialize(int key, object value, ProtoWriter dest)
  {
    switch (key)
    {
      case 0:
        Write((BridgeLinkSaveData) value, dest);
        break;
      case 1:
        Write((BridgeSaveData) value, dest);
        break;
      case 2:
        Write((BridgeSaveDataHeader) value, dest);
        break;
      case 3:
        Write((BooleanKeyframe) value, dest);
        break;
      case 4:
        Write((ColorKeyframe) value, dest);
        break;
      case 5:
        Write((FloatKeyframe) value, dest);
        break;
      case 6:
        Write((ParticlesKeyframe) value, dest);
        break;
      case 7:
        Write((QuaternionKeyframe) value, dest);
        break;
      case 8:
        Write((GameObjectTrack) value, dest);
        break;
      case 9:
        Write((Replay) value, dest);
        break;
      case 10:
        Write((ReplayHeader) value, dest);
        break;
      case 11:
        Write((SerializedActivateCameraBlur) value, dest);
        break;
      case 12:
        Write((SerializedAudioSource) value, dest);
        break;
      case 13:
        Write((SerializedBlendShape) value, dest);
        break;
      case 14:
        Write((SerializedBridgeLinkColor) value, dest);
        break;
      case 15:
        Write((SerializedColor) value, dest);
        break;
      case 16:
        Write((SerializedColor32) value, dest);
        break;
      case 17:
        Write((SerializedGameObject) value, dest);
        break;
      case 18:
        Write((SerializedParticle) value, dest);
        break;
      case 19:
        Write((SerializedParticleSystem) value, dest);
        break;
      case 20:
        Write((SerializedQuaternion) value, dest);
        break;
      case 21:
        Write((SerializedRenderer) value, dest);
        break;
      case 22:
        Write((SerializedSkinnedMeshRenderer) value, dest);
        break;
      case 23:
        Write((SerializedTransform) value, dest);
        break;
      case 24:
        Write((SerializedUiText) value, dest);
        break;
      case 25:
        Write((SerializedVector3) value, dest);
        break;
      case 26:
        Write((SerializedVector4) value, dest);
        break;
      case 27:
        Write((SerializedVehicleCollisionEffectsMaterialColor) value, dest);
        break;
      case 28:
        Write((StringKeyframe) value, dest);
        break;
      case 29:
        Write((StuntsPositionKeyframe) value, dest);
        break;
      case 30:
        Write((Vector3Keyframe) value, dest);
        break;
      case 31:
        Write((Float16) value, dest);
        break;
      case 32:
        Write((float2) value, dest);
        break;
      case 33:
        Write((float3) value, dest);
        break;
      case 34:
        Write((HackerSafeInt) value, dest);
        break;
      case 35:
        Write((SerializedBridgeSavegame) value, dest);
        break;
      case 36:
        Write((SerializedLevel) value, dest);
        break;
      case 37:
        Write((SerializedLevelPackage) value, dest);
        break;
      case 38:
        Write((SerializedProfile) value, dest);
        break;
      case 39:
        Write((SerializedProfileHeader) value, dest);
        break;
      case 40:
        Write((SerializedReplaySavegame) value, dest);
        break;
      case 41:
        Write((SerializedStatistics) value, dest);
        break;
      case 42:
        Write((SerializedTutorialState) value, dest);
        break;
      case 43:
        Write((BridgeLinkType) value, dest);
        break;
      case 44:
        Write((BuildTrackMode) value, dest);
        break;
      case 45:
        Write((BridgeSaveDataHeader.Version) value, dest);
        break;
      case 46:
        Write((InstanceType) value, dest);
        break;
      case 47:
        Write((ReplayHeader.Version) value, dest);
        break;
      case 48:
        Write((KeyValuePair<string, HackerSafeInt>) value, dest);
        break;
      case 49:
        Write((SerializedProfileHeader.Version) value, dest);
        break;
      case 50:
        Write((ScoringResult) value, dest);
        break;
    }
  }

  /// <summary>
  /// Counterpart of Serialize with the same key table. Reference types are cast directly, since
  /// casting a null object to a class is allowed. Other cases go through a Read* wrapper, so a null
  /// value becomes default(T) instead of a cast that could throw on a value type.
  /// </summary>
  protected override object Deserialize(int key, object value, ProtoReader source)
  {
    switch (key)
    {
      case 0:
        return Read((BridgeLinkSaveData) value, source);
      case 1:
        return Read((BridgeSaveData) value, source);
      case 2:
        return Read((BridgeSaveDataHeader) value, source);
      case 3:
        // Keys 3 to 7, 15, 16, 20, 25, 26 and 28 to 31 use wrappers rather than direct casts. Enum
        // and KeyValuePair keys further down do the same, because unboxing null into those value
        // types throws.
        return ReadBooleanKeyframe(value, source);
      case 4:
        return ReadColorKeyframe(value, source);
      case 5:
        return ReadFloatKeyframe(value, source);
      case 6:
        return ReadParticlesKeyframe(value, source);
      case 7:
        return ReadQuaternionKeyframe(value, source);
      case 8:
        return Read((GameObjectTrack) value, source);
      case 9:
        return Read((Replay) value, source);
      case 10:
        return Read((ReplayHeader) value, source);
      case 11:
        return Read((SerializedActivateCameraBlur) value, source);
      case 12:
        return Read((SerializedAudioSource) value, source);
      case 13:
        return Read((SerializedBlendShape) value, source);
      case 14:
        return Read((SerializedBridgeLinkColor) value, source);
      case 15:
        return ReadSerializedColor(value, source);
      case 16:
        return ReadSerializedColor32(value, source);
      case 17:
        return Read((SerializedGameObject) value, source);
      case 18:
        return Read((SerializedParticle) value, source);
      case 19:
        return Read((SerializedParticleSystem) value, source);
      case 20:
        return ReadSerializedQuaternion(value, source);
      case 21:
        return Read((SerializedRenderer) value, source);
      case 22:
        return Read((SerializedSkinnedMeshRenderer) value, source);
      case 23:
        return Read((SerializedTransform) value, source);
      case 24:
        return Read((SerializedUiText) value, source);
      case 25:
        return ReadSerializedVector3(value, source);
      case 26:
        return ReadSerializedVector4(value, source);
      case 27:
        return Read((SerializedVehicleCollisionEffectsMaterialColor) value, source);
      case 28:
        return ReadStringKeyframe(value, source);
      case 29:
        return ReadStuntsPositionKeyframe(value, source);
      case 30:
        return ReadVector3Keyframe(value, source);
      case 31:
        return ReadFloat16(value, source);
      case 32:
        return Read((float2) value, source);
      case 33:
        return Read((float3) value, source);
      case 34:
        return Read((HackerSafeInt) value, source);
      case 35:
        return Read((SerializedBridgeSavegame) value, source);
      case 36:
        return Read((SerializedLevel) value, source);
      case 37:
        return Read((SerializedLevelPackage) value, source);
      case 38:
        return Read((SerializedProfile) value, source);
      case 39:
        return Read((SerializedProfileHeader) value, source);
      case 40:
        return Read((SerializedReplaySavegame) value, source);
      case 41:
        return Read((SerializedStatistics) value, source);
      case 42:
        return Read((SerializedTutorialState) value, source);
      case 43:
        return ReadBridgeLinkType(value, source);
      case 44:
        return ReadBuildTrackMode(value, source);
      case 45:
        return ReadBridgeSaveDataHeaderVersion(value, source);
      case 46:
        return ReadInstanceType(value, source);
      case 47:
        return ReadReplayHeaderVersion(value, source);
      case 48:
        return ReadHackerSafeIntPair(value, source);
      case 49:
        return ReadProfileHeaderVersion(value, source);
      case 50:
        return ReadScoringResult(value, source);
      // Unknown keys yield null instead of throwing.
      default:
        return null;
    }
  }

  /// <summary>
  /// Each wrapper below has the same shape: pass the boxed value through when it is present,
  /// otherwise start from default(T). Adding a key that needs this treatment means adding a wrapper
  /// and a case in Deserialize.
  /// </summary>
  internal static object ReadBooleanKeyframe(object value, ProtoReader source)
  {
    if (value != null)
      return Read((BooleanKeyframe) value, source);
    // For the enum wrappers further down, default(T) is the member with numeric value 0. The enum
    // Read overloads ignore their value argument, so this choice does not change what they return.
    return Read(default (BooleanKeyframe), source);
  }

  internal static object ReadColorKeyframe(object value, ProtoReader source)
  {
    if (value != null)
      return Read((ColorKeyframe) value, source);
    return Read(default (ColorKeyframe), source);
  }

  internal static object ReadFloatKeyframe(object value, ProtoReader source)
  {
    if (value != null)
      return Read((FloatKeyframe) value, source);
    return Read(default (FloatKeyframe), source);
  }

  internal static object ReadParticlesKeyframe(object value, ProtoReader source)
  {
    if (value != null)
      return Read((ParticlesKeyframe) value, source);
    return Read(default (ParticlesKeyframe), source);
  }

  internal static object ReadQuaternionKeyframe(object value, ProtoReader source)
  {
    if (value != null)
      return Read((QuaternionKeyframe) value, source);
    return Read(default (QuaternionKeyframe), source);
  }

  internal static object ReadSerializedColor(object value, ProtoReader source)
  {
    if (value != null)
      return Read((SerializedColor) value, source);
    return Read(default (SerializedColor), source);
  }

  internal static object ReadSerializedColor32(object value, ProtoReader source)
  {
    if (value != null)
      return Read((SerializedColor32) value, source);
    return Read(default (SerializedColor32), source);
  }

  internal static object ReadSerializedQuaternion(object value, ProtoReader source)
  {
    if (value != null)
      return Read((SerializedQuaternion) value, source);
    return Read(default (SerializedQuaternion), source);
  }

  internal static object ReadSerializedVector3(object value, ProtoReader source)
  {
    if (value != null)
      return Read((SerializedVector3) value, source);
    return Read(default (SerializedVector3), source);
  }

  internal static object ReadSerializedVector4(object value, ProtoReader source)
  {
    if (value != null)
      return Read((SerializedVector4) value, source);
    return Read(default (SerializedVector4), source);
  }

  internal static object ReadStringKeyframe(object value, ProtoReader source)
  {
    if (value != null)
      return Read((StringKeyframe) value, source);
    return Read(default (StringKeyframe), source);
  }

  internal static object ReadStuntsPositionKeyframe(object value, ProtoReader source)
  {
    if (value != null)
      return Read((StuntsPositionKeyframe) value, source);
    return Read(default (StuntsPositionKeyframe), source);
  }

  internal static object ReadVector3Keyframe(object value, ProtoReader source)
  {
    if (value != null)
      return Read((Vector3Keyframe) value, source);
    return Read(default (Vector3Keyframe), source);
  }

  internal static object ReadFloat16(object value, ProtoReader source)
  {
    if (value != null)
      return Read((Float16) value, source);
    return Read(default (Float16), source);
  }

  internal static object ReadBridgeLinkType(object value, ProtoReader source)
  {
    if (value != null)
      return Read((BridgeLinkType) value, source);
    return Read(default (BridgeLinkType), source);
  }

  internal static object ReadBuildTrackMode(object value, ProtoReader source)
  {
    if (value != null)
      return Read((BuildTrackMode) value, source);
    return Read(default (BuildTrackMode), source);
  }

  internal static object ReadBridgeSaveDataHeaderVersion(object value, ProtoReader source)
  {
    if (value != null)
      return Read((BridgeSaveDataHeader.Version) value, source);
    return Read(default (BridgeSaveDataHeader.Version), source);
  }

  internal static object ReadInstanceType(object value, ProtoReader source)
  {
    if (value != null)
      return Read((InstanceType) value, source);
    return Read(default (InstanceType), source);
  }

  internal static object ReadReplayHeaderVersion(object value, ProtoReader source)
  {
    if (value != null)
      return Read((ReplayHeader.Version) value, source);
    return Read(default (ReplayHeader.Version), source);
  }

  internal static object ReadHackerSafeIntPair(object value, ProtoReader source)
  {
    if (value != null)
      return Read((KeyValuePair<string, HackerSafeInt>) value, source);
    return Read(default (KeyValuePair<string, HackerSafeInt>), source);
  }

  internal static object ReadProfileHeaderVersion(object value, ProtoReader source)
  {
    if (value != null)
      return Read((SerializedProfileHeader.Version) value, source);
    return Read(default (SerializedProfileHeader.Version), source);
  }

  internal static object ReadScoringResult(object value, ProtoReader source)
  {
    if (value != null)
      return Read((ScoringResult) value, source);
    return Read(default (ScoringResult), source);
  }

  /// <summary>
  /// Writes field 1 as a varint with a hard-coded number for each member. The file format therefore
  /// depends on these literals, not on the enum's declared values, and reordering the enum leaves
  /// saved data readable.
  /// </summary>
  private static void Write(BridgeLinkType obj, ProtoWriter dest)
  {
    // The header goes out before the switch, so an unlisted member throws after the header is
    // already in the stream.
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
    switch (obj)
    {
      case BridgeLinkType.Link:
        ProtoWriter.WriteInt32(0, dest);
        break;
      case BridgeLinkType.Border:
        ProtoWriter.WriteInt32(1, dest);
        break;
      case BridgeLinkType.BorderSignal:
        ProtoWriter.WriteInt32(2, dest);
        break;
      case BridgeLinkType.BorderWall:
        ProtoWriter.WriteInt32(3, dest);
        break;
      // Any value outside the four named members, for example a cast integer, is refused rather
      // than written as a raw number.
      default:
        ProtoWriter.ThrowEnumException(dest, obj);
        break;
    }
  }

  /// <summary>
  /// Reads only the varint payload. The caller must already have consumed the field header, and the
  /// value parameter is ignored. Wire 2, for example, returns BorderSignal.
  /// </summary>
  private static BridgeLinkType Read(BridgeLinkType value, ProtoReader source)
  {
    int wireValue = source.ReadInt32();
    switch (wireValue)
    {
      case 0:
        return BridgeLinkType.Link;
      case 1:
        return BridgeLinkType.Border;
      case 2:
        return BridgeLinkType.BorderSignal;
      case 3:
        return BridgeLinkType.BorderWall;
      default:
        // An unknown wire value such as 7 raises protobuf-net's enum exception. The return after
        // it exists only to satisfy the compiler.
        source.ThrowEnumException(typeof (BridgeLinkType), wireValue);
        return BridgeLinkType.Link;
    }
  }

  /// <summary>
  /// Same scheme as BridgeLinkType: Single, Odd and Multiple are written as 0, 1 and 2, and
  /// anything else throws.
  /// </summary>
  private static void Write(BuildTrackMode obj, ProtoWriter dest)
  {
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
    switch (obj)
    {
      case BuildTrackMode.Single:
        ProtoWriter.WriteInt32(0, dest);
        break;
      case BuildTrackMode.Odd:
        ProtoWriter.WriteInt32(1, dest);
        break;
      case BuildTrackMode.Multiple:
        ProtoWriter.WriteInt32(2, dest);
        break;
      default:
        ProtoWriter.ThrowEnumException(dest, obj);
        break;
    }
  }

  /// <summary>
  /// Mirror of the writer above. Wire 1 returns Odd, and any value other than 0, 1 or 2 throws.
  /// </summary>
  private static BuildTrackMode Read(BuildTrackMode value, ProtoReader source)
  {
    int wireValue = source.ReadInt32();
    switch (wireValue)
    {
      case 0:
        return BuildTrackMode.Single;
      case 1:
        return BuildTrackMode.Odd;
      case 2:
        return BuildTrackMode.Multiple;
      default:
        source.ThrowEnumException(typeof (BuildTrackMode), wireValue);
        return BuildTrackMode.Single;
    }
  }

  /// <summary>
  /// The wire numbers are 1, 3, 4 and 5, so 0 and 2 are never written. Each number must match a
  /// case in the reader below, or a saved header could not be read back.
  /// </summary>
  private static void Write(BridgeSaveDataHeader.Version obj, ProtoWriter dest)
  {
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
    switch (obj)
    {
      case BridgeSaveDataHeader.Version.V_1:
        ProtoWriter.WriteInt32(1, dest);
        break;
      case BridgeSaveDataHeader.Version.V_3:
        ProtoWriter.WriteInt32(3, dest);
        break;
      case BridgeSaveDataHeader.Version.V_4:
        ProtoWriter.WriteInt32(4, dest);
        break;
      case BridgeSaveDataHeader.Version.V_5:
        ProtoWriter.WriteInt32(5, dest);
        break;
      default:
        ProtoWriter.ThrowEnumException(dest, obj);
        break;
    }
  }

  /// <summary>
  /// The accepted numbers must match the writer exactly. For example, a saved header with version 4
  /// reads back as V_4, while 2 or 6 throws.
  /// </summary>
  private static BridgeSaveDataHeader.Version Read(BridgeSaveDataHeader.Version value, ProtoReader source)
  {
    int wireValue = source.ReadInt32();
    switch (wireValue)
    {
      case 1:
        return BridgeSaveDataHeader.Version.V_1;
      case 3:
        return BridgeSaveDataHeader.Version.V_3;
      case 4:
        return BridgeSaveDataHeader.Version.V_4;
      case 5:
        return BridgeSaveDataHeader.Version.V_5;
      default:
        source.ThrowEnumException(typeof (BridgeSaveDataHeader.Version), wireValue);
        return default (BridgeSaveDataHeader.Version);
    }
  }

  /// <summary>
  /// Editor is written as 0 and Static as 1. Any other value throws before it reaches the stream.
  /// </summary>
  private static void Write(InstanceType obj, ProtoWriter dest)
  {
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
    switch (obj)
    {
      case InstanceType.Editor:
        ProtoWriter.WriteInt32(0, dest);
        break;
      case InstanceType.Static:
        ProtoWriter.WriteInt32(1, dest);
        break;
      default:
        ProtoWriter.ThrowEnumException(dest, obj);
        break;
    }
  }

  /// <summary>
  /// Reverse of the InstanceType writer. Only 0 and 1 are accepted.
  /// </summary>
  private static InstanceType Read(InstanceType value, ProtoReader source)
  {
    int wireValue = source.ReadInt32();
    switch (wireValue)
    {
      case 0:
        return InstanceType.Editor;
      case 1:
        return InstanceType.Static;
      default:
        source.ThrowEnumException(typeof (InstanceType), wireValue);
        return InstanceType.Editor;
    }
  }

  /// <summary>
  /// Only Initial, written as 1, is allowed. A new replay version needs a case both here and in
  /// the reader below.
  /// </summary>
  private static void Write(ReplayHeader.Version obj, ProtoWriter dest)
  {
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
    switch (obj)
    {
      case ReplayHeader.Version.Initial:
        ProtoWriter.WriteInt32(1, dest);
        break;
      default:
        ProtoWriter.ThrowEnumException(dest, obj);
        break;
    }
  }

  /// <summary>
  /// Accepts only wire value 1. A replay header holding any other number fails here before the rest
  /// of the replay is read.
  /// </summary>
  private static ReplayHeader.Version Read(ReplayHeader.Version value, ProtoReader source)
  {
    int wireValue = source.ReadInt32();
    switch (wireValue)
    {
      case 1:
        return ReplayHeader.Version.Initial;
      default:
        source.ThrowEnumException(typeof (ReplayHeader.Version), wireValue);
        return default (ReplayHeader.Version);
    }
  }

  /// <summary>
  /// Writes a KeyValuePair as a nested message with the key as field 1 and the value as field 2.
  /// Each field is written only when it is non-null, so a pair with a null key and a null value
  /// produces an empty message.
  /// </summary>
  private static void Write(KeyValuePair<string, HackerSafeInt> value, ProtoWriter dest)
  {
    if (value.Key != null)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
      ProtoWriter.WriteString(value.Key, dest);
    }
    HackerSafeInt obj = value.Value;
    if (obj == null)
      return;
    // The value is length-delimited. StartSubItem and EndSubItem bracket the nested Write so the
    // reader can find where the HackerSafeInt ends, and the two calls must stay paired.
    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
    SubItemToken token = ProtoWriter.StartSubItem(obj, dest);
    Write(obj, dest);
    ProtoWriter.EndSubItem(token, dest);
  }

  /// <summary>
  /// Merges stream fields into the incoming pair instead of starting empty. A field missing from
  /// the stream keeps the incoming key or value. For default input, a message holding only field 2
  /// returns a null key and the decoded value.
  /// </summary>
  private static KeyValuePair<string, HackerSafeInt> Read(KeyValuePair<string, HackerSafeInt> value, ProtoReader source)
  {
    string key = value.Key;
    HackerSafeInt obj = value.Value;
    int fieldNumber;
    // ReadFieldHeader returns 0 at the end of the current message, which ends the loop. Fields may
    // arrive in any order.
    while ((fieldNumber = source.ReadFieldHeader()) > 0)
    {
      switch (fieldNumber)
      {
        case 1:
          string str = source.ReadString();
          // A null string leaves the existing key in place rather than clearing it.
          if (str != null)
          {
            key = str;
            break;
          }
          break;
        case 2:
          SubItemToken token = ProtoReader.StartSubItem(source);
          // The existing value is passed in so the nested Read can fill it in place. A null result
          // keeps the previous obj.
          HackerSafeInt hackerSafeInt = Read(obj, source);
          ProtoReader.EndSubItem(token, source);
          if (hackerSafeInt != null)
          {
            obj = hackerSafeInt;
            break;
          }
          break;
        default:
          // Unknown field numbers are skipped, so data with extra fields still reads.
          source.SkipField();
          break;
      }
    }
    // KeyValuePair is immutable, so a new pair is built from the merged parts. The value parameter
    // is reassigned here only as a local.
    value = new KeyValuePair<string, HackerSafeInt>(key, obj);
    return value;
  }

  /// <summary>
  /// Only Version1 exists and is written as 1. Any other member throws.
  /// </summary>
  private static void Write(SerializedProfileHeader.Version obj, ProtoWriter dest)
  {
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
    switch (obj)
    {
      case SerializedProfileHeader.Version.Version1:
        ProtoWriter.WriteInt32(1, dest);
        break;
      default:
        ProtoWriter.ThrowEnumException(dest, obj);
        break;
    }
  }

  /// <summary>
  /// Accepts only wire value 1, matching the writer above.
  /// </summary>
  private static SerializedProfileHeader.Version Read(SerializedProfileHeader.Version value, ProtoReader source)
  {
    int wireValue = source.ReadInt32();
    switch (wireValue)
    {
      case 1:
        return SerializedProfileHeader.Version.Version1;
      default:
        source.ThrowEnumException(typeof (SerializedProfileHeader.Version), wireValue);
        return default (SerializedProfileHeader.Version);
    }
  }

  /// <summary>
  /// ScorePending, ScoreSuccess and ScoreFail are written as 0, 1 and 2.
  /// </summary>
  private static void Write(ScoringResult obj, ProtoWriter dest)
  {
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
    switch (obj)
    {
      case ScoringResult.ScorePending:
        ProtoWriter.WriteInt32(0, dest);
        break;
      case ScoringResult.ScoreSuccess:
        ProtoWriter.WriteInt32(1, dest);
        break;
      case ScoringResult.ScoreFail:
        ProtoWriter.WriteInt32(2, dest);
        break;
      default:
        ProtoWriter.ThrowEnumException(dest, obj);
        break;
    }
  }

  /// <summary>
  /// Reverse mapping. Wire 2 returns ScoreFail, and a value such as 3 throws.
  /// </summary>
  private static ScoringResult Read(ScoringResult value, ProtoReader source)
  {
    int wireValue = source.ReadInt32();
    switch (wireValue)
    {
      case 0:
        return ScoringResult.ScorePending;
      case 1:
        return ScoringResult.ScoreSuccess;
      case 2:
        return ScoringResult.ScoreFail;
      default:
        source.ThrowEnumException(typeof (ScoringResult), wireValue);
        return ScoringResult.ScorePending;
    }
  }

  /// <summary>
  /// Reads field 1 into levelId and field 2 into isTutorialFinished, and skips every other field.
  /// The object is created lazily on the first field, or at the end if there were none. The result
  /// is never null, even for an empty message.
  /// </summary>
  private static SerializedTutorialState Read(SerializedTutorialState obj, ProtoReader source)
  {
    int fieldNumber;
    while ((fieldNumber = source.ReadFieldHeader()) > 0)
    {
      if (fieldNumber != 1)
      {
        if (fieldNumber != 2)
        {
          // Creation happens even for a field that is then skipped, so an instance exists as soon
          // as any field is seen.
          if (obj == null)
            ProtoReader.NoteObject(obj = new SerializedTutorialState(), source);
          source.SkipField();
        }
        else
        {
          if (obj == null)
            ProtoReader.NoteObject(obj = new SerializedTutorialState(), source);
          // Repeated field 2 entries overwrite each other, so the last one read wins.
          bool isTutorialFinished = source.ReadBoolean();
          obj.isTutorialFinished = isTutorialFinished;
        }
      }
      else
      {
        if (obj == null)
          ProtoReader.NoteObject(obj = new SerializedTutorialState(), source);
        // A null string leaves levelId as it was, whether that is its initial value or a value
        // from an earlier field 1.
        string str = source.ReadString();
        if (str != null)
          obj.levelId = str;
      }
    }
    // An empty message has no fields, so the loop body never runs. This still produces a fresh
    // instance instead of returning null.
    if (obj == null)
      ProtoReader.NoteObject(obj = new SerializedTutorialState(), source);
    return obj;
  }
}
