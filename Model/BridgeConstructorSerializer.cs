/*
 * Encodes and decodes bridge save data and replay track and keyframe types in the protobuf wire
 * format, using pairs of static Write and Read overloads on a partial TypeModel subclass. Each
 * Write emits field headers with fixed numbers and wire types and brackets nested messages with
 * StartSubItem/EndSubItem tokens. Each Read loops over field headers until the current message
 * ends, dispatches on the field number and skips unknown numbers. Enums are mapped member by
 * member to wire integers in both directions, so a Write and its Read must keep the same field
 * numbers and mappings.
 */
using System;
using System.Collections.Generic;
using TordeRelReplay = TordeRel.Replay.TordeRelReplay;
using TordeRel.Replay.TordeRelReplay.Serialization;
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.UnityDataTypes;

public sealed partial class BridgeConstructorSerializer : TypeModel
{
	/// <summary>
	/// Writes linkType as field 1, posFrom as 2, posTo as 3 and isTrack as 4, leaving out each
	/// field whose value is null or whose enum has underlying value 0.
	/// </summary>
	private static void Write(BridgeLinkSaveData obj, ProtoWriter writer)
	{
		// Only the exact type is accepted: ThrowUnexpectedSubtype is called for any derived
		// runtime type rather than writing it as the base type.
		if (obj.GetType() != typeof(BridgeLinkSaveData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BridgeLinkSaveData), obj.GetType());
		}
		BridgeLinkType linkType = obj.linkType;
		// A linkType whose underlying value is 0 writes no field, and the reader then keeps
		// whatever a new BridgeLinkSaveData holds.
		if (linkType != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			// The wire number comes from this switch, not from the enum's numeric value, so Border
			// is written as 1 and BorderWall as 3; the switch in Read must mirror it.
			switch (linkType)
			{
			case BridgeLinkType.Link:
				ProtoWriter.WriteInt32(0, writer);
				break;
			case BridgeLinkType.Border:
				ProtoWriter.WriteInt32(1, writer);
				break;
			case BridgeLinkType.BorderSignal:
				ProtoWriter.WriteInt32(2, writer);
				break;
			case BridgeLinkType.BorderWall:
				ProtoWriter.WriteInt32(3, writer);
				break;
			default:
				// An enum value outside the four mapped members throws here rather than being
				// written as an arbitrary integer.
				ProtoWriter.ThrowEnumException(writer, linkType);
				break;
			}
		}
		float2 posFrom = obj.posFrom;
		// A null position writes no field, so on read posFrom keeps whatever the object already
		// held.
		if (posFrom != null)
		{
			// WireType.String marks a length-delimited payload; StartSubItem and EndSubItem wrap
			// the nested float2 message so the reader can find where it ends.
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(posFrom, writer);
			Write(posFrom, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		float2 posTo = obj.posTo;
		if (posTo != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			SubItemToken posToToken = ProtoWriter.StartSubItem(posTo, writer);
			Write(posTo, writer);
			ProtoWriter.EndSubItem(posToToken, writer);
		}
		// isTrack follows the same rule as linkType: underlying value 0 is not written, and the
		// other members map to wire values 0 to 2.
		BuildTrackMode isTrack = obj.isTrack;
		if (isTrack != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			switch (isTrack)
			{
			case BuildTrackMode.Single:
				ProtoWriter.WriteInt32(0, writer);
				break;
			case BuildTrackMode.Odd:
				ProtoWriter.WriteInt32(1, writer);
				break;
			case BuildTrackMode.Multiple:
				ProtoWriter.WriteInt32(2, writer);
				break;
			default:
				ProtoWriter.ThrowEnumException(writer, isTrack);
				break;
			}
		}
	}

	/// <summary>
	/// obj may arrive null. Every branch creates it before touching it, so the method fills a fresh
	/// instance or merges fields into the given one.
	/// </summary>
	private static BridgeLinkSaveData Read(BridgeLinkSaveData obj, ProtoReader reader)
	{
		int field;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
		// loop.
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (obj == null)
				{
					// The new instance is created only when the first field arrives and is
					// registered with the reader through NoteObject before any nested read
					// happens.
					BridgeLinkSaveData created = (obj = new BridgeLinkSaveData());
					ProtoReader.NoteObject(created, reader);
				}
				// The wire integer is mapped back through the mirror of Write's switch, for
				// example 2 becomes BorderSignal; an unmapped number such as 7 throws.
				int rawValue = reader.ReadInt32();
				BridgeLinkType bridgeLinkType = default(BridgeLinkType);
				switch (rawValue)
				{
				case 0:
					bridgeLinkType = BridgeLinkType.Link;
					break;
				case 1:
					bridgeLinkType = BridgeLinkType.Border;
					break;
				case 2:
					bridgeLinkType = BridgeLinkType.BorderSignal;
					break;
				case 3:
					bridgeLinkType = BridgeLinkType.BorderWall;
					break;
				default:
					reader.ThrowEnumException(typeof(BridgeLinkType), rawValue);
					break;
				}
				obj.linkType = bridgeLinkType;
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					BridgeLinkSaveData created = (obj = new BridgeLinkSaveData());
					ProtoReader.NoteObject(created, reader);
				}
				SubItemToken token = ProtoReader.StartSubItem(reader);
				// The current posFrom is passed in so the nested Read can merge into it; the
				// result replaces the field only when it is non-null.
				float2 result = Read(obj.posFrom, reader);
				ProtoReader.EndSubItem(token, reader);
				float2 posFrom = result;
				if (posFrom != null)
				{
					obj.posFrom = posFrom;
				}
				break;
			}
			case 3:
			{
				if (obj == null)
				{
					BridgeLinkSaveData created = (obj = new BridgeLinkSaveData());
					ProtoReader.NoteObject(created, reader);
				}
				SubItemToken token = ProtoReader.StartSubItem(reader);
				float2 result = Read(obj.posTo, reader);
				ProtoReader.EndSubItem(token, reader);
				float2 posTo = result;
				if (posTo != null)
				{
					obj.posTo = posTo;
				}
				break;
			}
			case 4:
			{
				if (obj == null)
				{
					BridgeLinkSaveData created = (obj = new BridgeLinkSaveData());
					ProtoReader.NoteObject(created, reader);
				}
				int rawValue = reader.ReadInt32();
				BuildTrackMode buildTrackMode = default(BuildTrackMode);
				switch (rawValue)
				{
				case 0:
					buildTrackMode = BuildTrackMode.Single;
					break;
				case 1:
					buildTrackMode = BuildTrackMode.Odd;
					break;
				case 2:
					buildTrackMode = BuildTrackMode.Multiple;
					break;
				default:
					reader.ThrowEnumException(typeof(BuildTrackMode), rawValue);
					break;
				}
				obj.isTrack = buildTrackMode;
				break;
			}
			// Unknown field numbers are skipped, but the object is still created, so the method
			// returns a non-null result even then.
			default:
				if (obj == null)
				{
					BridgeLinkSaveData createdForSkip = (obj = new BridgeLinkSaveData());
					ProtoReader.NoteObject(createdForSkip, reader);
				}
				reader.SkipField();
				break;
			}
		}
		// A message with no fields still yields a new instance, so this Read never returns null.
		if (obj == null)
		{
			BridgeLinkSaveData created = (obj = new BridgeLinkSaveData());
			ProtoReader.NoteObject(created, reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes links as repeated field 1, one length-delimited sub-message per element in list
	/// order. A null list writes nothing.
	/// </summary>
	private static void Write(BridgeSaveData obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(BridgeSaveData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BridgeSaveData), obj.GetType());
		}
		if (obj.links == null)
		{
			return;
		}
		List<BridgeLinkSaveData> links = obj.links;
		foreach (BridgeLinkSaveData item in links)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(item, writer);
			Write(item, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}

	/// <summary>
	/// Reads repeated field 1, appending to the existing links list or to a new list when links is
	/// null.
	/// </summary>
	private static BridgeSaveData Read(BridgeSaveData obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field == 1)
			{
				if (obj == null)
				{
					BridgeSaveData created = (obj = new BridgeSaveData());
					ProtoReader.NoteObject(created, reader);
				}
				List<BridgeLinkSaveData> list = obj.links;
				List<BridgeLinkSaveData> original = list;
				if (list == null)
				{
					list = new List<BridgeLinkSaveData>();
				}
				// TryReadFieldHeader consumes the next header only when it has the same number, so
				// one do-while pass reads a whole run of consecutive link entries.
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<BridgeLinkSaveData> target = list;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// Passing null makes the nested Read build a new BridgeLinkSaveData for each
					// element.
					BridgeLinkSaveData item = Read((BridgeLinkSaveData)null, reader);
					ProtoReader.EndSubItem(token, reader);
					target.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// If the existing list was appended to in place, nothing is reassigned; only a
				// newly created list is stored. For example, links null and three entries read
				// stores a new list of three.
				original = ((original == list) ? null : list);
				if (original != null)
				{
					obj.links = original;
				}
			}
			else
			{
				if (obj == null)
				{
					BridgeSaveData created = (obj = new BridgeSaveData());
					ProtoReader.NoteObject(created, reader);
				}
				reader.SkipField();
			}
		}
		if (obj == null)
		{
			BridgeSaveData created = (obj = new BridgeSaveData());
			ProtoReader.NoteObject(created, reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes version as field 21, mapping V_1, V_3, V_4 and V_5 to wire values 1, 3, 4 and 5; a
	/// version with underlying value 0 is not written.
	/// </summary>
	private static void Write(BridgeSaveDataHeader obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(BridgeSaveDataHeader))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BridgeSaveDataHeader), obj.GetType());
		}
		BridgeSaveDataHeader.Version version = obj.version;
		if (version != 0)
		{
			ProtoWriter.WriteFieldHeader(21, WireType.Variant, writer);
			switch (version)
			{
			case BridgeSaveDataHeader.Version.V_1:
				ProtoWriter.WriteInt32(1, writer);
				break;
			case BridgeSaveDataHeader.Version.V_3:
				ProtoWriter.WriteInt32(3, writer);
				break;
			case BridgeSaveDataHeader.Version.V_4:
				ProtoWriter.WriteInt32(4, writer);
				break;
			case BridgeSaveDataHeader.Version.V_5:
				ProtoWriter.WriteInt32(5, writer);
				break;
			default:
				ProtoWriter.ThrowEnumException(writer, version);
				break;
			}
		}
	}

	/// <summary>
	/// Only wire values 1, 3, 4 and 5 are accepted for field 21; any other value, 0 included,
	/// throws in the switch below.
	/// </summary>
	private static BridgeSaveDataHeader Read(BridgeSaveDataHeader obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field == 21)
			{
				if (obj == null)
				{
					BridgeSaveDataHeader created = (obj = new BridgeSaveDataHeader());
					ProtoReader.NoteObject(created, reader);
				}
				int rawValue = reader.ReadInt32();
				BridgeSaveDataHeader.Version version = default(BridgeSaveDataHeader.Version);
				switch (rawValue)
				{
				case 1:
					version = BridgeSaveDataHeader.Version.V_1;
					break;
				case 3:
					version = BridgeSaveDataHeader.Version.V_3;
					break;
				case 4:
					version = BridgeSaveDataHeader.Version.V_4;
					break;
				case 5:
					version = BridgeSaveDataHeader.Version.V_5;
					break;
				default:
					reader.ThrowEnumException(typeof(BridgeSaveDataHeader.Version), rawValue);
					break;
				}
				obj.version = version;
			}
			else
			{
				if (obj == null)
				{
					BridgeSaveDataHeader created = (obj = new BridgeSaveDataHeader());
					ProtoReader.NoteObject(created, reader);
				}
				reader.SkipField();
			}
		}
		if (obj == null)
		{
			BridgeSaveDataHeader created = (obj = new BridgeSaveDataHeader());
			ProtoReader.NoteObject(created, reader);
		}
		return obj;
	}

	/// <summary>
	/// time is written as a fixed32 float only when non-zero, and value only when true, so a false
	/// keyframe at time 0 produces an empty message.
	/// </summary>
	private static void Write(TordeRelReplay.BooleanKeyframe obj, ProtoWriter writer)
	{
		float time = obj.time;
		if (time != 0f)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(time, writer);
		}
		bool value = obj.value;
		if (value)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(value, writer);
		}
	}

	/// <summary>
	/// Fields are assigned straight into the passed obj with no creation step, so fields absent
	/// from the stream keep the values obj held on entry.
	/// </summary>
	private static TordeRelReplay.BooleanKeyframe Read(TordeRelReplay.BooleanKeyframe obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				float time = reader.ReadSingle();
				obj.time = time;
				break;
			}
			case 2:
			{
				bool value = reader.ReadBoolean();
				obj.value = value;
				break;
			}
			default:
				reader.SkipField();
				break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Both fields are always written, with no default check. time is a nested Float16 message and
	/// value a nested SerializedColor32; no instance is passed to StartSubItem.
	/// </summary>
	private static void Write(TordeRelReplay.ColorKeyframe obj, ProtoWriter writer)
	{
		Float16 time = obj.time;
		ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
		SubItemToken token = ProtoWriter.StartSubItem(null, writer);
		Write(time, writer);
		ProtoWriter.EndSubItem(token, writer);
		TordeRelReplay.SerializedColor32 value = obj.value;
		ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
		token = ProtoWriter.StartSubItem(null, writer);
		Write(value, writer);
		ProtoWriter.EndSubItem(token, writer);
	}

	/// <summary>
	/// The current time and value are handed to the nested Reads so they can merge, and the results
	/// are always assigned back.
	/// </summary>
	private static TordeRelReplay.ColorKeyframe Read(TordeRelReplay.ColorKeyframe obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				SubItemToken token = ProtoReader.StartSubItem(reader);
				Float16 result = Read(obj.time, reader);
				ProtoReader.EndSubItem(token, reader);
				Float16 time = result;
				obj.time = time;
				break;
			}
			case 2:
			{
				SubItemToken token = ProtoReader.StartSubItem(reader);
				TordeRelReplay.SerializedColor32 result = Read(obj.value, reader);
				ProtoReader.EndSubItem(token, reader);
				TordeRelReplay.SerializedColor32 color = result;
				obj.value = color;
				break;
			}
			default:
				reader.SkipField();
				break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Same layout as the color keyframe, but value is also a Float16 sub-message in field 2.
	/// </summary>
	private static void Write(TordeRelReplay.FloatKeyframe obj, ProtoWriter writer)
	{
		Float16 time = obj.time;
		ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
		SubItemToken token = ProtoWriter.StartSubItem(null, writer);
		Write(time, writer);
		ProtoWriter.EndSubItem(token, writer);
		Float16 value = obj.value;
		ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
		token = ProtoWriter.StartSubItem(null, writer);
		Write(value, writer);
		ProtoWriter.EndSubItem(token, writer);
	}

	/// <summary>
	/// Mirrors the color keyframe read, with both fields decoded as nested Float16 messages.
	/// </summary>
	private static TordeRelReplay.FloatKeyframe Read(TordeRelReplay.FloatKeyframe obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				SubItemToken token = ProtoReader.StartSubItem(reader);
				Float16 result = Read(obj.time, reader);
				ProtoReader.EndSubItem(token, reader);
				Float16 time = result;
				obj.time = time;
				break;
			}
			case 2:
			{
				SubItemToken token = ProtoReader.StartSubItem(reader);
				Float16 result = Read(obj.value, reader);
				ProtoReader.EndSubItem(token, reader);
				Float16 value = result;
				obj.value = value;
				break;
			}
			default:
				reader.SkipField();
				break;
			}
		}
		return obj;
	}

	/// <summary>
	/// time is always written. Particles go out as repeated field 2, and null entries are skipped,
	/// so a read-back array can be shorter than the one written.
	/// </summary>
	private static void Write(TordeRelReplay.ParticlesKeyframe obj, ProtoWriter writer)
	{
		Float16 time = obj.time;
		ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
		SubItemToken token = ProtoWriter.StartSubItem(null, writer);
		Write(time, writer);
		ProtoWriter.EndSubItem(token, writer);
		TordeRelReplay.SerializedParticle[] value = obj.value;
		// A null particle array writes only the time field.
		if (value == null)
		{
			return;
		}
		TordeRelReplay.SerializedParticle[] array = value;
		foreach (TordeRelReplay.SerializedParticle serializedParticle in array)
		{
			if (serializedParticle != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				token = ProtoWriter.StartSubItem(serializedParticle, writer);
				Write(serializedParticle, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
	}

	/// <summary>
	/// Field 1 merges into the current time; field 2 gathers particles and appends them to any
	/// existing array.
	/// </summary>
	private static TordeRelReplay.ParticlesKeyframe Read(TordeRelReplay.ParticlesKeyframe obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				SubItemToken token = ProtoReader.StartSubItem(reader);
				Float16 result = Read(obj.time, reader);
				ProtoReader.EndSubItem(token, reader);
				Float16 time = result;
				obj.time = time;
				break;
			}
			case 2:
			{
				// A run of consecutive field-2 entries is gathered into a list first, then a new
				// array is built with the existing particles first and the new ones after them.
				TordeRelReplay.SerializedParticle[] existing = obj.value;
				int fieldNumber = reader.FieldNumber;
				List<TordeRelReplay.SerializedParticle> list = new List<TordeRelReplay.SerializedParticle>();
				do
				{
					List<TordeRelReplay.SerializedParticle> target = list;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					TordeRelReplay.SerializedParticle item = Read((TordeRelReplay.SerializedParticle)null, reader);
					ProtoReader.EndSubItem(token, reader);
					target.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				int existingLength;
				if (existing == null)
				{
					existingLength = 0;
				}
				else
				{
					existingLength = existing.Length;
				}
				// For example, an existing array of 2 and a run of 3 gives a new array of 5 with
				// the 3 read items at indexes 2 to 4. Each separate run allocates a fresh array.
				TordeRelReplay.SerializedParticle[] combined = new TordeRelReplay.SerializedParticle[existingLength + list.Count];
				if (existingLength != 0)
				{
					existing.CopyTo(combined, 0);
				}
				list.CopyTo(combined, existingLength);
				if (combined != null)
				{
					obj.value = combined;
				}
				break;
			}
			default:
				reader.SkipField();
				break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Same layout as the color keyframe, with value written as a nested SerializedQuaternion
	/// message in field 2.
	/// </summary>
	private static void Write(TordeRelReplay.QuaternionKeyframe obj, ProtoWriter writer)
	{
		Float16 time = obj.time;
		ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
		SubItemToken token = ProtoWriter.StartSubItem(null, writer);
		Write(time, writer);
		ProtoWriter.EndSubItem(token, writer);
		TordeRelReplay.SerializedQuaternion value = obj.value;
		ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
		token = ProtoWriter.StartSubItem(null, writer);
		Write(value, writer);
		ProtoWriter.EndSubItem(token, writer);
	}

	/// <summary>
	/// The current time and rotation are passed to the nested Reads and their results are always
	/// assigned back into obj.
	/// </summary>
	private static TordeRelReplay.QuaternionKeyframe Read(TordeRelReplay.QuaternionKeyframe obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				SubItemToken token = ProtoReader.StartSubItem(reader);
				Float16 result = Read(obj.time, reader);
				ProtoReader.EndSubItem(token, reader);
				Float16 time = result;
				obj.time = time;
				break;
			}
			case 2:
			{
				SubItemToken token = ProtoReader.StartSubItem(reader);
				TordeRelReplay.SerializedQuaternion result = Read(obj.value, reader);
				ProtoReader.EndSubItem(token, reader);
				TordeRelReplay.SerializedQuaternion rotation = result;
				obj.value = rotation;
				break;
			}
			default:
				reader.SkipField();
				break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Writes the track's fields in ascending field-number order, each optional field only when
	/// present: the root track, prefab id, key times, instance type, then component sub-messages in
	/// fields 10 to 19.
	/// </summary>
	private static void Write(GameObjectTrack obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(GameObjectTrack))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GameObjectTrack), obj.GetType());
		}
		GameObjectTrack rootTrack = obj.rootTrack;
		if (rootTrack != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			// rootTrack goes through BclHelpers.WriteNetObject with AsReference, so a track
			// reached more than once is written in full once and referenced afterwards;
			// UseConstructor has the object built through its constructor when it is read back.
			BclHelpers.WriteNetObject(rootTrack, writer, 8, BclHelpers.NetObjectOptions.AsReference | BclHelpers.NetObjectOptions.UseConstructor);
		}
		string prefabId = obj.prefabId;
		// A null prefabId writes no field 2; an empty string is still written.
		if (prefabId != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(prefabId, writer);
		}
		float firstKey = obj.firstKey;
		if (firstKey != float.NaN)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(firstKey, writer);
		}
		float lastKey = obj.lastKey;
		if (lastKey != float.NaN)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(lastKey, writer);
		}
		InstanceType instanceType = obj.instanceType;
		// instanceType maps Game to wire 0 and Editor to wire 1; underlying value 0 is not
		// written, and any other value throws.
		if (instanceType != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			switch (instanceType)
			{
			case InstanceType.Game:
				ProtoWriter.WriteInt32(0, writer);
				break;
			case InstanceType.Editor:
				ProtoWriter.WriteInt32(1, writer);
				break;
			default:
				ProtoWriter.ThrowEnumException(writer, instanceType);
				break;
			}
		}
		// From here, each component snapshot is a length-delimited sub-message under its own field
		// number, 10 to 19, and is left out when null.
		TordeRelReplay.SerializedGameObject gameObject = obj.gameObject;
		if (gameObject != null)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
			SubItemToken gameObjectToken = ProtoWriter.StartSubItem(gameObject, writer);
			Write(gameObject, writer);
			ProtoWriter.EndSubItem(gameObjectToken, writer);
		}
		TordeRelReplay.SerializedTransform transform = obj.transform;
		if (transform != null)
		{
			ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
			SubItemToken transformToken = ProtoWriter.StartSubItem(transform, writer);
			Write(transform, writer);
			ProtoWriter.EndSubItem(transformToken, writer);
		}
		// Field 12 holds the bridge link color snapshot, nested the same way as the other
		// components.
		TordeRelReplay.SerializedBridgeLinkColor bridgeLinkColor = obj.bridgeLinkColor;
		if (bridgeLinkColor != null)
		{
			ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
			SubItemToken bridgeLinkColorToken = ProtoWriter.StartSubItem(bridgeLinkColor, writer);
			Write(bridgeLinkColor, writer);
			ProtoWriter.EndSubItem(bridgeLinkColorToken, writer);
		}
		TordeRelReplay.SerializedRenderer renderer = obj.renderer;
		if (renderer != null)
		{
			ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
			SubItemToken rendererToken = ProtoWriter.StartSubItem(renderer, writer);
			Write(renderer, writer);
			ProtoWriter.EndSubItem(rendererToken, writer);
		}
		TordeRelReplay.SerializedUiText uiText = obj.uiText;
		if (uiText != null)
		{
			ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
			SubItemToken uiTextToken = ProtoWriter.StartSubItem(uiText, writer);
			Write(uiText, writer);
			ProtoWriter.EndSubItem(uiTextToken, writer);
		}
		// Field 15 carries the skinned mesh renderer snapshot, separate from the plain renderer in
		// field 13.
		TordeRelReplay.SerializedSkinnedMeshRenderer skinnedMeshRenderer = obj.skinnedMeshRenderer;
		if (skinnedMeshRenderer != null)
		{
			ProtoWriter.WriteFieldHeader(15, WireType.String, writer);
			SubItemToken skinnedMeshRendererToken = ProtoWriter.StartSubItem(skinnedMeshRenderer, writer);
			Write(skinnedMeshRenderer, writer);
			ProtoWriter.EndSubItem(skinnedMeshRendererToken, writer);
		}
		TordeRelReplay.SerializedParticleSystem particleSystem = obj.particleSystem;
		if (particleSystem != null)
		{
			ProtoWriter.WriteFieldHeader(16, WireType.String, writer);
			SubItemToken particleSystemToken = ProtoWriter.StartSubItem(particleSystem, writer);
			Write(particleSystem, writer);
			ProtoWriter.EndSubItem(particleSystemToken, writer);
		}
		// Field 17 holds the vehicle collision effects material color, wrapped in its own sub-item
		// token.
		TordeRelReplay.SerializedVehicleCollisionEffectsMaterialColor vehicleCollisionEffectsMaterialColor = obj.vehicleCollisionEffectsMaterialColor;
		if (vehicleCollisionEffectsMaterialColor != null)
		{
			ProtoWriter.WriteFieldHeader(17, WireType.String, writer);
			SubItemToken materialColorToken = ProtoWriter.StartSubItem(vehicleCollisionEffectsMaterialColor, writer);
			Write(vehicleCollisionEffectsMaterialColor, writer);
			ProtoWriter.EndSubItem(materialColorToken, writer);
		}
		TordeRelReplay.SerializedActivateCameraBlur activateCameraBlur = obj.activateCameraBlur;
		if (activateCameraBlur != null)
		{
			ProtoWriter.WriteFieldHeader(18, WireType.String, writer);
			SubItemToken cameraBlurToken = ProtoWriter.StartSubItem(activateCameraBlur, writer);
			Write(activateCameraBlur, writer);
			ProtoWriter.EndSubItem(cameraBlurToken, writer);
		}
		// The audio source snapshot is the last field written, number 19.
		TordeRelReplay.SerializedAudioSource audioSource = obj.audioSource;
		if (audioSource != null)
		{
			ProtoWriter.WriteFieldHeader(19, WireType.String, writer);
			SubItemToken audioSourceToken = ProtoWriter.StartSubItem(audioSource, writer);
			Write(audioSource, writer);
			ProtoWriter.EndSubItem(audioSourceToken, writer);
		}
	}
}
