/*
 * Serializes player-preference profiles and their headers in protobuf format through protobuf-net,
 * with hand-written read and write routines for each supported type instead of reflection.
 * GetKeyImpl turns a Type into its index in knownTypes, and Serialize and Deserialize switch on
 * that same index to reach the matching typed Write or Read overload. A profile is written as four
 * repeated groups of key/value entries, each entry a length-prefixed sub-message, and reading
 * rebuilds the lists one entry at a time. The order of knownTypes and the case numbers in both
 * switches must stay in step.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed class XBoxPlayerPrefsSerializer : TypeModel
{
	/// <summary>
	/// Returns -1 for a type not in knownTypes. For example, typeof(KeyValuePair&lt;string,
	/// int&gt;) gives 4, which Serialize and Deserialize send to the int-pair overloads.
	/// </summary>
	protected override int GetKeyImpl(Type type)
	{
		return Array.IndexOf(XBoxPlayerPrefsSerializer.knownTypes, type);
	}

	/// <summary>
	/// Emits each list as a run of repeated fields: bools under field 1, strings under 2, ints
	/// under 3 and floats under 4. Each entry is wrapped in StartSubItem/EndSubItem so it is
	/// length-prefixed. A null list writes nothing, and so does an empty one, so on reading the two
	/// cannot be told apart. A profile with two bool prefs and one int pref writes field 1 twice
	/// and then field 3 once.
	/// </summary>
	private static void Write(XBPlayerPrefsProfile obj, ProtoWriter writer)
	{
		// Only the exact profile type is accepted; a subclass instance makes the library throw
		// rather than lose its extra state.
		if (obj.GetType() != typeof(XBPlayerPrefsProfile))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(XBPlayerPrefsProfile), obj.GetType());
		}
		List<KeyValuePair<string, bool>> boolprefs = obj.boolprefs;
		if (boolprefs != null)
		{
			List<KeyValuePair<string, bool>>.Enumerator enumerator = boolprefs.GetEnumerator();
			while (enumerator.MoveNext())
			{
				KeyValuePair<string, bool> current = enumerator.Current;
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(null, writer);
				XBoxPlayerPrefsSerializer.Write(current, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<KeyValuePair<string, string>> stringprefs = obj.stringprefs;
		if (stringprefs != null)
		{
			List<KeyValuePair<string, string>>.Enumerator enumerator2 = stringprefs.GetEnumerator();
			while (enumerator2.MoveNext())
			{
				KeyValuePair<string, string> current2 = enumerator2.Current;
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token2 = ProtoWriter.StartSubItem(null, writer);
				XBoxPlayerPrefsSerializer.Write(current2, writer);
				ProtoWriter.EndSubItem(token2, writer);
			}
		}
		List<KeyValuePair<string, int>> intprefs = obj.intprefs;
		if (intprefs != null)
		{
			List<KeyValuePair<string, int>>.Enumerator enumerator3 = intprefs.GetEnumerator();
			while (enumerator3.MoveNext())
			{
				KeyValuePair<string, int> current3 = enumerator3.Current;
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				SubItemToken token3 = ProtoWriter.StartSubItem(null, writer);
				XBoxPlayerPrefsSerializer.Write(current3, writer);
				ProtoWriter.EndSubItem(token3, writer);
			}
		}
		List<KeyValuePair<string, float>> floatprefs = obj.floatprefs;
		if (floatprefs != null)
		{
			List<KeyValuePair<string, float>>.Enumerator enumerator4 = floatprefs.GetEnumerator();
			while (enumerator4.MoveNext())
			{
				KeyValuePair<string, float> current4 = enumerator4.Current;
				ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
				SubItemToken token4 = ProtoWriter.StartSubItem(null, writer);
				XBoxPlayerPrefsSerializer.Write(current4, writer);
				ProtoWriter.EndSubItem(token4, writer);
			}
		}
	}

	/// <summary>
	/// Reads field headers until the end of the current message. Each of fields 1 to 4 fills its
	/// list, and any other field number is skipped. When obj is null, the profile is created the
	/// first time any field arrives, or at the end if none did, so empty input still returns a new,
	/// empty profile.
	/// </summary>
	private static XBPlayerPrefsProfile Read(XBPlayerPrefsProfile obj, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (fieldNumber != 2)
				{
					if (fieldNumber != 3)
					{
						if (fieldNumber != 4)
						{
							if (obj == null)
							{
								XBPlayerPrefsProfile record = new XBPlayerPrefsProfile();
								// Registers the new instance with the reader as soon as it exists,
								// before its fields are read.
								ProtoReader.NoteObject(record, reader);
								obj = record;
							}
							reader.SkipField();
						}
						else
						{
							if (obj == null)
							{
								XBPlayerPrefsProfile record2 = new XBPlayerPrefsProfile();
								ProtoReader.NoteObject(record2, reader);
								obj = record2;
							}
							List<KeyValuePair<string, float>> floatprefs = obj.floatprefs;
							// Entries are appended to a list the profile already holds. Reading
							// into a populated profile therefore adds to its entries instead of
							// replacing them, and duplicate keys are kept.
							List<KeyValuePair<string, float>> list = floatprefs ?? new List<KeyValuePair<string, float>>();
							// Remembers the field number so that the do/while below reads a whole
							// run of consecutive entries with this number in one pass.
							fieldNumber = reader.FieldNumber;
							do
							{
								KeyValuePair<string, float> item = default(KeyValuePair<string, float>);
								SubItemToken token = ProtoReader.StartSubItem(reader);
								KeyValuePair<string, float> entry = XBoxPlayerPrefsSerializer.Read(item, reader);
								ProtoReader.EndSubItem(token, reader);
								list.Add(entry);
							}
							while (reader.TryReadFieldHeader(fieldNumber));
							// Assigns the list only when it was newly created; an existing list
							// has already been changed in place.
							if (list != floatprefs)
							{
								obj.floatprefs = list;
							}
						}
					}
					else
					{
						if (obj == null)
						{
							XBPlayerPrefsProfile record3 = new XBPlayerPrefsProfile();
							ProtoReader.NoteObject(record3, reader);
							obj = record3;
						}
						List<KeyValuePair<string, int>> intprefs = obj.intprefs;
						List<KeyValuePair<string, int>> list2 = intprefs ?? new List<KeyValuePair<string, int>>();
						fieldNumber = reader.FieldNumber;
						do
						{
							KeyValuePair<string, int> item2 = default(KeyValuePair<string, int>);
							SubItemToken token2 = ProtoReader.StartSubItem(reader);
							KeyValuePair<string, int> entry2 = XBoxPlayerPrefsSerializer.Read(item2, reader);
							ProtoReader.EndSubItem(token2, reader);
							list2.Add(entry2);
						}
						while (reader.TryReadFieldHeader(fieldNumber));
						if (list2 != intprefs)
						{
							obj.intprefs = list2;
						}
					}
				}
				else
				{
					if (obj == null)
					{
						XBPlayerPrefsProfile record4 = new XBPlayerPrefsProfile();
						ProtoReader.NoteObject(record4, reader);
						obj = record4;
					}
					List<KeyValuePair<string, string>> stringprefs = obj.stringprefs;
					List<KeyValuePair<string, string>> list3 = stringprefs ?? new List<KeyValuePair<string, string>>();
					fieldNumber = reader.FieldNumber;
					do
					{
						KeyValuePair<string, string> item3 = default(KeyValuePair<string, string>);
						SubItemToken token3 = ProtoReader.StartSubItem(reader);
						KeyValuePair<string, string> entry3 = XBoxPlayerPrefsSerializer.Read(item3, reader);
						ProtoReader.EndSubItem(token3, reader);
						list3.Add(entry3);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					if (list3 != stringprefs)
					{
						obj.stringprefs = list3;
					}
				}
			}
			else
			{
				if (obj == null)
				{
					XBPlayerPrefsProfile record5 = new XBPlayerPrefsProfile();
					ProtoReader.NoteObject(record5, reader);
					obj = record5;
				}
				List<KeyValuePair<string, bool>> boolprefs = obj.boolprefs;
				List<KeyValuePair<string, bool>> list4 = boolprefs ?? new List<KeyValuePair<string, bool>>();
				fieldNumber = reader.FieldNumber;
				do
				{
					KeyValuePair<string, bool> item4 = default(KeyValuePair<string, bool>);
					SubItemToken token4 = ProtoReader.StartSubItem(reader);
					KeyValuePair<string, bool> entry4 = XBoxPlayerPrefsSerializer.Read(item4, reader);
					ProtoReader.EndSubItem(token4, reader);
					list4.Add(entry4);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				if (list4 != boolprefs)
				{
					obj.boolprefs = list4;
				}
			}
		}
		if (obj == null)
		{
			XBPlayerPrefsProfile record6 = new XBPlayerPrefsProfile();
			ProtoReader.NoteObject(record6, reader);
			obj = record6;
		}
		return obj;
	}

	/// <summary>
	/// Writes field 1 only when the version differs from the enum's default value. A version equal
	/// to that default produces an empty message.
	/// </summary>
	private static void Write(XBPlayerPrefsProfileHeader obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(XBPlayerPrefsProfileHeader))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(XBPlayerPrefsProfileHeader), obj.GetType());
		}
		XBPlayerPrefsProfileHeader.Version version = obj.version;
		if (version != default(XBPlayerPrefsProfileHeader.Version))
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			// The enum is mapped to explicit wire numbers: Original is sent as 1. Any other value
			// throws instead of writing a number the reader cannot map back.
			switch (version)
			{
			case XBPlayerPrefsProfileHeader.Version.Original:
				ProtoWriter.WriteInt32(1, writer);
				break;
			default:
				ProtoWriter.ThrowEnumException(writer, version);
				break;
			}
		}
	}

	/// <summary>
	/// When field 1 is absent, obj.version keeps whatever value the object already had. For a newly
	/// created header that is its constructor's value, not necessarily the local default below.
	/// </summary>
	private static XBPlayerPrefsProfileHeader Read(XBPlayerPrefsProfileHeader obj, ProtoReader reader)
	{
		XBPlayerPrefsProfileHeader.Version version = default(XBPlayerPrefsProfileHeader.Version);
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (obj == null)
				{
					XBPlayerPrefsProfileHeader record = new XBPlayerPrefsProfileHeader();
					ProtoReader.NoteObject(record, reader);
					obj = record;
				}
				reader.SkipField();
			}
			else
			{
				if (obj == null)
				{
					XBPlayerPrefsProfileHeader record2 = new XBPlayerPrefsProfileHeader();
					ProtoReader.NoteObject(record2, reader);
					obj = record2;
				}
				int wireValue = reader.ReadInt32();
				// Only wire value 1 is accepted. It becomes Original; any other number throws, so
				// obj.version is never set to an unmapped value.
				if (wireValue != 1)
				{
					reader.ThrowEnumException(typeof(XBPlayerPrefsProfileHeader.Version), wireValue);
				}
				else
				{
					version = XBPlayerPrefsProfileHeader.Version.Original;
				}
				obj.version = version;
			}
		}
		if (obj == null)
		{
			XBPlayerPrefsProfileHeader record3 = new XBPlayerPrefsProfileHeader();
			ProtoReader.NoteObject(record3, reader);
			obj = record3;
		}
		return obj;
	}

	/// <summary>
	/// The key goes in field 1 only when it is not null. The bool value is always written to field
	/// 2, including false.
	/// </summary>
	private static void Write(KeyValuePair<string, bool> obj, ProtoWriter writer)
	{
		string key = obj.Key;
		if (key != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		bool value = obj.Value;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteBoolean(value, writer);
	}

	/// <summary>
	/// KeyValuePair is immutable, so the fields are copied out, overwritten by whatever fields
	/// arrive, and returned as a new pair. A field missing from the input keeps the value from the
	/// pair passed in, which is default(...) when called from the profile reader.
	/// </summary>
	private static KeyValuePair<string, bool> Read(KeyValuePair<string, bool> obj, ProtoReader reader)
	{
		string key = obj.Key;
		bool value = obj.Value;
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (fieldNumber != 2)
				{
					reader.SkipField();
				}
				else
				{
					value = reader.ReadBoolean();
				}
			}
			else
			{
				string str = reader.ReadString();
				// A null result from ReadString leaves the previous key in place rather than
				// clearing it.
				if (str != null)
				{
					key = str;
				}
			}
		}
		return new KeyValuePair<string, bool>(key, value);
	}

	/// <summary>
	/// Both halves are optional on the wire: a null key or a null value is left out, and Read then
	/// gives back null for it because it starts from a default pair.
	/// </summary>
	private static void Write(KeyValuePair<string, string> obj, ProtoWriter writer)
	{
		string key = obj.Key;
		if (key != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		string value = obj.Value;
		if (value != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(value, writer);
		}
	}

	/// <summary>
	/// Field 1 sets the key and field 2 sets the value. If either field repeats, the last non-null
	/// string wins.
	/// </summary>
	private static KeyValuePair<string, string> Read(KeyValuePair<string, string> obj, ProtoReader reader)
	{
		string key = obj.Key;
		string value = obj.Value;
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (fieldNumber != 2)
				{
					reader.SkipField();
				}
				else
				{
					string str = reader.ReadString();
					if (str != null)
					{
						value = str;
					}
				}
			}
			else
			{
				string str = reader.ReadString();
				if (str != null)
				{
					key = str;
				}
			}
		}
		return new KeyValuePair<string, string>(key, value);
	}

	/// <summary>
	/// The int value is always written as a varint under field 2, even when it is zero.
	/// </summary>
	private static void Write(KeyValuePair<string, int> obj, ProtoWriter writer)
	{
		string key = obj.Key;
		if (key != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		int value = obj.Value;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt32(value, writer);
	}

	/// <summary>
	/// Field 2 is read as a varint Int32 to match the writer; unknown fields are skipped, so extra
	/// data does not break the entry.
	/// </summary>
	private static KeyValuePair<string, int> Read(KeyValuePair<string, int> obj, ProtoReader reader)
	{
		string key = obj.Key;
		int value = obj.Value;
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (fieldNumber != 2)
				{
					reader.SkipField();
				}
				else
				{
					value = reader.ReadInt32();
				}
			}
			else
			{
				string str = reader.ReadString();
				if (str != null)
				{
					key = str;
				}
			}
		}
		return new KeyValuePair<string, int>(key, value);
	}

	/// <summary>
	/// The float goes out as Fixed32, four raw bytes, because a varint encoding does not suit a
	/// float.
	/// </summary>
	private static void Write(KeyValuePair<string, float> obj, ProtoWriter writer)
	{
		string key = obj.Key;
		if (key != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		float value = obj.Value;
		ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
		ProtoWriter.WriteSingle(value, writer);
	}

	/// <summary>
	/// Field 2 is read with ReadSingle to match the Fixed32 encoding used by the writer.
	/// </summary>
	private static KeyValuePair<string, float> Read(KeyValuePair<string, float> obj, ProtoReader reader)
	{
		string key = obj.Key;
		float value = obj.Value;
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (fieldNumber != 2)
				{
					reader.SkipField();
				}
				else
				{
					value = reader.ReadSingle();
				}
			}
			else
			{
				string str = reader.ReadString();
				if (str != null)
				{
					key = str;
				}
			}
		}
		return new KeyValuePair<string, float>(key, value);
	}

	/// <summary>
	/// Used when a Version is serialized on its own: it writes field 1 with wire value 1 for
	/// Original and throws for any other value.
	/// </summary>
	private static void Write(XBPlayerPrefsProfileHeader.Version obj, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		switch (obj)
		{
		case XBPlayerPrefsProfileHeader.Version.Original:
			ProtoWriter.WriteInt32(1, writer);
			break;
		default:
			ProtoWriter.ThrowEnumException(writer, obj);
			break;
		}
	}

	/// <summary>
	/// Reads one Int32 at the reader's current position without reading a field header. The
	/// incoming obj does not affect the result: 1 gives Original and any other number throws.
	/// </summary>
	private static XBPlayerPrefsProfileHeader.Version Read(XBPlayerPrefsProfileHeader.Version obj, ProtoReader reader)
	{
		XBPlayerPrefsProfileHeader.Version result = default(XBPlayerPrefsProfileHeader.Version);
		int wireValue = reader.ReadInt32();
		if (wireValue != 1)
		{
			reader.ThrowEnumException(typeof(XBPlayerPrefsProfileHeader.Version), wireValue);
		}
		else
		{
			result = XBPlayerPrefsProfileHeader.Version.Original;
		}
		return result;
	}

	/// <summary>
	/// The key comes from GetKeyImpl, so case n handles knownTypes[n]. A key outside 0 to 6 falls
	/// through the switch and writes nothing.
	/// </summary>
	protected override void Serialize(int key, object value, ProtoWriter writer)
	{
		switch (key)
		{
		case 0:
			XBoxPlayerPrefsSerializer.Write((XBPlayerPrefsProfile)value, writer);
			break;
		case 1:
			XBoxPlayerPrefsSerializer.Write((XBPlayerPrefsProfileHeader)value, writer);
			break;
		case 2:
			XBoxPlayerPrefsSerializer.Write((KeyValuePair<string, bool>)value, writer);
			break;
		case 3:
			XBoxPlayerPrefsSerializer.Write((KeyValuePair<string, string>)value, writer);
			break;
		case 4:
			XBoxPlayerPrefsSerializer.Write((KeyValuePair<string, int>)value, writer);
			break;
		case 5:
			XBoxPlayerPrefsSerializer.Write((KeyValuePair<string, float>)value, writer);
			break;
		case 6:
			XBoxPlayerPrefsSerializer.Write((XBPlayerPrefsProfileHeader.Version)value, writer);
			break;
		}
	}

	/// <summary>
	/// Each case returns the object it built or filled. Value-type cases go through helpers that
	/// box the result, and an unknown key returns null.
	/// </summary>
	protected override object Deserialize(int key, object value, ProtoReader reader)
	{
		switch (key)
		{
		case 0:
			return XBoxPlayerPrefsSerializer.Read((XBPlayerPrefsProfile)value, reader);
		case 1:
			return XBoxPlayerPrefsSerializer.Read((XBPlayerPrefsProfileHeader)value, reader);
		case 2:
			return XBoxPlayerPrefsSerializer.ReadBoolPairObject(value, reader);
		case 3:
			return XBoxPlayerPrefsSerializer.ReadStringPairObject(value, reader);
		case 4:
			return XBoxPlayerPrefsSerializer.ReadIntPairObject(value, reader);
		case 5:
			return XBoxPlayerPrefsSerializer.ReadFloatPairObject(value, reader);
		case 6:
			return XBoxPlayerPrefsSerializer.ReadVersionObject(value, reader);
		default:
			return null;
		}
	}

	/// <summary>
	/// A null value stands for "no existing pair", so reading starts from
	/// default(KeyValuePair&lt;string, bool&gt;), which has a null key and false. A non-null value
	/// is unboxed and used as the starting pair.
	/// </summary>
	internal static object ReadBoolPairObject(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return XBoxPlayerPrefsSerializer.Read((KeyValuePair<string, bool>)value, reader);
		}
		return XBoxPlayerPrefsSerializer.Read(default(KeyValuePair<string, bool>), reader);
	}

	/// <summary>
	/// Same pattern for string pairs: null starts from a pair whose key and value are both null.
	/// </summary>
	internal static object ReadStringPairObject(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return XBoxPlayerPrefsSerializer.Read((KeyValuePair<string, string>)value, reader);
		}
		return XBoxPlayerPrefsSerializer.Read(default(KeyValuePair<string, string>), reader);
	}

	/// <summary>
	/// Same pattern for int pairs: null starts from a null key and 0, which is what is returned if
	/// field 2 never appears.
	/// </summary>
	internal static object ReadIntPairObject(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return XBoxPlayerPrefsSerializer.Read((KeyValuePair<string, int>)value, reader);
		}
		return XBoxPlayerPrefsSerializer.Read(default(KeyValuePair<string, int>), reader);
	}

	/// <summary>
	/// Same pattern for float pairs: null starts from a null key and 0f.
	/// </summary>
	internal static object ReadFloatPairObject(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return XBoxPlayerPrefsSerializer.Read((KeyValuePair<string, float>)value, reader);
		}
		return XBoxPlayerPrefsSerializer.Read(default(KeyValuePair<string, float>), reader);
	}

	/// <summary>
	/// A null value starts from default(Version). That starting value does not matter, because the
	/// Version reader always sets its result from the wire.
	/// </summary>
	internal static object ReadVersionObject(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return XBoxPlayerPrefsSerializer.Read((XBPlayerPrefsProfileHeader.Version)value, reader);
		}
		return XBoxPlayerPrefsSerializer.Read(default(XBPlayerPrefsProfileHeader.Version), reader);
	}

	/// <summary>
	/// The index of each entry is the type's key. Inserting, removing or reordering entries changes
	/// the keys and must be matched in both the Serialize and Deserialize switches.
	/// </summary>
	private static readonly Type[] knownTypes = new Type[]
	{
		typeof(XBPlayerPrefsProfile),
		typeof(XBPlayerPrefsProfileHeader),
		typeof(KeyValuePair<string, bool>),
		typeof(KeyValuePair<string, string>),
		typeof(KeyValuePair<string, int>),
		typeof(KeyValuePair<string, float>),
		typeof(XBPlayerPrefsProfileHeader.Version)
	};
}
