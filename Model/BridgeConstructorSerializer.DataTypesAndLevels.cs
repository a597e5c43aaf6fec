/*
 * Hand-written protobuf-net serializers for replay keyframes, small numeric value types and level
 * save data. Each Write/Read pair maps one type's members to fixed field numbers. Writers emit
 * fields in ascending number order and skip scalar members that are zero, null or false, while
 * Float16 and vector members are always wrapped as sub-items. Readers loop over field headers
 * until the current message or sub-item ends, skip unknown numbers, merge into the value they were
 * given and append repeated entries to existing lists. The overloads call each other by parameter
 * type, so a level reaches its savegames and a keyframe reaches its Float16 time through this one
 * class.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.Serializers;
public sealed partial class BridgeConstructorSerializer : global::ProtoBuf.Meta.TypeModel
{
    private static void Write(global::TordeRel.Replay.TordeRelReplay.SerializedVehicleCollisionEffectsMaterialColor obj, global::ProtoBuf.ProtoWriter writer)
    {
        // A derived instance throws through ThrowUnexpectedSubtype, because only this exact type's
        // layout is written. The check runs before the null-list test, so it applies even when
        // nothing ends up being written.
        if (obj.GetType() != typeof(global::TordeRel.Replay.TordeRelReplay.SerializedVehicleCollisionEffectsMaterialColor)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TordeRel.Replay.TordeRelReplay.SerializedVehicleCollisionEffectsMaterialColor), obj.GetType());
        global::System.Collections.Generic.List<global::TordeRel.Replay.TordeRelReplay.ColorKeyframe> keyframes = obj.colorKeyframes;
        // A null list and an empty list both produce an empty message, and the two cannot be told
        // apart on read. Reading such a message creates the object but never touches
        // colorKeyframes.
        if (keyframes == null) return;
        List<global::TordeRel.Replay.TordeRelReplay.ColorKeyframe>.Enumerator enumerator = keyframes.GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                global::TordeRel.Replay.TordeRelReplay.ColorKeyframe current = enumerator.Current;
                // The list is written unpacked, with one length-delimited field-1 entry per
                // keyframe in list order. For example, three keyframes give three field-1 headers,
                // each followed by its own nested body.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                // StartSubItem opens a length-prefixed region and EndSubItem closes it after the
                // nested Write. The two calls must pair up around each element, or every later
                // length prefix in the stream is misplaced.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                global::BridgeConstructorSerializer.Write(current, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        finally
        {
            ((IDisposable)enumerator).Dispose();
        }
    }
    /// <summary>
    /// Always returns a non-null instance. If obj arrives null, the first field of any number
    /// creates it, and the final check covers a message with no fields at all.
    /// </summary>
    private static global::TordeRel.Replay.TordeRelReplay.SerializedVehicleCollisionEffectsMaterialColor Read(global::TordeRel.Replay.TordeRelReplay.SerializedVehicleCollisionEffectsMaterialColor obj, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field != 1)
            {
                // Unknown field numbers still create the object before SkipField, so every
                // creation is registered with NoteObject at the same point, whatever field comes
                // first.
                if (obj == null)
                {
                    global::TordeRel.Replay.TordeRelReplay.SerializedVehicleCollisionEffectsMaterialColor created = new global::TordeRel.Replay.TordeRelReplay.SerializedVehicleCollisionEffectsMaterialColor();
                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                reader.SkipField();
            }
            else
            {
                if (obj == null)
                {
                    global::TordeRel.Replay.TordeRelReplay.SerializedVehicleCollisionEffectsMaterialColor created = new global::TordeRel.Replay.TordeRelReplay.SerializedVehicleCollisionEffectsMaterialColor();
                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                // original keeps the list the object already held. After the run, only a newly
                // created list has to be stored back. An existing list has been filled in place.
                List<global::TordeRel.Replay.TordeRelReplay.ColorKeyframe> keyframes = obj.colorKeyframes;
                List<global::TordeRel.Replay.TordeRelReplay.ColorKeyframe> original = keyframes;
                if (keyframes == null)
                {
                    keyframes = new List<global::TordeRel.Replay.TordeRelReplay.ColorKeyframe>();
                }
                // fieldNumber pins the run to field 1, so TryReadFieldHeader in the loop condition
                // only continues while the next header repeats that number.
                int fieldNumber = reader.FieldNumber;
                do
                {
                    // Each element starts from default(ColorKeyframe), and the value returned by
                    // the nested Read is what gets added. The nested reader's result, not the
                    // local item, holds the decoded data.
                    global::TordeRel.Replay.TordeRelReplay.ColorKeyframe item = default(global::TordeRel.Replay.TordeRelReplay.ColorKeyframe);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    global::TordeRel.Replay.TordeRelReplay.ColorKeyframe readItem = global::BridgeConstructorSerializer.Read(item, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    keyframes.Add(readItem);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                List<global::TordeRel.Replay.TordeRelReplay.ColorKeyframe> list = keyframes;
                // Worked case: if colorKeyframes was null, original is null and keyframes is new,
                // so the new list is assigned. On a second run, original and keyframes are the
                // same list, list becomes null, and nothing is reassigned.
                if (original == keyframes)
                {
                    list = null;
                }
                if (list != null)
                {
                    obj.colorKeyframes = list;
                }
            }
        }
        // Reached only when the stream held no fields and the caller passed null. An empty
        // sub-item still yields a fresh instance rather than null.
        if (obj == null)
        {
            global::TordeRel.Replay.TordeRelReplay.SerializedVehicleCollisionEffectsMaterialColor created = new global::TordeRel.Replay.TordeRelReplay.SerializedVehicleCollisionEffectsMaterialColor();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    /// <summary>
    /// time is written every time, even when its bits are zero, because the sub-item wrapper does
    /// not depend on the value. A zero Float16 becomes field 1 with a zero-length body. Only value
    /// is skipped, and only when null.
    /// </summary>
    private static void Write(global::TordeRel.Replay.TordeRelReplay.StringKeyframe obj, global::ProtoBuf.ProtoWriter writer)
    {
        global::ProtoBuf.UnityDataTypes.Float16 time = obj.time;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
        global::BridgeConstructorSerializer.Write(time, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        string value = obj.value;
        if (value == null) return;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(value, writer);
    }
    /// <summary>
    /// There is no null handling or object creation here. Each field is assigned straight onto obj,
    /// and the updated obj is returned for the caller to store. Fields absent from the stream keep
    /// the values obj came in with.
    /// </summary>
    private static global::TordeRel.Replay.TordeRelReplay.StringKeyframe Read(global::TordeRel.Replay.TordeRelReplay.StringKeyframe obj, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field != 1)
            {
                if (field != 2)
                {
                    reader.SkipField();
                }
                else
                {
                    // A null result from ReadString leaves value unchanged. If field 2 appears
                    // more than once, the last occurrence wins.
                    string value = reader.ReadString();
                    if (value != null)
                    {
                        obj.value = value;
                    }
                }
            }
            else
            {
                // The current time is passed in, so the Float16 reader merges into it. Its
                // returned value is then written back to obj.time.
                global::ProtoBuf.UnityDataTypes.Float16 current = obj.time;
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                global::ProtoBuf.UnityDataTypes.Float16 time = global::BridgeConstructorSerializer.Read(current, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                obj.time = time;
            }
        }
        return obj;
    }
    /// <summary>
    /// The encodings differ: x is a full float in Fixed32 and is omitted when it equals 0f, while
    /// time, y and z are Float16 sub-items written every time. For example, x = 1.5f adds header
    /// byte 21, from (2 &lt;&lt; 3) | 5, plus four bytes.
    /// </summary>
    private static void Write(global::TordeRel.Replay.TordeRelReplay.StuntsPositionKeyframe obj, global::ProtoBuf.ProtoWriter writer)
    {
        global::ProtoBuf.UnityDataTypes.Float16 time = obj.time;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
        global::BridgeConstructorSerializer.Write(time, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        float x = obj.x;
        // -0f compares equal to 0f, so it is omitted too. On read, obj.x keeps whatever value it
        // already had.
        if (x != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(x, writer);
        }
        global::ProtoBuf.UnityDataTypes.Float16 y = obj.y;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        // The same token variable is reused for each sub-item. Each one is closed by EndSubItem
        // before the next StartSubItem, so nesting never goes deeper than one level inside this
        // message.
        token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
        global::BridgeConstructorSerializer.Write(y, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        global::ProtoBuf.UnityDataTypes.Float16 z = obj.z;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
        token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
        global::BridgeConstructorSerializer.Write(z, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
    /// <summary>
    /// Field 1 maps to time, 2 to x, 3 to y and 4 to z, matching the writer. Unknown numbers are
    /// skipped, and the updated obj is returned for the caller to keep.
    /// </summary>
    private static global::TordeRel.Replay.TordeRelReplay.StuntsPositionKeyframe Read(global::TordeRel.Replay.TordeRelReplay.StuntsPositionKeyframe obj, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field != 1)
            {
                if (field != 2)
                {
                    if (field != 3)
                    {
                        if (field != 4)
                        {
                            reader.SkipField();
                        }
                        else
                        {
                            // z is read the same way as time: the current value is handed to the
                            // Float16 reader inside its own sub-item, and the result is stored
                            // back.
                            global::ProtoBuf.UnityDataTypes.Float16 current = obj.z;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            global::ProtoBuf.UnityDataTypes.Float16 z = global::BridgeConstructorSerializer.Read(current, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            obj.z = z;
                        }
                    }
                    else
                    {
                        global::ProtoBuf.UnityDataTypes.Float16 current = obj.y;
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::ProtoBuf.UnityDataTypes.Float16 y = global::BridgeConstructorSerializer.Read(current, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        obj.y = y;
                    }
                }
                else
                {
                    // Field 2 is read as a raw 32-bit float, the counterpart of WriteSingle with
                    // the Fixed32 wire type.
                    float x = reader.ReadSingle();
                    obj.x = x;
                }
            }
            else
            {
                global::ProtoBuf.UnityDataTypes.Float16 current = obj.time;
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                global::ProtoBuf.UnityDataTypes.Float16 time = global::BridgeConstructorSerializer.Read(current, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                obj.time = time;
            }
        }
        return obj;
    }
    /// <summary>
    /// Both members are sub-items written every time: time under field 1 through the Float16
    /// writer, and value under field 2 through the SerializedVector3 writer.
    /// </summary>
    private static void Write(global::TordeRel.Replay.TordeRelReplay.Vector3Keyframe obj, global::ProtoBuf.ProtoWriter writer)
    {
        global::ProtoBuf.UnityDataTypes.Float16 time = obj.time;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
        global::BridgeConstructorSerializer.Write(time, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        global::TordeRel.Replay.TordeRelReplay.SerializedVector3 value = obj.value;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
        global::BridgeConstructorSerializer.Write(value, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
    private static global::TordeRel.Replay.TordeRelReplay.Vector3Keyframe Read(global::TordeRel.Replay.TordeRelReplay.Vector3Keyframe obj, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field != 1)
            {
                if (field != 2)
                {
                    reader.SkipField();
                }
                else
                {
                    // Passing the current value lets the SerializedVector3 reader merge into it.
                    // The returned result then replaces obj.value.
                    global::TordeRel.Replay.TordeRelReplay.SerializedVector3 current = obj.value;
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    global::TordeRel.Replay.TordeRelReplay.SerializedVector3 serializedVector = global::BridgeConstructorSerializer.Read(current, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    obj.value = serializedVector;
                }
            }
            else
            {
                global::ProtoBuf.UnityDataTypes.Float16 current = obj.time;
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                global::ProtoBuf.UnityDataTypes.Float16 time = global::BridgeConstructorSerializer.Read(current, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                obj.time = time;
            }
        }
        return obj;
    }
    /// <summary>
    /// Only the raw 16-bit pattern is stored, as a varint under field 1, and a pattern of 0 writes
    /// nothing. For example, bits = 300 emits header byte 8 followed by the varint bytes 0xAC 0x02.
    /// </summary>
    private static void Write(global::ProtoBuf.UnityDataTypes.Float16 obj, global::ProtoBuf.ProtoWriter writer)
    {
        ushort bits = obj.float16;
        if (bits == 0) return;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt16(bits, writer);
    }
    /// <summary>
    /// An empty sub-item leaves obj.float16 untouched, so a zero written as nothing does not reset
    /// a non-zero value the caller passed in. Callers assign the returned value back to their
    /// member.
    /// </summary>
    private static global::ProtoBuf.UnityDataTypes.Float16 Read(global::ProtoBuf.UnityDataTypes.Float16 obj, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field != 1)
            {
                reader.SkipField();
            }
            else
            {
                // Field 1 is the only field this reader recognises. Repeated occurrences overwrite
                // each other, so the last one wins.
                ushort bits = reader.ReadUInt16();
                obj.float16 = bits;
            }
        }
        return obj;
    }
    private static void Write(global::ProtoBuf.UnityDataTypes.float2 obj, global::ProtoBuf.ProtoWriter writer)
    {
        // Same exact-type guard as the other writers: a derived float2 throws instead of being
        // written.
        if (obj.GetType() != typeof(global::ProtoBuf.UnityDataTypes.float2)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::ProtoBuf.UnityDataTypes.float2), obj.GetType());
        float x = obj.x;
        // Each component is omitted when it equals 0f. For example, x = 0f and y = 2.5f write only
        // field 2, as header byte 21 plus four bytes, and a float2 at the origin writes an empty
        // message.
        if (x != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(x, writer);
        }
        float y = obj.y;
        if (y == 0f) return;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed32, writer);
        global::ProtoBuf.ProtoWriter.WriteSingle(y, writer);
    }
    /// <summary>
    /// Every branch, including skipped unknown fields, creates the instance first when obj is null.
    /// The trailing check only matters for a message with no fields.
    /// </summary>
    private static global::ProtoBuf.UnityDataTypes.float2 Read(global::ProtoBuf.UnityDataTypes.float2 obj, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field != 1)
            {
                if (field != 2)
                {
                    if (obj == null)
                    {
                        global::ProtoBuf.UnityDataTypes.float2 created = new global::ProtoBuf.UnityDataTypes.float2();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    reader.SkipField();
                }
                else
                {
                    if (obj == null)
                    {
                        global::ProtoBuf.UnityDataTypes.float2 created = new global::ProtoBuf.UnityDataTypes.float2();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    // Field 2 maps to y and field 1 to x, read as 32-bit floats to match
                    // WriteSingle in the writer.
                    float value = reader.ReadSingle();
                    obj.y = value;
                }
            }
            else
            {
                if (obj == null)
                {
                    global::ProtoBuf.UnityDataTypes.float2 created = new global::ProtoBuf.UnityDataTypes.float2();
                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                float value = reader.ReadSingle();
                obj.x = value;
            }
        }
        if (obj == null)
        {
            global::ProtoBuf.UnityDataTypes.float2 created = new global::ProtoBuf.UnityDataTypes.float2();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    private static void Write(global::ProtoBuf.UnityDataTypes.float3 obj, global::ProtoBuf.ProtoWriter writer)
    {
        // Writes x, y and z under fields 1 to 3 as Fixed32 floats, omitting each component that
        // equals 0f. A zero vector is an empty message.
        if (obj.GetType() != typeof(global::ProtoBuf.UnityDataTypes.float3)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::ProtoBuf.UnityDataTypes.float3), obj.GetType());
        float x = obj.x;
        if (x != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(x, writer);
        }
        float y = obj.y;
        if (y != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(y, writer);
        }
        float z = obj.z;
        if (z == 0f) return;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Fixed32, writer);
        global::ProtoBuf.ProtoWriter.WriteSingle(z, writer);
    }
    /// <summary>
    /// Mirrors the float2 reader with a third field for z. A missing component keeps the value of
    /// the object passed in, or the constructed default when a new one is created.
    /// </summary>
    private static global::ProtoBuf.UnityDataTypes.float3 Read(global::ProtoBuf.UnityDataTypes.float3 obj, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field != 1)
            {
                if (field != 2)
                {
                    if (field != 3)
                    {
                        if (obj == null)
                        {
                            global::ProtoBuf.UnityDataTypes.float3 created = new global::ProtoBuf.UnityDataTypes.float3();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        reader.SkipField();
                    }
                    else
                    {
                        if (obj == null)
                        {
                            global::ProtoBuf.UnityDataTypes.float3 created = new global::ProtoBuf.UnityDataTypes.float3();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        float value = reader.ReadSingle();
                        obj.z = value;
                    }
                }
                else
                {
                    if (obj == null)
                    {
                        global::ProtoBuf.UnityDataTypes.float3 created = new global::ProtoBuf.UnityDataTypes.float3();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    float value = reader.ReadSingle();
                    obj.y = value;
                }
            }
            else
            {
                if (obj == null)
                {
                    global::ProtoBuf.UnityDataTypes.float3 created = new global::ProtoBuf.UnityDataTypes.float3();
                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                float value = reader.ReadSingle();
                obj.x = value;
            }
        }
        if (obj == null)
        {
            global::ProtoBuf.UnityDataTypes.float3 created = new global::ProtoBuf.UnityDataTypes.float3();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    private static void Write(global::ProtoBuf.UnityDataTypes.HackerSafeInt obj, global::ProtoBuf.ProtoWriter writer)
    {
        // Writes i1, i2 and checksum as plain varints under fields 1 to 3, omitting each when 0.
        // No relation between the three values is computed or checked here, and a negative value
        // takes ten bytes as an Int32 varint.
        if (obj.GetType() != typeof(global::ProtoBuf.UnityDataTypes.HackerSafeInt)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::ProtoBuf.UnityDataTypes.HackerSafeInt), obj.GetType());
        int i1 = obj.i1;
        if (i1 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(i1, writer);
        }
        int i2 = obj.i2;
        if (i2 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(i2, writer);
        }
        int checksum = obj.checksum;
        if (checksum == 0) return;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(checksum, writer);
    }
    /// <summary>
    /// Values are assigned exactly as read, with no validation. A field missing from the stream
    /// leaves that member at its prior or constructed value.
    /// </summary>
    private static global::ProtoBuf.UnityDataTypes.HackerSafeInt Read(global::ProtoBuf.UnityDataTypes.HackerSafeInt obj, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field != 1)
            {
                if (field != 2)
                {
                    if (field != 3)
                    {
                        if (obj == null)
                        {
                            global::ProtoBuf.UnityDataTypes.HackerSafeInt created = new global::ProtoBuf.UnityDataTypes.HackerSafeInt();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        reader.SkipField();
                    }
                    else
                    {
                        if (obj == null)
                        {
                            global::ProtoBuf.UnityDataTypes.HackerSafeInt created = new global::ProtoBuf.UnityDataTypes.HackerSafeInt();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        int value = reader.ReadInt32();
                        obj.checksum = value;
                    }
                }
                else
                {
                    if (obj == null)
                    {
                        global::ProtoBuf.UnityDataTypes.HackerSafeInt created = new global::ProtoBuf.UnityDataTypes.HackerSafeInt();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    int value = reader.ReadInt32();
                    obj.i2 = value;
                }
            }
            else
            {
                if (obj == null)
                {
                    global::ProtoBuf.UnityDataTypes.HackerSafeInt created = new global::ProtoBuf.UnityDataTypes.HackerSafeInt();
                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                int value = reader.ReadInt32();
                obj.i1 = value;
            }
        }
        if (obj == null)
        {
            global::ProtoBuf.UnityDataTypes.HackerSafeInt created = new global::ProtoBuf.UnityDataTypes.HackerSafeInt();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    private static void Write(SerializedBridgeSavegame obj, global::ProtoBuf.ProtoWriter writer)
    {
        // Writes id and name under fields 1 and 2 when they are not null, then lastWriteTimeTicks
        // under field 3 as a 64-bit varint.
        if (obj.GetType() != typeof(SerializedBridgeSavegame)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SerializedBridgeSavegame), obj.GetType());
        string id = obj.id;
        if (id != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(id, writer);
        }
        string name = obj.name;
        if (name != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(name, writer);
        }
        long ticks = obj.lastWriteTimeTicks;
        // Zero ticks are omitted, and this early return is the last step, so nothing follows field
        // 3. Small positive tick counts stay short, while any negative count takes ten bytes.
        if (ticks == 0) return;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt64(ticks, writer);
    }
    /// <summary>
    /// Field numbers 1 to 3 mirror the writer. Each branch creates the object if needed before
    /// reading, and a null string result leaves id or name unchanged.
    /// </summary>
    private static SerializedBridgeSavegame Read(SerializedBridgeSavegame obj, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field != 1)
            {
                if (field != 2)
                {
                    if (field != 3)
                    {
                        if (obj == null)
                        {
                            SerializedBridgeSavegame created = new SerializedBridgeSavegame();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        reader.SkipField();
                    }
                    else
                    {
                        if (obj == null)
                        {
                            SerializedBridgeSavegame created = new SerializedBridgeSavegame();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // ReadInt64 is the counterpart of WriteInt64. No range check is applied to
                        // the ticks.
                        long ticks = reader.ReadInt64();
                        obj.lastWriteTimeTicks = ticks;
                    }
                }
                else
                {
                    if (obj == null)
                    {
                        SerializedBridgeSavegame created = new SerializedBridgeSavegame();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    string text = reader.ReadString();
                    if (text != null)
                    {
                        obj.name = text;
                    }
                }
            }
            else
            {
                if (obj == null)
                {
                    SerializedBridgeSavegame created = new SerializedBridgeSavegame();
                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                string text = reader.ReadString();
                if (text != null)
                {
                    obj.id = text;
                }
            }
        }
        if (obj == null)
        {
            SerializedBridgeSavegame created = new SerializedBridgeSavegame();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    private static void Write(SerializedLevel obj, global::ProtoBuf.ProtoWriter writer)
    {
        // Writes package and level strings, score and collectedUnlockItems varints and the
        // isPassed flag under fields 1 to 5. The savegame references then go under 10, 11 and 20,
        // leaving the numbers between unused.
        if (obj.GetType() != typeof(SerializedLevel)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SerializedLevel), obj.GetType());
        string package = obj.package;
        if (package != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(package, writer);
        }
        string level = obj.level;
        if (level != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(level, writer);
        }
        int score = obj.score;
        if (score != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(score, writer);
        }
        int collectedUnlockItems = obj.collectedUnlockItems;
        if (collectedUnlockItems != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(collectedUnlockItems, writer);
        }
        bool isPassed = obj.isPassed;
        // Only true is written. A level that is not passed carries no field 5.
        if (isPassed)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(isPassed, writer);
        }
        SerializedBridgeSavegame serializedBridgeSavegame = obj.autosaveSerializedBridgeSavegame;
        if (serializedBridgeSavegame != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
            // Savegames go through WriteNetObject with AsReference instead of a plain sub-item. An
            // instance reachable more than once, such as an autosave that is also in the list, can
            // then be written in full once and referenced afterwards. The readers pass the same 35
            // and 40 values for these element types, so keep each pair matched.
            global::ProtoBuf.BclHelpers.WriteNetObject(serializedBridgeSavegame, writer, 35, global::ProtoBuf.BclHelpers.NetObjectOptions.AsReference | global::ProtoBuf.BclHelpers.NetObjectOptions.UseConstructor);
        }
        List<SerializedBridgeSavegame> bridgeSavegames = obj.serializedBridgeSavegames;
        if (bridgeSavegames != null)
        {
            List<SerializedBridgeSavegame>.Enumerator enumerator = bridgeSavegames.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    SerializedBridgeSavegame current = enumerator.Current;
                    // The bridge list is written unpacked, one field-11 entry per element in list
                    // order. A null list writes nothing, so after a read the list is left as the
                    // object already had it.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.BclHelpers.WriteNetObject(current, writer, 35, global::ProtoBuf.BclHelpers.NetObjectOptions.AsReference | global::ProtoBuf.BclHelpers.NetObjectOptions.UseConstructor);
                }
            }
            finally
            {
                ((IDisposable)enumerator).Dispose();
            }
        }
        List<SerializedReplaySavegame> replaySavegames = obj.serializedReplaySavegames;
        if (replaySavegames == null) return;
        List<SerializedReplaySavegame>.Enumerator enumerator2 = replaySavegames.GetEnumerator();
        try
        {
            while (enumerator2.MoveNext())
            {
                SerializedReplaySavegame current2 = enumerator2.Current;
                // Replay savegames use field 20 and the 40 value with the same AsReference and
                // UseConstructor options, matching the reader's field-20 branch.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.BclHelpers.WriteNetObject(current2, writer, 40, global::ProtoBuf.BclHelpers.NetObjectOptions.AsReference | global::ProtoBuf.BclHelpers.NetObjectOptions.UseConstructor);
            }
        }
        finally
        {
            ((IDisposable)enumerator2).Dispose();
        }
    }
    /// <summary>
    /// Fields may arrive in any order. Each branch first makes sure obj exists, and values missing
    /// from the stream keep what the object held. number is shared by the score and
    /// collectedUnlockItems branches.
    /// </summary>
    private static SerializedLevel Read(SerializedLevel obj, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field != 1)
            {
                if (field != 2)
                {
                    int number;
                    if (field != 3)
                    {
                        if (field != 4)
                        {
                            if (field != 5)
                            {
                                if (field != 10)
                                {
                                    if (field != 11)
                                    {
                                        if (field != 20)
                                        {
                                            if (obj == null)
                                            {
                                                SerializedLevel created = new SerializedLevel();
                                                global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                                obj = created;
                                            }
                                            reader.SkipField();
                                        }
                                        else
                                        {
                                            if (obj == null)
                                            {
                                                SerializedLevel created = new SerializedLevel();
                                                global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                                obj = created;
                                            }
                                            List<SerializedReplaySavegame> replays = obj.serializedReplaySavegames;
                                            List<SerializedReplaySavegame> originalReplays = replays;
                                            if (replays == null)
                                            {
                                                replays = new List<SerializedReplaySavegame>();
                                            }
                                            // As with the keyframe lists, consecutive field-20
                                            // entries are read in one run. A later interrupted run
                                            // appends to the list already stored on obj.
                                            int fieldNumber = reader.FieldNumber;
                                            do
                                            {
                                                // Each element starts from null, so ReadNetObject
                                                // either builds a new SerializedReplaySavegame
                                                // through its constructor or returns an instance
                                                // already seen earlier in the stream.
                                                replays.Add((SerializedReplaySavegame)global::ProtoBuf.BclHelpers.ReadNetObject(null, reader, 40, typeof(SerializedReplaySavegame), global::ProtoBuf.BclHelpers.NetObjectOptions.AsReference | global::ProtoBuf.BclHelpers.NetObjectOptions.UseConstructor));
                                            }
                                            while (reader.TryReadFieldHeader(fieldNumber));
                                            List<SerializedReplaySavegame> list = replays;
                                            // Only a list created here is assigned. An existing
                                            // list has already received the new entries in place,
                                            // so reading into a populated level adds to its
                                            // replays rather than replacing them.
                                            if (originalReplays == replays)
                                            {
                                                list = null;
                                            }
                                            if (list != null)
                                            {
                                                obj.serializedReplaySavegames = list;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (obj == null)
                                        {
                                            SerializedLevel created = new SerializedLevel();
                                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                            obj = created;
                                        }
                                        List<SerializedBridgeSavegame> bridges = obj.serializedBridgeSavegames;
                                        List<SerializedBridgeSavegame> originalBridges = bridges;
                                        if (bridges == null)
                                        {
                                            bridges = new List<SerializedBridgeSavegame>();
                                        }
                                        int fieldNumber2 = reader.FieldNumber;
                                        do
                                        {
                                            // Bridge savegames follow the same pattern under field
                                            // 11 with the 35 value. Each entry is appended to
                                            // obj.serializedBridgeSavegames or to a new list
                                            // stored afterwards.
                                            bridges.Add((SerializedBridgeSavegame)global::ProtoBuf.BclHelpers.ReadNetObject(null, reader, 35, typeof(SerializedBridgeSavegame), global::ProtoBuf.BclHelpers.NetObjectOptions.AsReference | global::ProtoBuf.BclHelpers.NetObjectOptions.UseConstructor));
                                        }
                                        while (reader.TryReadFieldHeader(fieldNumber2));
                                        List<SerializedBridgeSavegame> list2 = bridges;
                                        if (originalBridges == bridges)
                                        {
                                            list2 = null;
                                        }
                                        if (list2 != null)
                                        {
                                            obj.serializedBridgeSavegames = list2;
                                        }
                                    }
                                }
                                else
                                {
                                    if (obj == null)
                                    {
                                        SerializedLevel created = new SerializedLevel();
                                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                        obj = created;
                                    }
                                    // The existing autosave is passed in as the starting value so
                                    // it can be merged into. A null result leaves the previous
                                    // autosave in place rather than clearing it.
                                    SerializedBridgeSavegame autosave = (SerializedBridgeSavegame)global::ProtoBuf.BclHelpers.ReadNetObject(obj.autosaveSerializedBridgeSavegame, reader, 35, typeof(SerializedBridgeSavegame), global::ProtoBuf.BclHelpers.NetObjectOptions.AsReference | global::ProtoBuf.BclHelpers.NetObjectOptions.UseConstructor);
                                    if (autosave != null)
                                    {
                                        obj.autosaveSerializedBridgeSavegame = autosave;
                                    }
                                }
                            }
                            else
                            {
                                if (obj == null)
                                {
                                    SerializedLevel created = new SerializedLevel();
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                    obj = created;
                                }
                                // Since the writer only emits true, a false never appears in the
                                // stream. Reading into an object whose isPassed is already true
                                // cannot turn it back to false.
                                bool isPassed = reader.ReadBoolean();
                                obj.isPassed = isPassed;
                            }
                        }
                        else
                        {
                            if (obj == null)
                            {
                                SerializedLevel created = new SerializedLevel();
                                global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                obj = created;
                            }
                            // Field 4 reuses the number local declared before the branches, and
                            // field 3 does the same for score.
                            number = reader.ReadInt32();
                            obj.collectedUnlockItems = number;
                        }
                    }
                    else
                    {
                        if (obj == null)
                        {
                            SerializedLevel created = new SerializedLevel();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        number = reader.ReadInt32();
                        obj.score = number;
                    }
                }
                else
                {
                    if (obj == null)
                    {
                        SerializedLevel created = new SerializedLevel();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    string text = reader.ReadString();
                    if (text != null)
                    {
                        obj.level = text;
                    }
                }
            }
            else
            {
                if (obj == null)
                {
                    SerializedLevel created = new SerializedLevel();
                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                // Field 1 sets package only when ReadString returns non-null, so an absent or null
                // value keeps the package already on obj.
                string text = reader.ReadString();
                if (text != null)
                {
                    obj.package = text;
                }
            }
        }
        if (obj == null)
        {
            SerializedLevel created = new SerializedLevel();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    private static void Write(SerializedLevelPackage obj, global::ProtoBuf.ProtoWriter writer)
    {
        // Writes the package name under field 1 when it is not null, and isUnlocked under field 2
        // only when true. A locked package with no name is an empty message.
        if (obj.GetType() != typeof(SerializedLevelPackage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SerializedLevelPackage), obj.GetType());
        string package = obj.package;
        if (package != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(package, writer);
        }
        bool isUnlocked = obj.isUnlocked;
        if (!isUnlocked) return;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteBoolean(isUnlocked, writer);
    }
}
