/*
 * Converts replay recording types between objects and protobuf wire data through ProtoBuf's
 * ProtoReader and ProtoWriter, with one Read and one Write overload per type. Each Read loops over
 * field headers until the end of the current sub-item, dispatches on field number, skips unknown
 * numbers and returns the filled object. Nested values and list elements are bracketed by matched
 * StartSubItem and EndSubItem calls, which set the length limit the inner call runs under.
 * Repeated fields go out as one length-delimited sub-item per element under a shared field number
 * and are read back while that number repeats.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.Serializers;
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
    public sealed partial class BridgeConstructorSerializer : TypeModel {
        /// <summary>
        /// Reads one SerializedParticleSystem up to the end of the current sub-item. When
        /// obj is non-null it is filled in place, and fields absent from the data keep their
        /// current values.
        /// </summary>
        private static TordeRel.Replay.TordeRelReplay.SerializedParticleSystem Read(TordeRel.Replay.TordeRelReplay.SerializedParticleSystem obj, ProtoReader source)
        {
            // ReadFieldHeader returns zero once the reader reaches the end of the enclosing
            // sub-item or of the data, which ends the loop; fields may arrive in any order, and a
            // field number seen again later is handled again.
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
                switch (field)
                {
                    // Unknown field numbers are skipped rather than rejected, so data carrying
                    // extra fields still loads; the object is created first so even a message made
                    // only of unknown fields yields a registered instance.
                    default:
                        if (obj == null)
                            ProtoReader.NoteObject(obj = new TordeRel.Replay.TordeRelReplay.SerializedParticleSystem(), source);
                        source.SkipField();
                        break;
                    case 1:
                        if (obj == null)
                            ProtoReader.NoteObject(obj = new TordeRel.Replay.TordeRelReplay.SerializedParticleSystem(), source);
                        // An existing list on obj is reused, so incoming keyframes are appended:
                        // if obj already holds 2 keyframes and the data carries 3, the result has
                        // 5. A new list is made only when the field is null.
                        List<TordeRel.Replay.TordeRelReplay.ParticlesKeyframe> particlesKeyframes = obj.particlesKeyframes;
                        List<TordeRel.Replay.TordeRelReplay.ParticlesKeyframe> oldField = particlesKeyframes;
                        if (particlesKeyframes == null)
                            particlesKeyframes = new List<TordeRel.Replay.TordeRelReplay.ParticlesKeyframe>();
                        // The field number of the header just read is kept so the loop below
                        // continues only while the next header carries the same number; a
                        // different number ends the list and is left for the outer switch.
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            // Each element starts as a fresh instance handed to Read, which fills
                            // it in place instead of allocating one.
                            TordeRel.Replay.TordeRelReplay.ParticlesKeyframe key = new TordeRel.Replay.TordeRelReplay.ParticlesKeyframe();
                            // Every StartSubItem must be paired with EndSubItem on the same token
                            // before the next field is read; the token limits the inner Read to
                            // the element's length prefix, and EndSubItem returns the reader to
                            // the outer message.
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            TordeRel.Replay.TordeRelReplay.ParticlesKeyframe instance = Read(key, source);
                            ProtoReader.EndSubItem(token, source);
                            particlesKeyframes.Add(instance);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        // The list is assigned back only when it was newly created; when obj
                        // already had one, it was filled in place and needs no assignment.
                        List<TordeRel.Replay.TordeRelReplay.ParticlesKeyframe> keyframes = oldField == particlesKeyframes ? null : particlesKeyframes;
                        if (keyframes != null)
                            obj.particlesKeyframes = keyframes;
                        break;
                }
            // With no fields at all, as in an empty sub-item, a new empty instance is still
            // created, so the caller never gets null back.
            if (obj == null)
                ProtoReader.NoteObject(obj = new TordeRel.Replay.TordeRelReplay.SerializedParticleSystem(), source);
            return obj;
        }
        /// <summary>
        /// Reads a SerializedRenderer the same way: field 1 is a repeated keyframe list appended to
        /// any existing list, field 2 a varint index and field 3 a nested four-component value.
        /// Fields missing from the data leave obj's current values, and a null obj is replaced by a
        /// new registered instance on first use.
        /// </summary>
        private static TordeRel.Replay.TordeRelReplay.SerializedRenderer Read(TordeRel.Replay.TordeRelReplay.SerializedRenderer obj, ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
                switch (field)
                {
                    default:
                        if (obj == null)
                            ProtoReader.NoteObject(obj = new TordeRel.Replay.TordeRelReplay.SerializedRenderer(), source);
                        source.SkipField();
                        break;
                    case 1:
                        if (obj == null)
                            ProtoReader.NoteObject(obj = new TordeRel.Replay.TordeRelReplay.SerializedRenderer(), source);
                        List<TordeRel.Replay.TordeRelReplay.BooleanKeyframe> isEnabledKeyframes = obj.isEnabledKeyframes;
                        List<TordeRel.Replay.TordeRelReplay.BooleanKeyframe> oldField = isEnabledKeyframes;
                        if (isEnabledKeyframes == null)
                            isEnabledKeyframes = new List<TordeRel.Replay.TordeRelReplay.BooleanKeyframe>();
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            TordeRel.Replay.TordeRelReplay.BooleanKeyframe key = new TordeRel.Replay.TordeRelReplay.BooleanKeyframe();
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            TordeRel.Replay.TordeRelReplay.BooleanKeyframe instance = Read(key, source);
                            ProtoReader.EndSubItem(token, source);
                            isEnabledKeyframes.Add(instance);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        List<TordeRel.Replay.TordeRelReplay.BooleanKeyframe> keyframes = oldField == isEnabledKeyframes ? null : isEnabledKeyframes;
                        if (keyframes != null)
                            obj.isEnabledKeyframes = keyframes;
                        break;
                    case 2:
                        if (obj == null)
                            ProtoReader.NoteObject(obj = new TordeRel.Replay.TordeRelReplay.SerializedRenderer(), source);
                        // The index arrives as a plain varint; when Write skipped it because it
                        // equalled 65535, this line is never reached and obj keeps whatever value
                        // it already had.
                        obj.lightmapIndex = source.ReadInt32();
                        break;
                    case 3:
                        if (obj == null)
                            ProtoReader.NoteObject(obj = new TordeRel.Replay.TordeRelReplay.SerializedRenderer(), source);
                        // The current value is passed into the nested Read and the returned value
                        // is written back to the field, so any changes the nested Read made reach
                        // obj.
                        TordeRel.Replay.TordeRelReplay.SerializedVector4 lightmapScaleOffset = obj.lightmapScaleOffset;
                        SubItemToken token1 = ProtoReader.StartSubItem(source);
                        TordeRel.Replay.TordeRelReplay.SerializedVector4 readScaleOffset = Read(lightmapScaleOffset, source);
                        ProtoReader.EndSubItem(token1, source);
                        obj.lightmapScaleOffset = readScaleOffset;
                        break;
                }
            // As in the other readers, an empty message still yields a new instance rather than
            // null.
            if (obj == null)
                ProtoReader.NoteObject(obj = new TordeRel.Replay.TordeRelReplay.SerializedRenderer(), source);
            return obj;
        }
        /// <summary>
        /// Reads a SerializedSkinnedMeshRenderer, whose only known field is a repeated blend-shape
        /// list under field 1, appended to any list obj already holds.
        /// </summary>
        private static TordeRel.Replay.TordeRelReplay.SerializedSkinnedMeshRenderer Read(TordeRel.Replay.TordeRelReplay.SerializedSkinnedMeshRenderer obj, ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
                switch (field)
                {
                    default:
                        if (obj == null)
                            ProtoReader.NoteObject(obj = new TordeRel.Replay.TordeRelReplay.SerializedSkinnedMeshRenderer(), source);
                        source.SkipField();
                        break;
                    case 1:
                        if (obj == null)
                            ProtoReader.NoteObject(obj = new TordeRel.Replay.TordeRelReplay.SerializedSkinnedMeshRenderer(), source);
                        List<TordeRel.Replay.TordeRelReplay.SerializedBlendShape> blendShapes = obj.blendShapes;
                        List<TordeRel.Replay.TordeRelReplay.SerializedBlendShape> oldField = blendShapes;
                        if (blendShapes == null)
                            blendShapes = new List<TordeRel.Replay.TordeRelReplay.SerializedBlendShape>();
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            // Unlike the keyframe lists, no element is preallocated: null is
                            // passed so the blend-shape Read creates each instance itself.
                            TordeRel.Replay.TordeRelReplay.SerializedBlendShape instance = Read((TordeRel.Replay.TordeRelReplay.SerializedBlendShape)null, source);
                            ProtoReader.EndSubItem(token, source);
                            blendShapes.Add(instance);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        List<TordeRel.Replay.TordeRelReplay.SerializedBlendShape> shapes = oldField == blendShapes ? null : blendShapes;
                        if (shapes != null)
                            obj.blendShapes = shapes;
                        break;
                }
            if (obj == null)
                ProtoReader.NoteObject(obj = new TordeRel.Replay.TordeRelReplay.SerializedSkinnedMeshRenderer(), source);
            return obj;
        }
        /// <summary>
        /// Reads a SerializedTransform with three independent repeated fields, 1 for position, 2
        /// for rotation and 3 for scale keyframes, each handled like the other keyframe lists.
        /// </summary>
        private static TordeRel.Replay.TordeRelReplay.SerializedTransform Read(TordeRel.Replay.TordeRelReplay.SerializedTransform obj, ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
                switch (field)
                {
                    default:
                        if (obj == null)
                            ProtoReader.NoteObject(obj = new TordeRel.Replay.TordeRelReplay.SerializedTransform(), source);
                        source.SkipField();
                        break;
                    case 1:
                        if (obj == null)
                            ProtoReader.NoteObject(obj = new TordeRel.Replay.TordeRelReplay.SerializedTransform(), source);
                        // If runs of the same field are interleaved, say positions, then
                        // rotations, then more positions, the second position run reaches here
                        // with obj.positionKeyframes already set from the first, so it appends to
                        // that list and the check below skips the reassignment.
                        List<TordeRel.Replay.TordeRelReplay.StuntsPositionKeyframe> positionKeyframes = obj.positionKeyframes;
                        List<TordeRel.Replay.TordeRelReplay.StuntsPositionKeyframe> oldPositionKeyframes = positionKeyframes;
                        if (positionKeyframes == null)
                            positionKeyframes = new List<TordeRel.Replay.TordeRelReplay.StuntsPositionKeyframe>();
                        int positionFieldNumber = source.FieldNumber;
                        do
                        {
                            TordeRel.Replay.TordeRelReplay.StuntsPositionKeyframe key = new TordeRel.Replay.TordeRelReplay.StuntsPositionKeyframe();
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            TordeRel.Replay.TordeRelReplay.StuntsPositionKeyframe instance = Read(key, source);
                            ProtoReader.EndSubItem(token, source);
                            positionKeyframes.Add(instance);
                        }
                        while (source.TryReadFieldHeader(positionFieldNumber));
                        List<TordeRel.Replay.TordeRelReplay.StuntsPositionKeyframe> assignedPositionKeyframes = oldPositionKeyframes == positionKeyframes ? null : positionKeyframes;
                        if (assignedPositionKeyframes != null)
                            obj.positionKeyframes = assignedPositionKeyframes;
                        break;
                    case 2:
                        if (obj == null)
                            ProtoReader.NoteObject(obj = new TordeRel.Replay.TordeRelReplay.SerializedTransform(), source);
                        List<TordeRel.Replay.TordeRelReplay.QuaternionKeyframe> rotationKeyframes = obj.rotationKeyframes;
                        List<TordeRel.Replay.TordeRelReplay.QuaternionKeyframe> oldRotationKeyframes = rotationKeyframes;
                        if (rotationKeyframes == null)
                            rotationKeyframes = new List<TordeRel.Replay.TordeRelReplay.QuaternionKeyframe>();
                        int rotationFieldNumber = source.FieldNumber;
                        do
                        {
                            TordeRel.Replay.TordeRelReplay.QuaternionKeyframe key = new TordeRel.Replay.TordeRelReplay.QuaternionKeyframe();
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            TordeRel.Replay.TordeRelReplay.QuaternionKeyframe instance = Read(key, source);
                            ProtoReader.EndSubItem(token, source);
                            rotationKeyframes.Add(instance);
                        }
                        while (source.TryReadFieldHeader(rotationFieldNumber));
                        List<TordeRel.Replay.TordeRelReplay.QuaternionKeyframe> assignedRotationKeyframes = oldRotationKeyframes == rotationKeyframes ? null : rotationKeyframes;
                        if (assignedRotationKeyframes != null)
                            obj.rotationKeyframes = assignedRotationKeyframes;
                        break;
                    case 3:
                        if (obj == null)
                            ProtoReader.NoteObject(obj = new TordeRel.Replay.TordeRelReplay.SerializedTransform(), source);
                        List<TordeRel.Replay.TordeRelReplay.Vector3Keyframe> scaleKeyframes = obj.scaleKeyframes;
                        List<TordeRel.Replay.TordeRelReplay.Vector3Keyframe> oldScaleKeyframes = scaleKeyframes;
                        if (scaleKeyframes == null)
                            scaleKeyframes = new List<TordeRel.Replay.TordeRelReplay.Vector3Keyframe>();
                        int scaleFieldNumber = source.FieldNumber;
                        do
                        {
                            TordeRel.Replay.TordeRelReplay.Vector3Keyframe key = new TordeRel.Replay.TordeRelReplay.Vector3Keyframe();
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            TordeRel.Replay.TordeRelReplay.Vector3Keyframe instance = Read(key, source);
                            ProtoReader.EndSubItem(token, source);
                            scaleKeyframes.Add(instance);
                        }
                        while (source.TryReadFieldHeader(scaleFieldNumber));
                        List<TordeRel.Replay.TordeRelReplay.Vector3Keyframe> assignedScaleKeyframes = oldScaleKeyframes == scaleKeyframes ? null : scaleKeyframes;
                        if (assignedScaleKeyframes != null)
                            obj.scaleKeyframes = assignedScaleKeyframes;
                        break;
                }
            if (obj == null)
                ProtoReader.NoteObject(obj = new TordeRel.Replay.TordeRelReplay.SerializedTransform(), source);
            return obj;
        }
        /// <summary>
        /// Reads a SerializedUiText, whose single known field is a repeated text keyframe list
        /// under field 1; a null obj becomes a new registered instance, and an existing list is
        /// appended to.
        /// </summary>
        private static TordeRel.Replay.TordeRelReplay.SerializedUiText Read(TordeRel.Replay.TordeRelReplay.SerializedUiText obj, ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
                switch (field)
                {
                    default:
                        if (obj == null)
                            ProtoReader.NoteObject(obj = new TordeRel.Replay.TordeRelReplay.SerializedUiText(), source);
                        source.SkipField();
                        break;
                    case 1:
                        if (obj == null)
                            ProtoReader.NoteObject(obj = new TordeRel.Replay.TordeRelReplay.SerializedUiText(), source);
                        // Text keyframes follow the same append rule as the other lists: separate
                        // runs of field 1 all end up in one list, in the order read.
                        List<TordeRel.Replay.TordeRelReplay.StringKeyframe> textKeyframes = obj.textKeyframes;
                        List<TordeRel.Replay.TordeRelReplay.StringKeyframe> oldField = textKeyframes;
                        if (textKeyframes == null)
                            textKeyframes = new List<TordeRel.Replay.TordeRelReplay.StringKeyframe>();
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            TordeRel.Replay.TordeRelReplay.StringKeyframe key = new TordeRel.Replay.TordeRelReplay.StringKeyframe();
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            TordeRel.Replay.TordeRelReplay.StringKeyframe instance = Read(key, source);
                            ProtoReader.EndSubItem(token, source);
                            textKeyframes.Add(instance);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        List<TordeRel.Replay.TordeRelReplay.StringKeyframe> keyframes = oldField == textKeyframes ? null : textKeyframes;
                        if (keyframes != null)
                            obj.textKeyframes = keyframes;
                        break;
                }
            if (obj == null)
                ProtoReader.NoteObject(obj = new TordeRel.Replay.TordeRelReplay.SerializedUiText(), source);
            return obj;
        }
        /// <summary>
        /// Reads a three-component vector whose components are each a nested Float16 sub-item under
        /// fields 1 to 3. Unlike the readers above, it never creates an instance and writes into
        /// obj directly, so it relies on the value passed in; components absent from the data keep
        /// their incoming values.
        /// </summary>
        private static TordeRel.Replay.TordeRelReplay.SerializedVector3 Read(TordeRel.Replay.TordeRelReplay.SerializedVector3 obj, ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
                switch (field)
                {
                    default:
                        source.SkipField();
                        break;
                    case 1:
                        // Each component is read as its own length-delimited sub-item, starting
                        // from the current component value, and the result replaces it.
                        ProtoBuf.UnityDataTypes.Float16 x = obj.x;
                        SubItemToken token1 = ProtoReader.StartSubItem(source);
                        ProtoBuf.UnityDataTypes.Float16 readX = Read(x, source);
                        ProtoReader.EndSubItem(token1, source);
                        obj.x = readX;
                        break;
                    case 2:
                        ProtoBuf.UnityDataTypes.Float16 y = obj.y;
                        SubItemToken token2 = ProtoReader.StartSubItem(source);
                        ProtoBuf.UnityDataTypes.Float16 readY = Read(y, source);
                        ProtoReader.EndSubItem(token2, source);
                        obj.y = readY;
                        break;
                    case 3:
                        ProtoBuf.UnityDataTypes.Float16 z = obj.z;
                        SubItemToken token3 = ProtoReader.StartSubItem(source);
                        ProtoBuf.UnityDataTypes.Float16 readZ = Read(z, source);
                        ProtoReader.EndSubItem(token3, source);
                        obj.z = readZ;
                        break;
                }
            return obj;
        }
        /// <summary>
        /// Reads a four-component vector exactly like the three-component reader, with field 4
        /// added for w; unknown fields are skipped and components not present keep the values obj
        /// came in with.
        /// </summary>
        private static TordeRel.Replay.TordeRelReplay.SerializedVector4 Read(TordeRel.Replay.TordeRelReplay.SerializedVector4 obj, ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
                switch (field)
                {
                    default:
                        source.SkipField();
                        break;
                    case 1:
                        ProtoBuf.UnityDataTypes.Float16 x = obj.x;
                        SubItemToken token1 = ProtoReader.StartSubItem(source);
                        ProtoBuf.UnityDataTypes.Float16 readX = Read(x, source);
                        ProtoReader.EndSubItem(token1, source);
                        obj.x = readX;
                        break;
                    case 2:
                        ProtoBuf.UnityDataTypes.Float16 y = obj.y;
                        SubItemToken token2 = ProtoReader.StartSubItem(source);
                        ProtoBuf.UnityDataTypes.Float16 readY = Read(y, source);
                        ProtoReader.EndSubItem(token2, source);
                        obj.y = readY;
                        break;
                    case 3:
                        ProtoBuf.UnityDataTypes.Float16 z = obj.z;
                        SubItemToken token3 = ProtoReader.StartSubItem(source);
                        ProtoBuf.UnityDataTypes.Float16 readZ = Read(z, source);
                        ProtoReader.EndSubItem(token3, source);
                        obj.z = readZ;
                        break;
                    case 4:
                        ProtoBuf.UnityDataTypes.Float16 w = obj.w;
                        SubItemToken token4 = ProtoReader.StartSubItem(source);
                        ProtoBuf.UnityDataTypes.Float16 readW = Read(w, source);
                        ProtoReader.EndSubItem(token4, source);
                        obj.w = readW;
                        break;
                }
            return obj;
        }
        /// <summary>
        /// Writes a quaternion as four 16-bit components under fields 1 to 4, each as a varint. A
        /// component equal to zero is omitted, so for x=0, y=5, z=0, w=100 only fields 2 and 4 are
        /// written, and an all-zero value writes nothing.
        /// </summary>
        private static void Write(TordeRel.Replay.TordeRelReplay.SerializedQuaternion value, ProtoWriter writer)
        {
            short x = value.x;
            if (x != 0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt16(x, writer);
            }
            short y = value.y;
            if (y != 0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt16(y, writer);
            }
            short z = value.z;
            if (z != 0)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt16(z, writer);
            }
            short w = value.w;
            if (w != 0)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteInt16(w, writer);
            }
        }
        /// <summary>
        /// Reads the four 16-bit quaternion components written by the matching Write, updating obj
        /// field by field and returning it; no instance is created here.
        /// </summary>
        private static TordeRel.Replay.TordeRelReplay.SerializedQuaternion Read(TordeRel.Replay.TordeRelReplay.SerializedQuaternion obj, ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
                switch (field)
                {
                    // Unknown fields are skipped so extra data between or after the components
                    // does not stop the read.
                    default:
                        source.SkipField();
                        break;
                    case 1:
                        // A missing component keeps the value already held in obj. Zeros
                        // are omitted by Write, so the value passed in decides what an absent
                        // field means.
                        obj.x = source.ReadInt16();
                        break;
                    case 2:
                        obj.y = source.ReadInt16();
                        break;
                    case 3:
                        obj.z = source.ReadInt16();
                        break;
                    case 4:
                        obj.w = source.ReadInt16();
                        break;
                }
            return obj;
        }
        /// <summary>
        /// Writes a SerializedRenderer in field order 1, 2, 3: each enabled-state keyframe as its
        /// own sub-item under field 1, the index under field 2 unless it equals 65535, and the
        /// scale-offset vector under field 3.
        /// </summary>
        private static void Write(TordeRel.Replay.TordeRelReplay.SerializedRenderer value, ProtoWriter writer)
        {
            // Only the exact type is accepted; a derived instance throws, because this method
            // writes only the fields declared on SerializedRenderer and would drop anything a
            // subtype adds.
            if (value.GetType() != typeof(TordeRel.Replay.TordeRelReplay.SerializedRenderer))
                TypeModel.ThrowUnexpectedSubtype(typeof(TordeRel.Replay.TordeRelReplay.SerializedRenderer), value.GetType());
            List<TordeRel.Replay.TordeRelReplay.BooleanKeyframe> isEnabledKeyframes = value.isEnabledKeyframes;
            // A null list writes nothing, and so does an empty one, so on reading back both cases
            // look the same: field 1 is absent and the target keeps its existing list.
            if (isEnabledKeyframes != null)
                foreach (TordeRel.Replay.TordeRelReplay.BooleanKeyframe enabledKeyframe in isEnabledKeyframes)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                    Write(enabledKeyframe, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            int lightmapIndex = value.lightmapIndex;
            // 65535 is treated as the value not worth sending: an index of 3 writes field 2 as
            // varint 3, while 65535 writes no field, and Read then leaves the target's index
            // untouched.
            if (lightmapIndex != (int) ushort.MaxValue)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(lightmapIndex, writer);
            }
            TordeRel.Replay.TordeRelReplay.SerializedVector4 scaleOffset = value.lightmapScaleOffset;
            // The scale-offset vector is written every time, even when each component is zero,
            // since no default check guards it.
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            SubItemToken token1 = ProtoWriter.StartSubItem(null, writer);
            Write(scaleOffset, writer);
            ProtoWriter.EndSubItem(token1, writer);
        }
        /// <summary>
        /// Writes a SerializedSkinnedMeshRenderer's blend shapes, each as a length-delimited
        /// sub-item under field 1, after the same exact-type check used by the other writers.
        /// </summary>
        private static void Write(TordeRel.Replay.TordeRelReplay.SerializedSkinnedMeshRenderer value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(TordeRel.Replay.TordeRelReplay.SerializedSkinnedMeshRenderer))
                TypeModel.ThrowUnexpectedSubtype(typeof(TordeRel.Replay.TordeRelReplay.SerializedSkinnedMeshRenderer), value.GetType());
            List<TordeRel.Replay.TordeRelReplay.SerializedBlendShape> blendShapes = value.blendShapes;
            if (blendShapes != null)
                foreach (TordeRel.Replay.TordeRelReplay.SerializedBlendShape blendShape in blendShapes)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    // Unlike the keyframe writers, which pass null, the element itself is handed
                    // to StartSubItem, giving the writer the instance being nested.
                    SubItemToken token = ProtoWriter.StartSubItem(blendShape, writer);
                    Write(blendShape, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
        }
        /// <summary>
        /// Writes a SerializedTransform as all position keyframes under field 1, then all rotation
        /// keyframes under field 2, then all scale keyframes under field 3, each element in its own
        /// sub-item. Because each list goes out as one contiguous run, Read sees one run per field
        /// for data from this method.
        /// </summary>
        private static void Write(TordeRel.Replay.TordeRelReplay.SerializedTransform value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(TordeRel.Replay.TordeRelReplay.SerializedTransform))
                TypeModel.ThrowUnexpectedSubtype(typeof(TordeRel.Replay.TordeRelReplay.SerializedTransform), value.GetType());
            List<TordeRel.Replay.TordeRelReplay.StuntsPositionKeyframe> positionKeyframes = value.positionKeyframes;
            // Elements are written in list order, which is the order Read appends them, so
            // keyframe order survives a round trip.
            if (positionKeyframes != null)
                foreach (TordeRel.Replay.TordeRelReplay.StuntsPositionKeyframe keyframe in positionKeyframes)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                    Write(keyframe, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            List<TordeRel.Replay.TordeRelReplay.QuaternionKeyframe> rotationKeyframes = value.rotationKeyframes;
            if (rotationKeyframes != null)
                foreach (TordeRel.Replay.TordeRelReplay.QuaternionKeyframe keyframe in rotationKeyframes)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                    Write(keyframe, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            List<TordeRel.Replay.TordeRelReplay.Vector3Keyframe> scaleKeyframes = value.scaleKeyframes;
            if (scaleKeyframes != null)
                foreach (TordeRel.Replay.TordeRelReplay.Vector3Keyframe keyframe in scaleKeyframes)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                    Write(keyframe, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
        }
        /// <summary>
        /// Writes a SerializedUiText's text keyframes, one sub-item each under field 1; a null or
        /// empty list writes no fields at all.
        /// </summary>
        private static void Write(TordeRel.Replay.TordeRelReplay.SerializedUiText value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(TordeRel.Replay.TordeRelReplay.SerializedUiText))
                TypeModel.ThrowUnexpectedSubtype(typeof(TordeRel.Replay.TordeRelReplay.SerializedUiText), value.GetType());
            List<TordeRel.Replay.TordeRelReplay.StringKeyframe> textKeyframes = value.textKeyframes;
            if (textKeyframes != null)
                foreach (TordeRel.Replay.TordeRelReplay.StringKeyframe textKeyframe in textKeyframes)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                    Write(textKeyframe, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
        }
        /// <summary>
        /// Writes all three Float16 components under fields 1 to 3 as nested sub-items, with no
        /// check for zero or default values, so every vector costs three fields; the matching Read
        /// accepts them in any order.
        /// </summary>
        private static void Write(TordeRel.Replay.TordeRelReplay.SerializedVector3 value, ProtoWriter writer)
        {
            ProtoBuf.UnityDataTypes.Float16 x = value.x;
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token1 = ProtoWriter.StartSubItem(null, writer);
            Write(x, writer);
            ProtoWriter.EndSubItem(token1, writer);
            ProtoBuf.UnityDataTypes.Float16 y = value.y;
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token2 = ProtoWriter.StartSubItem(null, writer);
            Write(y, writer);
            ProtoWriter.EndSubItem(token2, writer);
            ProtoBuf.UnityDataTypes.Float16 z = value.z;
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            SubItemToken token3 = ProtoWriter.StartSubItem(null, writer);
            Write(z, writer);
            ProtoWriter.EndSubItem(token3, writer);
        }
        /// <summary>
        /// Writes the four Float16 components under fields 1 to 4 in the same nested form as the
        /// three-component writer; each sub-item is closed by EndSubItem before the next header is
        /// written, which keeps the length prefixes in step.
        /// </summary>
        private static void Write(TordeRel.Replay.TordeRelReplay.SerializedVector4 value, ProtoWriter writer)
        {
            ProtoBuf.UnityDataTypes.Float16 x = value.x;
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token1 = ProtoWriter.StartSubItem(null, writer);
            Write(x, writer);
            ProtoWriter.EndSubItem(token1, writer);
            ProtoBuf.UnityDataTypes.Float16 y = value.y;
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token2 = ProtoWriter.StartSubItem(null, writer);
            Write(y, writer);
            ProtoWriter.EndSubItem(token2, writer);
            ProtoBuf.UnityDataTypes.Float16 z = value.z;
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            SubItemToken token3 = ProtoWriter.StartSubItem(null, writer);
            Write(z, writer);
            ProtoWriter.EndSubItem(token3, writer);
            ProtoBuf.UnityDataTypes.Float16 w = value.w;
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            SubItemToken token4 = ProtoWriter.StartSubItem(null, writer);
            Write(w, writer);
            ProtoWriter.EndSubItem(token4, writer);
        }
    }
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
