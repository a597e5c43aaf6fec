/*
 * Serializes replay data with protobuf-net through one Read and one Write method per type. The
 * Write methods emit only non-default values under fixed field numbers. The Read methods loop over
 * incoming field headers, merging into a passed-in instance or creating one when the first field
 * arrives. Nested objects are framed with StartSubItem and EndSubItem and handed to the matching
 * overload, so a Replay recurses into its tracks and their component and keyframe data. Tracks go
 * through BclHelpers net-object calls with reference tracking, which lets several fields point at
 * one track instance. The field numbers in each Write must match the cases in its paired Read.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using TordeRel.Replay.TordeRelReplay;
using TordeRel.Replay.TordeRelReplay.Serialization;

public sealed partial class BridgeConstructorSerializer : TypeModel {
    #region "Readers and Writers"

    /// <summary>
    /// Merges the fields of the current message into track, or builds a new track when track is
    /// null. Every case creates the instance on demand and passes it to NoteObject before reading
    /// anything else, so the reader knows the object before any nested content is read. A later
    /// reference in the same stream can then resolve to this instance. Reading stops when
    /// ReadFieldHeader returns 0 at the end of the message. Field numbers 6 to 9 have no case, so
    /// they fall into default and are skipped.
    /// </summary>
    static GameObjectTrack Read(GameObjectTrack track, ProtoReader reader) {
        // Starts at the enum default and is set only from field 5, and only after the raw number
        // passes the range check below.
        InstanceType instanceType = default(InstanceType);
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field) {
                case 1:
                    if (track == null) {
                        GameObjectTrack trackForRoot = new GameObjectTrack();
                        ProtoReader.NoteObject(trackForRoot, reader);
                        track = trackForRoot;
                    }

                    // Read as a net object with AsReference, using the same key 8 that
                    // Write(Replay) passes for tracks. A root track already seen in the stream
                    // therefore comes back as that same instance rather than as a second copy. The
                    // current rootTrack is passed in so data can merge into it, and a null result
                    // leaves the field as it was.
                    GameObjectTrack rootTrack = (GameObjectTrack) BclHelpers.ReadNetObject(track.rootTrack, reader, 8, typeof(GameObjectTrack), BclHelpers.NetObjectOptions.AsReference | BclHelpers.NetObjectOptions.UseConstructor);
                    if (null != rootTrack) {
                        track.rootTrack = rootTrack;
                    }

                    continue;
                case 2:
                    if (track == null) {
                        GameObjectTrack trackForPrefab = new GameObjectTrack();
                        ProtoReader.NoteObject(trackForPrefab, reader);
                        track = trackForPrefab;
                    }

                    // A null string from the reader leaves any existing prefabId in place rather
                    // than clearing it.
                    string prefabId = reader.ReadString();
                    if (null != prefabId) {
                        track.prefabId = prefabId;
                    }

                    continue;
                case 3:
                    if (track == null) {
                        GameObjectTrack trackForFirstKey = new GameObjectTrack();
                        ProtoReader.NoteObject(trackForFirstKey, reader);
                        track = trackForFirstKey;
                    }

                    // Floats are assigned without a check, so a field that is present overwrites
                    // the old value, even with 0.
                    float firstKey = reader.ReadSingle();
                    track.firstKey = firstKey;
                    continue;
                case 4:
                    if (track == null) {
                        GameObjectTrack trackForLastKey = new GameObjectTrack();
                        ProtoReader.NoteObject(trackForLastKey, reader);
                        track = trackForLastKey;
                    }

                    float lastKey = reader.ReadSingle();
                    track.lastKey = lastKey;
                    continue;
                case 5:
                    if (track == null) {
                        GameObjectTrack trackForInstanceType = new GameObjectTrack();
                        ProtoReader.NoteObject(trackForInstanceType, reader);
                        track = trackForInstanceType;
                    }

                    // Only the raw values 0 and 1 are cast to InstanceType. Any other number, for
                    // example 2, goes to ThrowEnumException instead, so an out-of-range value is
                    // never stored on the track.
                    int rawInstanceType = reader.ReadInt32();
                    switch (rawInstanceType) {
                        case 0:
                        case 1:
                            instanceType = (InstanceType) rawInstanceType;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(InstanceType), rawInstanceType);
                            break;
                    }

                    track.instanceType = instanceType;
                    continue;
                case 10:
                    if (track == null) {
                        GameObjectTrack trackForGameObject = new GameObjectTrack();
                        ProtoReader.NoteObject(trackForGameObject, reader);
                        track = trackForGameObject;
                    }

                    // The existing gameObject is handed to the nested Read so incoming fields
                    // merge into it. StartSubItem limits the reader to this length-prefixed
                    // sub-message, and EndSubItem must follow to check that it ended and to
                    // restore the outer position. Skipping EndSubItem would leave the reader out
                    // of step with the outer fields. Fields 11 to 19 repeat this pattern for their
                    // own component types.
                    SerializedGameObject currentGameObject = track.gameObject;
                    SubItemToken gameObjectToken = ProtoReader.StartSubItem(reader);
                    SerializedGameObject readGameObject = Read(currentGameObject, reader);
                    ProtoReader.EndSubItem(gameObjectToken, reader);
                    SerializedGameObject gameObject = readGameObject;
                    if (null != gameObject) {
                        track.gameObject = gameObject;
                    }

                    continue;
                case 11:
                    if (track == null) {
                        GameObjectTrack trackForTransform = new GameObjectTrack();
                        ProtoReader.NoteObject(trackForTransform, reader);
                        track = trackForTransform;
                    }

                    SerializedTransform currentTransform = track.transform;
                    SubItemToken transformToken = ProtoReader.StartSubItem(reader);
                    SerializedTransform readTransform = Read(currentTransform, reader);
                    ProtoReader.EndSubItem(transformToken, reader);
                    SerializedTransform transform = readTransform;
                    if (null != transform) {
                        track.transform = transform;
                    }

                    continue;
                case 12:
                    if (track == null) {
                        GameObjectTrack trackForLinkColor = new GameObjectTrack();
                        ProtoReader.NoteObject(trackForLinkColor, reader);
                        track = trackForLinkColor;
                    }

                    // As with the other components, a null result from the nested Read keeps the
                    // current bridgeLinkColor rather than wiping it.
                    SerializedBridgeLinkColor currentLinkColor = track.bridgeLinkColor;
                    SubItemToken linkColorToken = ProtoReader.StartSubItem(reader);
                    SerializedBridgeLinkColor readLinkColor = Read(currentLinkColor, reader);
                    ProtoReader.EndSubItem(linkColorToken, reader);
                    SerializedBridgeLinkColor bridgeLinkColor = readLinkColor;
                    if (null != bridgeLinkColor) {
                        track.bridgeLinkColor = bridgeLinkColor;
                    }

                    continue;
                case 13:
                    if (track == null) {
                        GameObjectTrack trackForRenderer = new GameObjectTrack();
                        ProtoReader.NoteObject(trackForRenderer, reader);
                        track = trackForRenderer;
                    }

                    SerializedRenderer currentRenderer = track.renderer;
                    SubItemToken rendererToken = ProtoReader.StartSubItem(reader);
                    SerializedRenderer readRenderer = Read(currentRenderer, reader);
                    ProtoReader.EndSubItem(rendererToken, reader);
                    SerializedRenderer renderer = readRenderer;
                    if (null != renderer) {
                        track.renderer = renderer;
                    }

                    continue;
                case 14:
                    if (track == null) {
                        GameObjectTrack trackForUiText = new GameObjectTrack();
                        ProtoReader.NoteObject(trackForUiText, reader);
                        track = trackForUiText;
                    }

                    SerializedUiText currentUiText = track.uiText;
                    SubItemToken uiTextToken = ProtoReader.StartSubItem(reader);
                    SerializedUiText readUiText = Read(currentUiText, reader);
                    ProtoReader.EndSubItem(uiTextToken, reader);
                    SerializedUiText uiText = readUiText;
                    if (null != uiText) {
                        track.uiText = uiText;
                    }

                    continue;
                case 15:
                    if (track == null) {
                        GameObjectTrack trackForSkinnedMesh = new GameObjectTrack();
                        ProtoReader.NoteObject(trackForSkinnedMesh, reader);
                        track = trackForSkinnedMesh;
                    }

                    SerializedSkinnedMeshRenderer currentSkinnedMesh = track.skinnedMeshRenderer;
                    SubItemToken skinnedMeshToken = ProtoReader.StartSubItem(reader);
                    SerializedSkinnedMeshRenderer readSkinnedMesh = Read(currentSkinnedMesh, reader);
                    ProtoReader.EndSubItem(skinnedMeshToken, reader);
                    SerializedSkinnedMeshRenderer skinnedMeshRenderer = readSkinnedMesh;
                    if (null != skinnedMeshRenderer) {
                        track.skinnedMeshRenderer = skinnedMeshRenderer;
                    }

                    continue;
                case 16:
                    if (track == null) {
                        GameObjectTrack trackForParticles = new GameObjectTrack();
                        ProtoReader.NoteObject(trackForParticles, reader);
                        track = trackForParticles;
                    }

                    SerializedParticleSystem currentParticles = track.particleSystem;
                    SubItemToken particlesToken = ProtoReader.StartSubItem(reader);
                    SerializedParticleSystem readParticles = Read(currentParticles, reader);
                    ProtoReader.EndSubItem(particlesToken, reader);
                    SerializedParticleSystem particleSystem = readParticles;
                    if (null != particleSystem) {
                        track.particleSystem = particleSystem;
                    }

                    continue;
                case 17:
                    if (track == null) {
                        GameObjectTrack trackForCollisionColor = new GameObjectTrack();
                        ProtoReader.NoteObject(trackForCollisionColor, reader);
                        track = trackForCollisionColor;
                    }

                    // The field name differs from the local names, so renaming either one needs
                    // care. Field 17 always maps to vehicleCollisionEffectsMaterialColor.
                    SerializedVehicleCollisionEffectsMaterialColor currentCollisionColor = track.vehicleCollisionEffectsMaterialColor;
                    SubItemToken collisionColorToken = ProtoReader.StartSubItem(reader);
                    SerializedVehicleCollisionEffectsMaterialColor readCollisionColor = Read(currentCollisionColor, reader);
                    ProtoReader.EndSubItem(collisionColorToken, reader);
                    SerializedVehicleCollisionEffectsMaterialColor collisionColor = readCollisionColor;
                    if (null != collisionColor) {
                        track.vehicleCollisionEffectsMaterialColor = collisionColor;
                    }

                    continue;
                case 18:
                    if (track == null) {
                        GameObjectTrack trackForCameraBlur = new GameObjectTrack();
                        ProtoReader.NoteObject(trackForCameraBlur, reader);
                        track = trackForCameraBlur;
                    }

                    SerializedActivateCameraBlur currentCameraBlur = track.activateCameraBlur;
                    SubItemToken cameraBlurToken = ProtoReader.StartSubItem(reader);
                    SerializedActivateCameraBlur readCameraBlur = Read(currentCameraBlur, reader);
                    ProtoReader.EndSubItem(cameraBlurToken, reader);
                    SerializedActivateCameraBlur cameraBlur = readCameraBlur;
                    if (null != cameraBlur) {
                        track.activateCameraBlur = cameraBlur;
                    }

                    continue;
                case 19:
                    if (track == null) {
                        GameObjectTrack trackForAudio = new GameObjectTrack();
                        ProtoReader.NoteObject(trackForAudio, reader);
                        track = trackForAudio;
                    }

                    SerializedAudioSource currentAudio = track.audioSource;
                    SubItemToken audioToken = ProtoReader.StartSubItem(reader);
                    SerializedAudioSource readAudio = Read(currentAudio, reader);
                    ProtoReader.EndSubItem(audioToken, reader);
                    SerializedAudioSource audioSource = readAudio;
                    if (null != audioSource) {
                        track.audioSource = audioSource;
                    }

                    continue;
                // Unknown field numbers are skipped, so a message with extra fields still loads.
                // The track is still created, so a message holding only unknown fields still
                // yields an object.
                default:
                    if (track == null) {
                        GameObjectTrack trackForUnknown = new GameObjectTrack();
                        ProtoReader.NoteObject(trackForUnknown, reader);
                        track = trackForUnknown;
                    }

                    reader.SkipField();
                    continue;
            }

        // An empty message produces no field headers, so no case ever ran. The instance is created
        // here so the method never returns null.
        if (track == null) {
            GameObjectTrack emptyTrack = new GameObjectTrack();
            ProtoReader.NoteObject(emptyTrack, reader);
            track = emptyTrack;
        }

        return track;
    }

    /// <summary>
    /// Writes each track as field 2 and the recording interval as field 3. The exact-type check
    /// raises an error for subclasses, because only Replay's own fields are written here and any
    /// fields a subclass adds would not reach the stream.
    /// </summary>
    static void Write(Replay replay, ProtoWriter writer) {
        if (replay.GetType() != typeof(Replay)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(Replay), replay.GetType());
        }

        List<GameObjectTrack> tracks = replay.gameObjectTracks;
        if (null != tracks) {
            // Each track gets its own field 2 header, which forms the repeated field that
            // Read(Replay) collects with its do/while loop. With AsReference, a track that appears
            // more than once is written in full once and referred to afterwards.
            foreach (GameObjectTrack track in tracks) {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                BclHelpers.WriteNetObject(track, writer, 8, BclHelpers.NetObjectOptions.AsReference | BclHelpers.NetObjectOptions.UseConstructor);
            }
        }

        float recordingInterval = replay.recordingInterval;
        // A zero interval is left out. When the field is absent on read, recordingInterval keeps
        // whatever value a new Replay starts with. Fixed32 is the 4-byte wire type that ReadSingle
        // expects on the read side.
        if (0 != recordingInterval) {
            ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(recordingInterval, writer);
        }
    }

    /// <summary>
    /// Rebuilds a Replay from fields 2 and 3 and skips any other field. The instance is created
    /// lazily and noted in the same way as in the track reader, and an empty message still returns
    /// a new Replay.
    /// </summary>
    static Replay Read(Replay replay, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field) {
                case 2:
                    if (replay == null) {
                        Replay replayForTracks = new Replay();
                        ProtoReader.NoteObject(replayForTracks, reader);
                        replay = replayForTracks;
                    }

                    // If the replay already holds a list, new tracks are appended to it. A fresh
                    // list is made only when the current one is null. assignedTracks keeps the
                    // original reference so the two cases can be told apart afterwards.
                    List<GameObjectTrack> tracks = replay.gameObjectTracks;
                    List<GameObjectTrack> assignedTracks = tracks;
                    if (null == tracks) {
                        tracks = new List<GameObjectTrack>();
                    }

                    int fieldNumber = reader.FieldNumber;
                    // The outer loop has already consumed the first header, so one item is read
                    // before TryReadFieldHeader looks for another field 2 right after it. With
                    // three consecutive track headers, this loop reads all three in one pass. A
                    // track header that turns up later, after field 3, re-enters this case and
                    // appends to the same list.
                    do {
                        List<GameObjectTrack> targetTracks = tracks;
                        // null is passed so each element is read as a new object or a
                        // back-reference rather than merged into an existing track.
                        GameObjectTrack track = (GameObjectTrack) BclHelpers.ReadNetObject(null, reader, 8, typeof(GameObjectTrack), BclHelpers.NetObjectOptions.AsReference | BclHelpers.NetObjectOptions.UseConstructor);
                        targetTracks.Add(track);
                    } while (reader.TryReadFieldHeader(fieldNumber));

                    // Example: if the replay had a list, assignedTracks equals tracks and becomes
                    // null, so nothing is reassigned because the list was filled in place. If the
                    // replay had no list, the references differ and the new list is stored on the
                    // replay.
                    assignedTracks = (assignedTracks == tracks ? null : tracks);
                    if (null != assignedTracks) {
                        replay.gameObjectTracks = assignedTracks;
                    }

                    continue;
                case 3:
                    if (replay == null) {
                        Replay replayForInterval = new Replay();
                        ProtoReader.NoteObject(replayForInterval, reader);
                        replay = replayForInterval;
                    }

                    // Read as a 4-byte float, the counterpart of the Fixed32 header in
                    // Write(Replay).
                    float recordingInterval = reader.ReadSingle();
                    replay.recordingInterval = recordingInterval;
                    continue;
                default:
                    if (replay == null) {
                        Replay replayForUnknown = new Replay();
                        ProtoReader.NoteObject(replayForUnknown, reader);
                        replay = replayForUnknown;
                    }

                    reader.SkipField();
                    continue;
            }

        if (replay == null) {
            Replay emptyReplay = new Replay();
            ProtoReader.NoteObject(emptyReplay, reader);
            replay = emptyReplay;
        }

        return replay;
    }

    /// <summary>
    /// Undefined counts as absent and is not written. Initial is written as the number 1, and any
    /// other member reaches ThrowEnumException. A new version member therefore needs a case here
    /// and a matching case in Read(ReplayHeader).
    /// </summary>
    static void Write(ReplayHeader header, ProtoWriter writer) {
        if (header.GetType() != typeof(ReplayHeader)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(ReplayHeader), header.GetType());
        }

        // The comparison uses the named Undefined member, so the check does not depend on the
        // numeric value behind it.
        ReplayHeader.Version version = header.version;
        if (ReplayHeader.Version.Undefined != version) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ReplayHeader.Version versionToWrite = version;
            switch (versionToWrite) {
                case ReplayHeader.Version.Initial:
                    ProtoWriter.WriteInt32(1, writer);
                    break;

                default:
                    ProtoWriter.ThrowEnumException(writer, versionToWrite);
                    break;
            }
        }
    }

    /// <summary>
    /// Reads only the version field. The header is created lazily, and an empty message yields a
    /// new header whose version is left as constructed.
    /// </summary>
    static ReplayHeader Read(ReplayHeader header, ProtoReader reader) {
        ReplayHeader.Version version = default(ReplayHeader.Version);
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field) {
                case 1:
                    if (header == null) {
                        ReplayHeader headerForVersion = new ReplayHeader();
                        ProtoReader.NoteObject(headerForVersion, reader);
                        header = headerForVersion;
                    }

                    // Only the raw value 1 is accepted, and it maps to Initial. Any other number
                    // is rejected through ThrowEnumException before it can be assigned, so the
                    // wire number and the Write mapping must change together.
                    int rawVersion = reader.ReadInt32();
                    switch (rawVersion) {
                        case 1:
                            version = ReplayHeader.Version.Initial;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(ReplayHeader.Version), rawVersion);
                            break;
                    }

                    header.version = version;
                    continue;
                default:
                    if (header == null) {
                        ReplayHeader headerForUnknown = new ReplayHeader();
                        ProtoReader.NoteObject(headerForUnknown, reader);
                        header = headerForUnknown;
                    }

                    reader.SkipField();
                    continue;
            }

        if (header == null) {
            ReplayHeader emptyHeader = new ReplayHeader();
            ProtoReader.NoteObject(emptyHeader, reader);
            header = emptyHeader;
        }

        return header;
    }

    /// <summary>
    /// Writes each blur keyframe as its own field 1 sub-message. Keyframes are written inline
    /// through StartSubItem rather than through the net-object path used for tracks, so each one is
    /// written in full every time it appears.
    /// </summary>
    static void Write(SerializedActivateCameraBlur cameraBlur, ProtoWriter writer) {
        if (cameraBlur.GetType() != typeof(SerializedActivateCameraBlur)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(SerializedActivateCameraBlur), cameraBlur.GetType());
        }

        List<BooleanKeyframe> keyframes = cameraBlur.isBlurredKeyframes;
        if (null != keyframes) {
            foreach (BooleanKeyframe keyframe in keyframes) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                Write(keyframe, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }

    /// <summary>
    /// Collects the repeated field 1 into isBlurredKeyframes and skips every other field. An empty
    /// message still returns a new instance.
    /// </summary>
    static SerializedActivateCameraBlur Read(SerializedActivateCameraBlur cameraBlur, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field) {
                case 1:
                    if (cameraBlur == null) {
                        SerializedActivateCameraBlur blurForKeyframes = new SerializedActivateCameraBlur();
                        ProtoReader.NoteObject(blurForKeyframes, reader);
                        cameraBlur = blurForKeyframes;
                    }

                    // Uses the same append-or-create rule as the track list in Read(Replay): an
                    // existing list is extended in place, and a new list is stored only when there
                    // was none.
                    List<BooleanKeyframe> keyframes = cameraBlur.isBlurredKeyframes;
                    List<BooleanKeyframe> assignedKeyframes = keyframes;
                    if (null == keyframes) {
                        keyframes = new List<BooleanKeyframe>();
                    }

                    int fieldNumber = reader.FieldNumber;
                    do {
                        List<BooleanKeyframe> targetKeyframes = keyframes;
                        // Each element starts from a fresh BooleanKeyframe that the nested Read
                        // fills between StartSubItem and EndSubItem. The object returned by that
                        // Read is the one added to the list.
                        BooleanKeyframe newKeyframe = new BooleanKeyframe();
                        BooleanKeyframe initialKeyframe = newKeyframe;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        BooleanKeyframe keyframe = Read(initialKeyframe, reader);
                        ProtoReader.EndSubItem(token, reader);
                        targetKeyframes.Add(keyframe);
                    } while (reader.TryReadFieldHeader(fieldNumber));

                    assignedKeyframes = (assignedKeyframes == keyframes ? null : keyframes);
                    if (null != assignedKeyframes) {
                        cameraBlur.isBlurredKeyframes = assignedKeyframes;
                    }

                    continue;
                default:
                    if (cameraBlur == null) {
                        SerializedActivateCameraBlur blurForUnknown = new SerializedActivateCameraBlur();
                        ProtoReader.NoteObject(blurForUnknown, reader);
                        cameraBlur = blurForUnknown;
                    }

                    reader.SkipField();
                    continue;
            }

        if (cameraBlur == null) {
            SerializedActivateCameraBlur emptyBlur = new SerializedActivateCameraBlur();
            ProtoReader.NoteObject(emptyBlur, reader);
            cameraBlur = emptyBlur;
        }

        return cameraBlur;
    }

    /// <summary>
    /// Field 1 holds the audio item string, fields 2 and 3 hold the repeated pitch and volume
    /// keyframes, and field 4 holds the looping flag. The Read overload for SerializedAudioSource
    /// expects these same numbers.
    /// </summary>
    static void Write(SerializedAudioSource audioSource, ProtoWriter writer) {
        if (audioSource.GetType() != typeof(SerializedAudioSource)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(SerializedAudioSource), audioSource.GetType());
        }

        string audioItem = audioSource.audioItem;
        if (null != audioItem) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(audioItem, writer);
        }

        List<FloatKeyframe> pitchKeyframes = audioSource.pitchKeyframes;
        if (null != pitchKeyframes) {
            foreach (FloatKeyframe keyframe in pitchKeyframes) {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                Write(keyframe, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }

        // Volume keyframes use the same element type as pitch. Only field number 3 keeps them
        // apart from the pitch keyframes on the wire.
        List<FloatKeyframe> volumeKeyframes = audioSource.volumeKeyframes;
        if (null != volumeKeyframes) {
            foreach (FloatKeyframe keyframe in volumeKeyframes) {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                Write(keyframe, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }

        bool isLooping = audioSource.isLooping;
        // false is the default and is left out. When field 4 is missing on read, isLooping keeps
        // the value the new object starts with.
        if (isLooping) {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(isLooping, writer);
        }
    }

    /// <summary>
    /// Pitch and volume lists share an element type but use separate field numbers, 2 and 3. The
    /// field number alone decides which list receives a keyframe, so swapping the numbers here or
    /// in Write would swap the two curves.
    /// </summary>
    static SerializedAudioSource Read(SerializedAudioSource audioSource, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field) {
                case 1:
                    if (audioSource == null) {
                        SerializedAudioSource sourceForItem = new SerializedAudioSource();
                        ProtoReader.NoteObject(sourceForItem, reader);
                        audioSource = sourceForItem;
                    }

                    string audioItem = reader.ReadString();
                    if (null != audioItem) {
                        audioSource.audioItem = audioItem;
                    }

                    continue;
                case 2:
                    if (audioSource == null) {
                        SerializedAudioSource sourceForPitch = new SerializedAudioSource();
                        ProtoReader.NoteObject(sourceForPitch, reader);
                        audioSource = sourceForPitch;
                    }

                    List<FloatKeyframe> pitchKeyframes = audioSource.pitchKeyframes;
                    List<FloatKeyframe> assignedPitchKeyframes = pitchKeyframes;
                    if (null == pitchKeyframes) {
                        pitchKeyframes = new List<FloatKeyframe>();
                    }

                    // A run of field 2 headers is consumed here. A field 3 header ends the run and
                    // is handled by the next pass of the outer loop.
                    int pitchFieldNumber = reader.FieldNumber;
                    do {
                        List<FloatKeyframe> targetKeyframes = pitchKeyframes;
                        FloatKeyframe newKeyframe = new FloatKeyframe();
                        FloatKeyframe initialKeyframe = newKeyframe;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        FloatKeyframe keyframe = Read(initialKeyframe, reader);
                        ProtoReader.EndSubItem(token, reader);
                        targetKeyframes.Add(keyframe);
                    } while (reader.TryReadFieldHeader(pitchFieldNumber));

                    assignedPitchKeyframes = (assignedPitchKeyframes == pitchKeyframes ? null : pitchKeyframes);
                    if (null != assignedPitchKeyframes) {
                        audioSource.pitchKeyframes = assignedPitchKeyframes;
                    }

                    continue;
                case 3:
                    if (audioSource == null) {
                        SerializedAudioSource sourceForVolume = new SerializedAudioSource();
                        ProtoReader.NoteObject(sourceForVolume, reader);
                        audioSource = sourceForVolume;
                    }

                    List<FloatKeyframe> volumeKeyframes = audioSource.volumeKeyframes;
                    List<FloatKeyframe> assignedVolumeKeyframes = volumeKeyframes;
                    if (null == volumeKeyframes) {
                        volumeKeyframes = new List<FloatKeyframe>();
                    }

                    int volumeFieldNumber = reader.FieldNumber;
                    do {
                        List<FloatKeyframe> targetKeyframes = volumeKeyframes;
                        FloatKeyframe newKeyframe = new FloatKeyframe();
                        FloatKeyframe initialKeyframe = newKeyframe;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        FloatKeyframe keyframe = Read(initialKeyframe, reader);
                        ProtoReader.EndSubItem(token, reader);
                        targetKeyframes.Add(keyframe);
                    } while (reader.TryReadFieldHeader(volumeFieldNumber));

                    // As with pitch, the volume list is assigned only when it was newly created.
                    // An existing list has already been appended to in place.
                    assignedVolumeKeyframes = (assignedVolumeKeyframes == volumeKeyframes ? null : volumeKeyframes);
                    if (null != assignedVolumeKeyframes) {
                        audioSource.volumeKeyframes = assignedVolumeKeyframes;
                    }

                    continue;
                case 4:
                    if (audioSource == null) {
                        SerializedAudioSource sourceForLooping = new SerializedAudioSource();
                        ProtoReader.NoteObject(sourceForLooping, reader);
                        audioSource = sourceForLooping;
                    }

                    // Assigned directly, so a false value that is present overwrites a current
                    // true.
                    bool isLooping = reader.ReadBoolean();
                    audioSource.isLooping = isLooping;
                    continue;
                default:
                    if (audioSource == null) {
                        SerializedAudioSource sourceForUnknown = new SerializedAudioSource();
                        ProtoReader.NoteObject(sourceForUnknown, reader);
                        audioSource = sourceForUnknown;
                    }

                    reader.SkipField();
                    continue;
            }

        if (audioSource == null) {
            SerializedAudioSource emptySource = new SerializedAudioSource();
            ProtoReader.NoteObject(emptySource, reader);
            audioSource = emptySource;
        }

        return audioSource;
    }

    /// <summary>
    /// Writes only the weight keyframes, each as one field 1 sub-message. A null list and an empty
    /// list both write nothing, so on read the two cases look the same.
    /// </summary>
    static void Write(SerializedBlendShape blendShape, ProtoWriter writer) {
        if (blendShape.GetType() != typeof(SerializedBlendShape)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(SerializedBlendShape), blendShape.GetType());
        }

        List<FloatKeyframe> keyframes = blendShape.weightKeyframes;
        if (null != keyframes) {
            foreach (FloatKeyframe keyframe in keyframes) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                Write(keyframe, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }

    #endregion "Readers and Writers"
}
