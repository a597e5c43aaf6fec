/*
 * Converts several replay record types to and from protobuf wire data: blend shapes, bridge link
 * colours, float and byte colours, game objects, particles and particle systems. Each Write
 * overload emits numbered fields and omits most fields that hold their default value. Nested
 * records are written as length-prefixed sub-messages bracketed by StartSubItem/EndSubItem tokens.
 * Each Read overload loops over field headers until ReadFieldHeader returns zero or less,
 * dispatches on the field number, and skips numbers it does not know. Overloads call one another,
 * with the static type of the first argument choosing which one runs, so a record's fields are
 * read or written by that type's own overload.
 */
using System;
using ProtoBuf;
public sealed partial class BridgeConstructorSerializer : ProtoBuf.Meta.TypeModel {
  /// <summary>
  /// Reads a blend shape that has a single known field, 1, a repeated list of float keyframes. It
  /// merges into the instance passed in when there is one. Otherwise it creates one, so the result
  /// is never null, even for an empty message.
  /// </summary>
  private static global::TordeRel.Replay.TordeRelReplay.SerializedBlendShape Read(global::TordeRel.Replay.TordeRelReplay.SerializedBlendShape instance, global::ProtoBuf.ProtoReader source)
  {
    int num;
    while((num = source.ReadFieldHeader()) > 0) {
      switch (num) {
        case 1:
            // The object is created lazily, on the first field, so that a caller-supplied instance
            // is filled in rather than replaced. NoteObject registers the newly created object
            // with the reader before its fields are read.
            if(instance == null) { instance = new global::TordeRel.Replay.TordeRelReplay.SerializedBlendShape(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            // An existing list is reused, so incoming items are appended, not substituted. For
            // example, an instance already holding 2 keyframes, read against a stream with 3
            // field-1 entries, ends up with 5.
            var weightKeyframes = instance.weightKeyframes ?? new global::System.Collections.Generic.List<global::TordeRel.Replay.TordeRelReplay.FloatKeyframe>();
            var oldField = instance.weightKeyframes;
            // The current field number is remembered so the do/while loop can consume a run of
            // consecutive entries of the same repeated field in one pass.
            var oldFieldNumber = source.FieldNumber;
            do {
              // StartSubItem reads the length prefix and confines reading to that sub-message. The
              // returned token must be handed to the matching EndSubItem before the next item
              // starts.
              var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
              // The type's default value is passed, so each element is read as a fresh item
              // instead of being merged into an existing one.
              var item = Read(default(global::TordeRel.Replay.TordeRelReplay.FloatKeyframe), source);
              global::ProtoBuf.ProtoReader.EndSubItem(token, source);
              weightKeyframes.Add(item);
            } while (source.TryReadFieldHeader(oldFieldNumber));
            // The property is assigned only when a new list was created. Otherwise the existing
            // list has already been extended in place.
            if(!object.ReferenceEquals(weightKeyframes, oldField)) instance.weightKeyframes = weightKeyframes;
          continue;
        default:
            // Unknown field numbers still force the instance into existence, which keeps the
            // null-free return guarantee.
            if(instance == null) { instance = new global::TordeRel.Replay.TordeRelReplay.SerializedBlendShape(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
          // SkipField consumes the payload according to its wire type, so fields this reader does
          // not recognise are stepped over and do not derail parsing.
          source.SkipField();
          continue;
      }
           
    }
    // This covers a message with no fields at all. The loop never ran, so nothing else created the
    // object.
    if(instance == null) { instance = new global::TordeRel.Replay.TordeRelReplay.SerializedBlendShape(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
    return instance;
  }

  /// <summary>
  /// Writes a bridge link colour: two flags, a link type and a repeated list of colour keyframes,
  /// as fields 1 to 4.
  /// </summary>
  private static void Write(global::TordeRel.Replay.TordeRelReplay.SerializedBridgeLinkColor instance, global::ProtoBuf.ProtoWriter dest)
  {
    // The type check is exact, so an instance of any subclass throws instead of being written as
    // its base type.
    if(instance.GetType() != typeof(global::TordeRel.Replay.TordeRelReplay.SerializedBridgeLinkColor)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TordeRel.Replay.TordeRelReplay.SerializedBridgeLinkColor), instance.GetType());
    {
      var tmp1001 = instance.isBatchable;
      // A false flag is not written at all. On reading, it comes back as whatever value the new
      // instance starts with.
      if(tmp1001) { // compare with default values
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteBoolean(tmp1001, dest);
      }
    }
    {
      var tmp1002 = instance.isTrack;
      if(tmp1002) { // compare with default values
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteBoolean(tmp1002, dest);
      }
    }
    {
      var tmp1003 = instance.bridgeLinkType;
      // Link is omitted and reads back as the new instance's starting value for bridgeLinkType.
      if(tmp1003 != global::BridgeLinkType.Link) { // compare with default values
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        var tmp = tmp1003;
        // Enum members are mapped to explicit wire integers (Link 0, Border 1, BorderSignal 2,
        // BorderWall 3) rather than cast. The wire format therefore depends on this table, not on
        // the enum's declared numbers.
        switch(tmp)
        {
          case global::BridgeLinkType.Link :
            global::ProtoBuf.ProtoWriter.WriteInt32((int)0, dest);
            break;
          case global::BridgeLinkType.Border :
            global::ProtoBuf.ProtoWriter.WriteInt32((int)1, dest);
            break;
          case global::BridgeLinkType.BorderSignal :
            global::ProtoBuf.ProtoWriter.WriteInt32((int)2, dest);
            break;
          case global::BridgeLinkType.BorderWall :
            global::ProtoBuf.ProtoWriter.WriteInt32((int)3, dest);
            break;
          default:
            // Any value outside the four named members, such as one cast from an arbitrary
            // integer, throws instead of writing an unreadable number.
            global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, tmp);
            break;
        }
      }
    }
    {
      // A null list and an empty list both produce no bytes, so a reader cannot tell them apart.
      var tmp1004 = instance.colorKeyframes;
      if(tmp1004 != null) {
        // Each keyframe is written as its own field-4 entry, in enumeration order, rather than as
        // one packed block. The reader rebuilds the list in the same order.
        var tmp1005 = (global::System.Collections.Generic.IEnumerator<global::TordeRel.Replay.TordeRelReplay.ColorKeyframe>)tmp1004.GetEnumerator();
        if(tmp1005.MoveNext()) {
          do {
            var tmp1006 = tmp1005.Current;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            // StartSubItem opens a length-prefixed region and EndSubItem, given the same token,
            // closes it and settles its length. Every start needs exactly one matching end.
            var tmp1007 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(tmp1006, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tmp1007, dest);
          } while (tmp1005.MoveNext());
        }
      }
    }
  }

  /// <summary>
  /// Reads a bridge link colour, merging into the supplied instance or creating one. Fields may
  /// arrive in any order. When a scalar field repeats, the later value wins.
  /// </summary>
  private static global::TordeRel.Replay.TordeRelReplay.SerializedBridgeLinkColor Read(global::TordeRel.Replay.TordeRelReplay.SerializedBridgeLinkColor instance, global::ProtoBuf.ProtoReader source)
  {
    int num;
    while((num = source.ReadFieldHeader()) > 0) {
      switch (num) {
        case 1:
            if(instance == null) { instance = new global::TordeRel.Replay.TordeRelReplay.SerializedBridgeLinkColor(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
          instance.isBatchable = source.ReadBoolean();
          continue;
        case 2:
            if(instance == null) { instance = new global::TordeRel.Replay.TordeRelReplay.SerializedBridgeLinkColor(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
          instance.isTrack = source.ReadBoolean();
          continue;
        case 3:
            if(instance == null) { instance = new global::TordeRel.Replay.TordeRelReplay.SerializedBridgeLinkColor(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
          // The integer is mapped back through the same table the writer uses. For example, 2
          // becomes BorderSignal, and an unlisted value such as 7 throws.
          var enumValue = source.ReadInt32();
          switch(enumValue)
          {
            case 0:
              instance.bridgeLinkType = global::BridgeLinkType.Link;
              break;
            case 1:
              instance.bridgeLinkType = global::BridgeLinkType.Border;
              break;
            case 2:
              instance.bridgeLinkType = global::BridgeLinkType.BorderSignal;
              break;
            case 3:
              instance.bridgeLinkType = global::BridgeLinkType.BorderWall;
              break;
            default:
              source.ThrowEnumException(typeof(global::BridgeLinkType), enumValue);
              break;
          }
          continue;
        case 4:
            if(instance == null) { instance = new global::TordeRel.Replay.TordeRelReplay.SerializedBridgeLinkColor(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            // Colour keyframes follow the same append-to-existing-list rule as the blend shape
            // reader.
            var colorKeyframes = instance.colorKeyframes ?? new global::System.Collections.Generic.List<global::TordeRel.Replay.TordeRelReplay.ColorKeyframe>();
            var oldField = instance.colorKeyframes;
            var oldFieldNumber = source.FieldNumber;
            do {
              var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
              var item = Read(default(global::TordeRel.Replay.TordeRelReplay.ColorKeyframe), source);
              global::ProtoBuf.ProtoReader.EndSubItem(token, source);
              colorKeyframes.Add(item);
            } while (source.TryReadFieldHeader(oldFieldNumber));
            if(!object.ReferenceEquals(colorKeyframes, oldField)) instance.colorKeyframes = colorKeyframes;
          continue;
        default:
            if(instance == null) { instance = new global::TordeRel.Replay.TordeRelReplay.SerializedBridgeLinkColor(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
          source.SkipField();
          continue;
      }
           
    }
    if(instance == null) { instance = new global::TordeRel.Replay.TordeRelReplay.SerializedBridgeLinkColor(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
    return instance;
  }

  /// <summary>
  /// Writes four float components as fields 1 to 4, each as a fixed 4-byte value. There is no
  /// subtype check and no null check on the instance.
  /// </summary>
  private static void Write(global::TordeRel.Replay.TordeRelReplay.SerializedColor instance, global::ProtoBuf.ProtoWriter dest)
  {
    {
      var tmp1009 = instance.r;
      // Both comparisons test against zero, so a zero component is omitted. Negative zero also
      // compares equal to 0 and is dropped, while NaN compares unequal and is written.
      if(tmp1009 != (float)0 && tmp1009 != default(float)) { // compare with default values
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, dest);
        global::ProtoBuf.ProtoWriter.WriteSingle(tmp1009, dest);
      }
    }
    {
      var tmp1010 = instance.g;
      if(tmp1010 != (float)0 && tmp1010 != default(float)) { // compare with default values
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed32, dest);
        global::ProtoBuf.ProtoWriter.WriteSingle(tmp1010, dest);
      }
    }
    {
      var tmp1011 = instance.b;
      if(tmp1011 != (float)0 && tmp1011 != default(float)) { // compare with default values
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Fixed32, dest);
        global::ProtoBuf.ProtoWriter.WriteSingle(tmp1011, dest);
      }
    }
    {
      var tmp1012 = instance.a;
      if(tmp1012 != (float)0 && tmp1012 != default(float)) { // compare with default values
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Fixed32, dest);
        global::ProtoBuf.ProtoWriter.WriteSingle(tmp1012, dest);
      }
    }
  }

  /// <summary>
  /// Unlike the other readers, this one never creates an instance; it assigns components directly
  /// onto the value passed in and returns it. Any component missing from the stream keeps whatever
  /// value that passed-in value already had.
  /// </summary>
  private static global::TordeRel.Replay.TordeRelReplay.SerializedColor Read(global::TordeRel.Replay.TordeRelReplay.SerializedColor instance, global::ProtoBuf.ProtoReader source)
  {
    int num;
    while((num = source.ReadFieldHeader()) > 0) {
      switch (num) {
        case 1:
          instance.r = source.ReadSingle();
          continue;
        case 2:
          instance.g = source.ReadSingle();
          continue;
        case 3:
          instance.b = source.ReadSingle();
          continue;
        case 4:
          instance.a = source.ReadSingle();
          continue;
        default:
          source.SkipField();
          continue;
      }
           
    }
    return instance;
  }

  /// <summary>
  /// Writes four byte components as fields 1 to 4 using varint encoding, omitting zeros. A value of
  /// 127 or less takes one byte, while 200 takes two.
  /// </summary>
  private static void Write(global::TordeRel.Replay.TordeRelReplay.SerializedColor32 instance, global::ProtoBuf.ProtoWriter dest)
  {
    {
      var tmp1013 = instance.r;
      if(tmp1013 != (byte)0) { // compare with default values
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteByte(tmp1013, dest);
      }
    }
    {
      var tmp1014 = instance.g;
      if(tmp1014 != (byte)0) { // compare with default values
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteByte(tmp1014, dest);
      }
    }
    {
      var tmp1015 = instance.b;
      if(tmp1015 != (byte)0) { // compare with default values
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteByte(tmp1015, dest);
      }
    }
    {
      var tmp1016 = instance.a;
      if(tmp1016 != (byte)0) { // compare with default values
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteByte(tmp1016, dest);
      }
    }
  }

  /// <summary>
  /// Like the float colour reader, this one works on the value it is given and never creates one.
  /// Absent components keep their prior values.
  /// </summary>
  private static global::TordeRel.Replay.TordeRelReplay.SerializedColor32 Read(global::TordeRel.Replay.TordeRelReplay.SerializedColor32 instance, global::ProtoBuf.ProtoReader source)
  {
    int num;
    while((num = source.ReadFieldHeader()) > 0) {
      switch (num) {
        case 1:
          instance.r = source.ReadByte();
          continue;
        case 2:
          instance.g = source.ReadByte();
          continue;
        case 3:
          instance.b = source.ReadByte();
          continue;
        case 4:
          instance.a = source.ReadByte();
          continue;
        default:
          source.SkipField();
          continue;
      }
           
    }
    return instance;
  }

  /// <summary>
  /// Writes a game object: its active-state keyframes as repeated field 1, then its name as field
  /// 2.
  /// </summary>
  private static void Write(global::TordeRel.Replay.TordeRelReplay.SerializedGameObject instance, global::ProtoBuf.ProtoWriter dest)
  {
    if(instance.GetType() != typeof(global::TordeRel.Replay.TordeRelReplay.SerializedGameObject)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TordeRel.Replay.TordeRelReplay.SerializedGameObject), instance.GetType());
    {
      var tmp1017 = instance.isActiveKeyframes;
      if(tmp1017 != null) {
        var tmp1018 = (global::System.Collections.Generic.IEnumerator<global::TordeRel.Replay.TordeRelReplay.BooleanKeyframe>)tmp1017.GetEnumerator();
        if(tmp1018.MoveNext()) {
          do {
            var tmp1019 = tmp1018.Current;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            var tmp1020 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(tmp1019, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tmp1020, dest);
          } while (tmp1018.MoveNext());
        }
      }
    }
    {
      var tmp1021 = instance.name;
      // A null name is omitted. An empty string is still written, as a field with zero length.
      if(tmp1021 != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(tmp1021, dest);
      }
    }
  }

  /// <summary>
  /// Reads a game object, appending active-state keyframes to any existing list and setting the
  /// name when field 2 is present.
  /// </summary>
  private static global::TordeRel.Replay.TordeRelReplay.SerializedGameObject Read(global::TordeRel.Replay.TordeRelReplay.SerializedGameObject instance, global::ProtoBuf.ProtoReader source)
  {
    int num;
    while((num = source.ReadFieldHeader()) > 0) {
      switch (num) {
        case 1:
            if(instance == null) { instance = new global::TordeRel.Replay.TordeRelReplay.SerializedGameObject(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            var tmp1022 = instance.isActiveKeyframes ?? new global::System.Collections.Generic.List<global::TordeRel.Replay.TordeRelReplay.BooleanKeyframe>();
            var oldField = instance.isActiveKeyframes;
            var oldFieldNumber = source.FieldNumber;
            do {
              var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
              var item = Read(default(global::TordeRel.Replay.TordeRelReplay.BooleanKeyframe), source);
              global::ProtoBuf.ProtoReader.EndSubItem(token, source);
              tmp1022.Add(item);
            } while (source.TryReadFieldHeader(oldFieldNumber));
            if(!object.ReferenceEquals(tmp1022, oldField)) instance.isActiveKeyframes = tmp1022;
          continue;
        case 2:
            if(instance == null) { instance = new global::TordeRel.Replay.TordeRelReplay.SerializedGameObject(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
          var nameValue = source.ReadString();
          // The null check means the instance keeps its existing name if the reader yields no
          // string.
          if(nameValue != null) instance.name = nameValue;
          continue;
        default:
            if(instance == null) { instance = new global::TordeRel.Replay.TordeRelReplay.SerializedGameObject(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
          source.SkipField();
          continue;
      }
           
    }
    if(instance == null) { instance = new global::TordeRel.Replay.TordeRelReplay.SerializedGameObject(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
    return instance;
  }

  /// <summary>
  /// Writes a particle's ten fields. Nested values are written unconditionally, so each one appears
  /// on the wire even when all its components are zero. The random seed is the only field skipped
  /// when it is zero.
  /// </summary>
  private static void Write(global::TordeRel.Replay.TordeRelReplay.SerializedParticle instance, global::ProtoBuf.ProtoWriter dest)
  {
    if(instance.GetType() != typeof(global::TordeRel.Replay.TordeRelReplay.SerializedParticle)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TordeRel.Replay.TordeRelReplay.SerializedParticle), instance.GetType());
    {
      var tmp1023 = instance.position;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
      var tmp1024 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
      // The overload is chosen by the declared type of the position member, which is written as a
      // nested length-prefixed message under field 1.
      Write(tmp1023, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(tmp1024, dest);
    }
    {
      var tmp1025 = instance.rotation;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
      var tmp1026 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
      Write(tmp1025, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(tmp1026, dest);
    }
    {
      var tmp1027 = instance.size;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
      var tmp1028 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
      Write(tmp1027, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(tmp1028, dest);
    }
    {
      var tmp1029 = instance.startLifetime;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
      var tmp1030 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
      Write(tmp1029, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(tmp1030, dest);
    }
    {
      var tmp1031 = instance.lifetime;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
      var tmp1032 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
      Write(tmp1031, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(tmp1032, dest);
    }
    {
      var tmp1033 = instance.color;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
      var tmp1034 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
      Write(tmp1033, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(tmp1034, dest);
    }
    {
      var tmp1035 = instance.axisOfRotation;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
      var tmp1036 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
      Write(tmp1035, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(tmp1036, dest);
    }
    {
      // A seed of 0 is omitted and, on reading, leaves the seed at the instance's starting value.
      var tmp1037 = instance.randomSeed;
      if(tmp1037 != (uint)0) { // compare with default values
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(tmp1037, dest);
      }
    }
    {
      var tmp1038 = instance.velocity;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
      var tmp1039 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
      Write(tmp1038, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(tmp1039, dest);
    }
    {
      var tmp1040 = instance.angularVelocity;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
      var tmp1041 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
      Write(tmp1040, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(tmp1041, dest);
    }
  }
  /// <summary>
  /// Reads a particle, creating or merging into the instance. Each nested field is read by merging
  /// into its current value and then storing the result back.
  /// </summary>
  private static global::TordeRel.Replay.TordeRelReplay.SerializedParticle Read(global::TordeRel.Replay.TordeRelReplay.SerializedParticle instance, global::ProtoBuf.ProtoReader source)
  {
    int num;
    while((num = source.ReadFieldHeader()) > 0) {
      switch (num) {
        case 1:
            if(instance == null) { instance = new global::TordeRel.Replay.TordeRelReplay.SerializedParticle(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            // The current value is passed in, so components missing from the sub-message keep what
            // the particle already held. If field 1 appears twice, the second occurrence merges
            // onto the first.
            var tmp1042 = instance.position;
            var token1 = global::ProtoBuf.ProtoReader.StartSubItem(source);
            var tmp1043 = Read(tmp1042, source);
            global::ProtoBuf.ProtoReader.EndSubItem(token1, source);
            // The merged result comes back as the return value, so it is stored back explicitly
            // instead of relying on changes made inside the call.
            instance.position = tmp1043;
          continue;
        case 2:
            if(instance == null) { instance = new global::TordeRel.Replay.TordeRelReplay.SerializedParticle(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            var tmp1044 = instance.rotation;
            var token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
            var tmp1045 = Read(tmp1044, source);
            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
            instance.rotation = tmp1045;
          continue;
        case 3:
            if(instance == null) { instance = new global::TordeRel.Replay.TordeRelReplay.SerializedParticle(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            var tmp1046 = instance.size;
            var token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
            var tmp1047 = Read(tmp1046, source);
            global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
            instance.size = tmp1047;
          continue;
        case 4:
            if(instance == null) { instance = new global::TordeRel.Replay.TordeRelReplay.SerializedParticle(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            var tmp1048 = instance.startLifetime;
            var token4 = global::ProtoBuf.ProtoReader.StartSubItem(source);
            var tmp1049 = Read(tmp1048, source);
            global::ProtoBuf.ProtoReader.EndSubItem(token4, source);
            instance.startLifetime = tmp1049;
          continue;
        case 5:
            if(instance == null) { instance = new global::TordeRel.Replay.TordeRelReplay.SerializedParticle(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            var tmp1050 = instance.lifetime;
            var token5 = global::ProtoBuf.ProtoReader.StartSubItem(source);
            var tmp1051 = Read(tmp1050, source);
            global::ProtoBuf.ProtoReader.EndSubItem(token5, source);
            instance.lifetime = tmp1051;
          continue;
        case 6:
            if(instance == null) { instance = new global::TordeRel.Replay.TordeRelReplay.SerializedParticle(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            var tmp1052 = instance.color;
            var token6 = global::ProtoBuf.ProtoReader.StartSubItem(source);
            var tmp1053 = Read(tmp1052, source);
            global::ProtoBuf.ProtoReader.EndSubItem(token6, source);
            instance.color = tmp1053;
          continue;
        case 7:
            if(instance == null) { instance = new global::TordeRel.Replay.TordeRelReplay.SerializedParticle(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            var tmp1054 = instance.axisOfRotation;
            var token7 = global::ProtoBuf.ProtoReader.StartSubItem(source);
            var tmp1055 = Read(tmp1054, source);
            global::ProtoBuf.ProtoReader.EndSubItem(token7, source);
            instance.axisOfRotation = tmp1055;
          continue;
        case 8:
            if(instance == null) { instance = new global::TordeRel.Replay.TordeRelReplay.SerializedParticle(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
          // The seed is read as a varint unsigned 32-bit value, matching how it is written.
          instance.randomSeed = source.ReadUInt32();
          continue;
        case 9:
            if(instance == null) { instance = new global::TordeRel.Replay.TordeRelReplay.SerializedParticle(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            var tmp1056 = instance.velocity;
            var token9 = global::ProtoBuf.ProtoReader.StartSubItem(source);
            var tmp1057 = Read(tmp1056, source);
            global::ProtoBuf.ProtoReader.EndSubItem(token9, source);
            instance.velocity = tmp1057;
          continue;
        case 10:
            if(instance == null) { instance = new global::TordeRel.Replay.TordeRelReplay.SerializedParticle(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            var tmp1058 = instance.angularVelocity;
            var token10 = global::ProtoBuf.ProtoReader.StartSubItem(source);
            var tmp1059 = Read(tmp1058, source);
            global::ProtoBuf.ProtoReader.EndSubItem(token10, source);
            instance.angularVelocity = tmp1059;
          continue;
        default:
            // Unknown fields are skipped after ensuring the instance exists, so a message made
            // only of unknown fields still yields a particle.
            if(instance == null) { instance = new global::TordeRel.Replay.TordeRelReplay.SerializedParticle(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
          source.SkipField();
          continue;
      }
           
    }
    if(instance == null) { instance = new global::TordeRel.Replay.TordeRelReplay.SerializedParticle(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
    return instance;
  }

  /// <summary>
  /// Writes a particle system as a single repeated field 1, holding one length-prefixed particles
  /// keyframe per entry.
  /// </summary>
  private static void Write(global::TordeRel.Replay.TordeRelReplay.SerializedParticleSystem instance, global::ProtoBuf.ProtoWriter dest)
  {
    // As with the other reference-type writers here, only the exact type is accepted and any
    // subclass throws.
    if(instance.GetType() != typeof(global::TordeRel.Replay.TordeRelReplay.SerializedParticleSystem)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TordeRel.Replay.TordeRelReplay.SerializedParticleSystem), instance.GetType());
    {
      var tmp1060 = instance.particlesKeyframes;
      // A null keyframe list writes nothing, and so does an empty one, so the two are
      // indistinguishable on the wire.
      if(tmp1060 != null) {
        var tmp1061 = (global::System.Collections.Generic.IEnumerator<global::TordeRel.Replay.TordeRelReplay.ParticlesKeyframe>)tmp1060.GetEnumerator();
        if(tmp1061.MoveNext()) {
          do {
            var tmp1062 = tmp1061.Current;
            // Keyframes are emitted in enumeration order, each under its own field-1 header. A
            // reader that appends per entry rebuilds them in the same sequence.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            var tmp1063 = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(tmp1062, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tmp1063, dest);
          } while (tmp1061.MoveNext());
        }
      }
    }
  }
}
