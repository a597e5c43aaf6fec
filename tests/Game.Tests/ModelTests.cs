/*
 * Round-trips the game's save, profile, replay and player-prefs models through two protobuf
 * TypeModels and checks the copies member by member, then checks the models' error paths.
 * RoundTrip serializes into a MemoryStream, rewinds it, deserializes with the same model and hands
 * both objects to Same. Same walks public fields, properties and collections recursively and
 * asserts equality at the leaves, carrying a dotted path for the failure message. The builders H,
 * V, Safe and the keyframe lists give every member a distinct small value, so a swapped or dropped
 * member makes a leaf differ. Further tests pin shared references across a round trip, enum wire
 * numbers matching at root and inside a field, and throws on foreign types, unknown header
 * versions and unmapped enum values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.UnityDataTypes;
using TordeRel.Replay.TordeRelReplay;
using TordeRel.Replay.TordeRelReplay.Serialization;
using Xunit;

public class ModelTests
{
    /// <summary>
    /// Both models are static and shared by every test; Bridges covers the bridge, profile and
    /// replay types, and Prefs only the player-prefs types, as ModelsRefuseTypesTheyDoNotKnow
    /// checks.
    /// </summary>
    static readonly TypeModel Bridges = new BridgeConstructorSerializer();
    static readonly TypeModel Prefs = new XBoxPlayerPrefsSerializer();

    static T RoundTrip<T>(TypeModel model, T value)
    {
        var stream = new MemoryStream();
        model.Serialize(stream, value);
        // Without the rewind the reader would start at the end of the written data and read
        // nothing back.
        stream.Position = 0;
        // Passing null asks for a new object rather than merging into an existing one, and
        // typeof(T) picks the root type to read.
        var back = (T)model.Deserialize(stream, null, typeof(T));
        Same(value, back, typeof(T).Name);
        // The copy is returned so callers can go on to assert reference identity on it.
        return back;
    }

    // Compares public fields and properties (KeyValuePair has only properties), lists item by item.
    static void Same(object a, object b, string path)
    {
        // Leaves are compared with object.Equals, so floats must come back bit-exact; if only one
        // side is null, Equals is false and the assert fails with the path.
        if (a == null || b == null || a is string || a is TimeSpan || a.GetType().IsPrimitive || a.GetType().IsEnum)
        {
            Assert.True(Equals(a, b), $"{path}: {a} != {b}");
            return;
        }
        // Exact type match, so a copy that comes back as a different concrete type fails even when
        // its values agree.
        Assert.Equal(a.GetType(), b.GetType());
        // Strings were handled above, so only collections get here; items are compared by index,
        // which makes the order significant, and dictionaries are compared as sequences of
        // key/value pairs.
        if (a is IEnumerable items)
        {
            var x = items.Cast<object>().ToList();
            var y = ((IEnumerable)b).Cast<object>().ToList();
            Assert.True(x.Count == y.Count, $"{path}: {x.Count} != {y.Count} items");
            for (int i = 0; i < x.Count; i++) Same(x[i], y[i], $"{path}[{i}]");
            return;
        }
        // Only public instance members are compared; private state is not checked by a round trip.
        const BindingFlags Public = BindingFlags.Public | BindingFlags.Instance;
        foreach (var f in a.GetType().GetFields(Public)) Same(f.GetValue(a), f.GetValue(b), $"{path}.{f.Name}");
        // Indexers are skipped because GetValue would need index arguments for them.
        foreach (var p in a.GetType().GetProperties(Public).Where(p => p.GetIndexParameters().Length == 0))
            Same(p.GetValue(a), p.GetValue(b), $"{path}.{p.Name}");
    }

    /// <summary>
    /// The ushort is stored as raw half-precision bits, not converted, so H(2) holds bit pattern 2
    /// rather than the value 2.
    /// </summary>
    static Float16 H(ushort v) => new Float16 { float16 = v };
    /// <summary>
    /// The axes get consecutive bit patterns, e.g. V(1) gives x=1, y=2, z=3, so a swapped axis
    /// fails Same.
    /// </summary>
    static SerializedVector3 V(ushort v) => new SerializedVector3 { x = H(v), y = H((ushort)(v + 1)), z = H((ushort)(v + 2)) };
    /// <summary>
    /// All three members differ for the same v; for example Safe(150) has i1=150 and checksum=1050.
    /// </summary>
    static HackerSafeInt Safe(int v) => new HackerSafeInt { i1 = v, i2 = v ^ 0x5a5a, checksum = v * 7 };
    /// <summary>
    /// The second keyframe leaves value at its default false, so a default-valued member is
    /// round-tripped as well.
    /// </summary>
    static List<BooleanKeyframe> Flags() => new() { new BooleanKeyframe { time = 0.5f, value = true }, new BooleanKeyframe { time = 1.5f } };
    /// <summary>
    /// The value is offset by 100 so that time and value never share a bit pattern.
    /// </summary>
    static List<FloatKeyframe> Floats(ushort v) => new() { new FloatKeyframe { time = H(v), value = H((ushort)(v + 100)) } };
    static List<ColorKeyframe> Colors() => new() { new ColorKeyframe { time = H(7), value = new SerializedColor32 { r = 1, g = 2, b = 200, a = 255 } } };

    [Fact]
    public void BridgeAndHeaderRoundTrip()
    {
        // Builds one link for every pairing of BridgeLinkType and BuildTrackMode, with the enum
        // values also put into the positions so no two links are alike.
        var links = (from BridgeLinkType type in Enum.GetValues(typeof(BridgeLinkType))
                     from BuildTrackMode mode in Enum.GetValues(typeof(BuildTrackMode))
                     select new BridgeLinkSaveData
                     {
                         linkType = type, isTrack = mode,
                         posFrom = new float2 { x = (int)type, y = -1.25f }, posTo = new float2 { x = 3.5f, y = (int)mode },
                     }).ToList();
        // Pins the product of the two enums' member counts; adding a member to either one changes
        // this number.
        Assert.Equal(12, links.Count);
        RoundTrip(Bridges, new BridgeSaveData { links = links });
        // Each defined header version must survive a round trip on its own.
        foreach (BridgeSaveDataHeader.Version version in Enum.GetValues(typeof(BridgeSaveDataHeader.Version)))
            RoundTrip(Bridges, new BridgeSaveDataHeader { version = version });
    }

    [Fact]
    public void ProfileAndHeaderRoundTrip()
    {
        // The autosave is used twice in level one, bridge in both levels and replay in both
        // levels, so the model has to keep shared instances shared.
        var autosave = new SerializedBridgeSavegame { id = "a", name = "Autosave", lastWriteTimeTicks = 638000000000000000 };
        var bridge = new SerializedBridgeSavegame { id = "b", name = "Mine", lastWriteTimeTicks = 5 };
        var replay = new SerializedReplaySavegame
        {
            id = "r", name = "Jump", lastWriteTimeTicks = 9, scoringResult = ScoringResult.ScoreFail, score = 300,
            positionMin = new float3 { x = -1, y = -2, z = -3 }, positionMax = new float3 { x = 1, y = 2, z = 3 },
        };
        // The profile reaches most member kinds: nested lists, a TimeSpan, HackerSafeInt values
        // and a string-keyed dictionary.
        var profile = new SerializedProfile
        {
            serializedLevelPackages = new() { new SerializedLevelPackage { package = "p1", isUnlocked = true }, new SerializedLevelPackage { package = "p2" } },
            serializedLevels = new()
            {
                new SerializedLevel
                {
                    package = "p1", level = "l1", score = 1200, collectedUnlockItems = 2, isPassed = true,
                    autosaveSerializedBridgeSavegame = autosave, serializedBridgeSavegames = new() { autosave, bridge },
                    serializedReplaySavegames = new() { replay },
                },
                new SerializedLevel { package = "p1", level = "l2", serializedBridgeSavegames = new() { bridge }, serializedReplaySavegames = new() { replay } },
            },
            coins = Safe(150), coinPackagesPurchased = Safe(1), coinsPurchased = Safe(500), isFullVersion = Safe(1),
            statistics = new SerializedStatistics
            {
                flips = 3, pickupDestructions = 4, collectedGreenStars = 5, destructionScore = 6, redExplosiveBarrelsDestroyed = 7,
                airTime = TimeSpan.FromSeconds(12.5),
            },
            tutorialStates = new() { new SerializedTutorialState { levelId = "l1", isTutorialFinished = true }, new SerializedTutorialState { levelId = "l2" } },
            offerwallReceivedCount = Safe(2), ratingButtonClicked = Safe(1),
            totalOfferwallCoins = new() { ["tapjoy"] = Safe(40), ["fyber"] = Safe(60) },
        };
        // Same compares values only, so identity is checked separately on the returned copy.
        var back = RoundTrip(Bridges, profile);
        var level = back.serializedLevels[0];
        // These asserts pass only when each shared savegame is read back as a single object
        // referenced from every place it appeared.
        Assert.Same(level.autosaveSerializedBridgeSavegame, level.serializedBridgeSavegames[0]);
        Assert.Same(level.serializedBridgeSavegames[1], back.serializedLevels[1].serializedBridgeSavegames[0]);
        Assert.Same(level.serializedReplaySavegames[0], back.serializedLevels[1].serializedReplaySavegames[0]);
        RoundTrip(Bridges, new SerializedProfileHeader { version = SerializedProfileHeader.Version.Version1 });
    }

    [Fact]
    public void ReplayAndHeaderRoundTrip()
    {
        var particle = new SerializedParticle
        {
            position = V(1), rotation = H(2), size = H(3), startLifetime = H(4), lifetime = H(5),
            color = new SerializedColor { r = 0.25f, g = 0.5f, b = 0.75f, a = 1 }, axisOfRotation = V(6), randomSeed = 4000000000u,
            velocity = V(9), angularVelocity = H(12),
        };
        var car = new GameObjectTrack
        {
            prefabId = "car", firstKey = 0.25f, lastKey = 8, instanceType = InstanceType.Editor,
            gameObject = new SerializedGameObject { isActiveKeyframes = Flags(), name = "Car" },
            transform = new SerializedTransform
            {
                positionKeyframes = new() { new StuntsPositionKeyframe { time = H(1), x = 12.5f, y = H(2), z = H(3) } },
                rotationKeyframes = new() { new QuaternionKeyframe { time = H(1), value = new SerializedQuaternion { x = 1, y = -2, z = 3, w = short.MaxValue } } },
                scaleKeyframes = new() { new Vector3Keyframe { time = H(1), value = V(20) } },
            },
            bridgeLinkColor = new SerializedBridgeLinkColor { isBatchable = true, isTrack = true, bridgeLinkType = BridgeLinkType.BorderWall, colorKeyframes = Colors() },
            renderer = new SerializedRenderer { isEnabledKeyframes = Flags(), lightmapIndex = 3, lightmapScaleOffset = new SerializedVector4 { x = H(1), y = H(2), z = H(3), w = H(4) } },
            uiText = new SerializedUiText { textKeyframes = new() { new StringKeyframe { time = H(1), value = "3, 2, 1" } } },
            skinnedMeshRenderer = new SerializedSkinnedMeshRenderer { blendShapes = new() { new SerializedBlendShape { weightKeyframes = Floats(30) } } },
            particleSystem = new SerializedParticleSystem { particlesKeyframes = new() { new ParticlesKeyframe { time = H(1), value = new[] { particle, particle } } } },
            vehicleCollisionEffectsMaterialColor = new SerializedVehicleCollisionEffectsMaterialColor { colorKeyframes = Colors() },
            activateCameraBlur = new SerializedActivateCameraBlur { isBlurredKeyframes = Flags() },
            audioSource = new SerializedAudioSource { audioItem = "engine", pitchKeyframes = Floats(40), volumeKeyframes = Floats(50), isLooping = true },
        };
        // rootTrack points back at car, which comes earlier in the same list.
        var wheel = new GameObjectTrack { rootTrack = car, prefabId = "wheel", renderer = new SerializedRenderer { lightmapIndex = 65535 } }; // 65535 is left out: comes back from the initialiser
        var back = RoundTrip(Bridges, new Replay { gameObjectTracks = new() { car, wheel }, recordingInterval = 0.04f });
        // The back-reference must resolve to the deserialized car itself, not to a second copy.
        Assert.Same(back.gameObjectTracks[0], back.gameObjectTracks[1].rootTrack);
        // The wheel holds no keyframes of any kind, and the loaded copy reports that.
        Assert.False(back.gameObjectTracks[1].hasKeyframes);
        RoundTrip(Bridges, new ReplayHeader { version = ReplayHeader.Version.Initial });
    }

    // The field-level pieces and the root-level enum pieces (BridgeConstructorSerializer.KeysAndEnums) must agree on each member's wire number.
    [Fact]
    public void EnumsKeepTheirWireNumberAtRootAndInAField()
    {
        // Serializes the value as the root object, so an enum passed here is written with the
        // root-level encoding.
        static byte[] Bytes(object value) { var s = new MemoryStream(); Bridges.Serialize(s, value); return s.ToArray(); }
        static void Check<T>(Func<T, object> holder) where T : Enum
        {
            foreach (T member in Enum.GetValues(typeof(T)))
            {
                if (Convert.ToInt32(member) == 0) continue; // left out inside a message
                var root = Bytes(member);
                // Only the last byte is compared; it is the varint of the enum's wire number in
                // both encodings as long as that number is below 128 and fits in one byte.
                Assert.Equal(root.Last(), Bytes(holder(member)).Last());
                // The root bytes must also read back as the same member.
                Assert.Equal(member, Bridges.Deserialize(new MemoryStream(root), null, typeof(T)));
            }
        }
        // BridgeLinkType is checked through both messages that hold it, since each field maps the
        // enum separately.
        Check<BridgeLinkType>(t => new BridgeLinkSaveData { linkType = t });
        Check<BridgeLinkType>(t => new SerializedBridgeLinkColor { bridgeLinkType = t });
        Check<BuildTrackMode>(m => new BridgeLinkSaveData { isTrack = m });
        Check<BridgeSaveDataHeader.Version>(v => new BridgeSaveDataHeader { version = v });
        Check<ReplayHeader.Version>(v => new ReplayHeader { version = v });
        Check<SerializedProfileHeader.Version>(v => new SerializedProfileHeader { version = v });
        Check<ScoringResult>(r => new SerializedReplaySavegame { scoringResult = r });
    }

    [Fact]
    public void PlayerPrefsProfileAndHeaderRoundTrip()
    {
        // Includes an empty string and a negative int as edge values.
        RoundTrip(Prefs, new XBPlayerPrefsProfile
        {
            boolprefs = new() { new("music", true), new("sound", false) },
            stringprefs = new() { new("language", "de"), new("name", "") },
            intprefs = new() { new("level", 12), new("coins", -3) },
            floatprefs = new() { new("volume", 0.75f) },
        });
        RoundTrip(Prefs, new XBPlayerPrefsProfileHeader { version = XBPlayerPrefsProfileHeader.Version.Original });
    }

    [Fact]
    public void ModelsRefuseTypesTheyDoNotKnow()
    {
        // Each model throws rather than writing a root type registered only in the other.
        Assert.Throws<InvalidOperationException>(() => Bridges.Serialize(new MemoryStream(), new XBPlayerPrefsProfile()));
        Assert.Throws<InvalidOperationException>(() => Prefs.Serialize(new MemoryStream(), new BridgeSaveData()));
    }

    /// <summary>
    /// The key byte 0x08 is field 1 with varint wire type; for field 21 the key (21 &lt;&lt; 3) =
    /// 168 needs two varint bytes, 0xA8 0x01; value 2 is expected to be rejected on load.
    /// </summary>
    [Theory]
    [InlineData(typeof(BridgeSaveDataHeader), new byte[] { 0xA8, 0x01, 2 })] // field 21, version 2
    [InlineData(typeof(ReplayHeader), new byte[] { 0x08, 2 })]
    [InlineData(typeof(SerializedProfileHeader), new byte[] { 0x08, 2 })]
    [InlineData(typeof(XBPlayerPrefsProfileHeader), new byte[] { 0x08, 2 })]
    public void UnknownHeaderVersionThrowsOnLoad(Type header, byte[] bytes)
    {
        // The player-prefs header lives only in Prefs; the other headers are read with Bridges.
        var model = header == typeof(XBPlayerPrefsProfileHeader) ? Prefs : Bridges;
        Assert.Throws<ProtoException>(() => model.Deserialize(new MemoryStream(bytes), null, header));
    }

    [Fact]
    public void EnumValueWithoutWireNumberThrowsOnSave()
    {
        // 99 is not a declared BridgeLinkType, so there is no wire number to write and saving
        // throws.
        var link = new BridgeSaveData { links = new() { new BridgeLinkSaveData { linkType = (BridgeLinkType)99 } } };
        Assert.Throws<ProtoException>(() => Bridges.Serialize(new MemoryStream(), link));
        // InstanceType.Static is a declared member, yet saving still throws, so declared members
        // without a wire number fail too.
        var track = new Replay { gameObjectTracks = new() { new GameObjectTrack { instanceType = InstanceType.Static } } };
        Assert.Throws<ProtoException>(() => Bridges.Serialize(new MemoryStream(), track));
    }
}
