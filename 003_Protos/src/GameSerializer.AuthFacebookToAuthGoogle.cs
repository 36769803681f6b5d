/*
 * Converts the Facebook, Game Center and Google login requests and the Facebook and Game Center
 * login responses to and from the protobuf wire format, using static Read and Write overloads on a
 * partial TypeModel. Each Write first checks that the object is exactly the expected type. It then
 * emits the fields in ascending field-number order, skipping null or empty strings, false booleans
 * and a BIND_NONE bind option, and finally appends any unknown-field data held on the object. Each
 * Read loops over field headers until the reader returns zero and creates the target object the
 * first time a field or the end is reached. Unrecognised fields are kept as extension data.
 * Response messages nest PlayerResponse values, which are read and written by the PlayerResponse
 * overloads of the same names, each inside a sub-item bracket that gives the nested message its
 * length.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using ProtoBuf;
using ProtoBuf.Meta;

  public sealed partial class GameSerializer : TypeModel {
    /// <summary>
    /// Fills an AuthFacebookRequest from the current message in source. If instance is null, a new
    /// object is built; if an existing object is passed, the fields that arrive are merged into it
    /// and fields absent from the stream keep their current values.
    /// </summary>
    private static global::Protos.AuthFacebookRequest Read(global::Protos.AuthFacebookRequest instance, ProtoReader source) {
      // Holds the decoded bind option between the field-4 switch and the property assignment. It
      // needs an initial value because the compiler cannot see that the ThrowEnumException path
      // never reaches the assignment.
      global::Protos.BindOption bindOption = default(global::Protos.BindOption);
      int field;
      // ReadFieldHeader gives the next field number, or zero when the current message or
      // sub-message has no more data, which ends the loop. Fields may arrive in any order, and a
      // repeated scalar field simply overwrites the earlier value, so the last one wins.
      while ((field = source.ReadFieldHeader()) > 0)
      {
        switch (field)
        {
        case 1:
        {
          // The object is created only when the first field arrives. This lazy step is repeated in
          // every case because any field can be the first one on the wire.
          if (instance == null)
          {
            global::Protos.AuthFacebookRequest created = new global::Protos.AuthFacebookRequest();
            // Registers the new object with the reader before any further reading, so that
            // reference tracking during the rest of this read sees the same instance that is
            // returned.
            ProtoReader.NoteObject(created, source);
            instance = created;
          }
          string val = source.ReadString();
          // A null result leaves the property untouched. An empty string read from the wire is
          // still assigned, which replaces any earlier value on a merged instance.
          if (val != null)
          {
            instance.OauthToken = val;
          }
          else
          {
          }
          break;
        }
        case 2:
        {
          if (instance == null)
          {
            global::Protos.AuthFacebookRequest created = new global::Protos.AuthFacebookRequest();
            ProtoReader.NoteObject(created, source);
            instance = created;
          }
          string val = source.ReadString();
          if (val != null)
          {
            instance.DevicePlatform = val;
          }
          else
          {
          }
          break;
        }
        case 3:
        {
          if (instance == null)
          {
            global::Protos.AuthFacebookRequest created = new global::Protos.AuthFacebookRequest();
            ProtoReader.NoteObject(created, source);
            instance = created;
          }
          string val = source.ReadString();
          if (val != null)
          {
            instance.Language = val;
          }
          else
          {
          }
          break;
        }
        case 4:
        {
          if (instance == null)
          {
            global::Protos.AuthFacebookRequest created = new global::Protos.AuthFacebookRequest();
            ProtoReader.NoteObject(created, source);
            instance = created;
          }
          // Field 4 arrives as a varint. The raw integer is mapped explicitly, so only 0, 1 and 2
          // are accepted; for example, wire value 1 becomes BIND_EXISTING.
          var _FIELD_READ = source.ReadInt32();
          switch (_FIELD_READ)
          {
          case 0:
            bindOption = global::Protos.BindOption.BIND_NEW;
            break;
          case 1:
            bindOption = global::Protos.BindOption.BIND_EXISTING;
            break;
          case 2:
            bindOption = global::Protos.BindOption.BIND_NONE;
            break;
          // Any other number, such as 3 or -1, is reported through ThrowEnumException instead of
          // being stored as an undefined enum value.
          default:
            source.ThrowEnumException(typeof(global::Protos.BindOption), _FIELD_READ);
            break;
          }
          // Runs only after one of the three known values has been decoded.
          instance.BindOption = bindOption;
          break;
        }
        case 5:
        {
          if (instance == null)
          {
            global::Protos.AuthFacebookRequest created = new global::Protos.AuthFacebookRequest();
            ProtoReader.NoteObject(created, source);
            instance = created;
          }
          string val = source.ReadString();
          if (val != null)
          {
            instance.BundleId = val;
          }
          else
          {
          }
          break;
        }
        case 6:
        {
          if (instance == null)
          {
            global::Protos.AuthFacebookRequest created = new global::Protos.AuthFacebookRequest();
            ProtoReader.NoteObject(created, source);
            instance = created;
          }
          string val = source.ReadString();
          if (val != null)
          {
            instance.PlayerName = val;
          }
          else
          {
          }
          break;
        }
        case 7:
        {
          if (instance == null)
          {
            global::Protos.AuthFacebookRequest created = new global::Protos.AuthFacebookRequest();
            ProtoReader.NoteObject(created, source);
            instance = created;
          }
          string val = source.ReadString();
          if (val != null)
          {
            instance.GuestId = val;
          }
          else
          {
          }
          break;
        }
        case 8:
        {
          if (instance == null)
          {
            global::Protos.AuthFacebookRequest created = new global::Protos.AuthFacebookRequest();
            ProtoReader.NoteObject(created, source);
            instance = created;
          }
          string val = source.ReadString();
          if (val != null)
          {
            instance.Region = val;
          }
          else
          {
          }
          break;
        }
        // In this message field 9 is SynergyId. AuthGameCenterRequest and AuthGoogleRequest put
        // FacebookAccessToken at 9 and SynergyId at 10, so field numbers must match the peer's
        // schema for each message separately.
        case 9:
        {
          if (instance == null)
          {
            global::Protos.AuthFacebookRequest created = new global::Protos.AuthFacebookRequest();
            ProtoReader.NoteObject(created, source);
            instance = created;
          }
          string val = source.ReadString();
          if (val != null)
          {
            instance.SynergyId = val;
          }
          else
          {
          }
          break;
        }
        default:
        {
          if (instance == null)
          {
            global::Protos.AuthFacebookRequest created = new global::Protos.AuthFacebookRequest();
            ProtoReader.NoteObject(created, source);
            instance = created;
          }
          // Fields with unknown numbers, for example 12 from a newer schema, are stored in the
          // instance's extension data rather than dropped.
          source.AppendExtensionData(instance);
          break;
        }
        }
      }
      // Reached when the message contained no fields at all and no instance was supplied, so a
      // zero-length message still returns an empty object and never null.
      if (instance == null)
      {
        global::Protos.AuthFacebookRequest created = new global::Protos.AuthFacebookRequest();
        ProtoReader.NoteObject(created, source);
        instance = created;
      }
      return instance;
    }
    /// <summary>
    /// Writes an AuthFacebookResponse as up to five fields (ids, a bind-challenge flag, any
    /// conflicting players and a first-login flag), followed by any preserved unknown fields.
    /// </summary>
    private static void Write(global::Protos.AuthFacebookResponse instance, ProtoWriter dest) {
      // Only the exact type is accepted. An instance of a derived class goes to
      // ThrowUnexpectedSubtype instead of being written with this field list.
      if (instance.GetType() != typeof(global::Protos.AuthFacebookResponse)) {
        TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.AuthFacebookResponse), instance.GetType());
      }
      {
        string val = instance.AuthId;
        if (val != null)
        {
          // Null and empty strings are both omitted, so a reader sees no field 1 and the property
          // keeps its constructed value. A value of "a" is written as header byte 0x0A (field 1,
          // length-delimited), then length 0x01, then byte 0x61.
          if (val != "")
          {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(val, dest);
          }
        }
        else
        {
        }
      }
      {
        string val = instance.AuthToken;
        if (val != null)
        {
          if (val != "")
          {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(val, dest);
          }
        }
        else
        {
        }
      }
      {
        bool val = instance.BindChallenge;
        // False is the protobuf default and is omitted. True at field 3 is written as header 0x18
        // followed by 0x01.
        if (val != false)
        {
          ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
          ProtoWriter.WriteBoolean(val, dest);
        }
      }
      {
        global::System.Collections.Generic.List<global::Protos.PlayerResponse> val = instance.ConflictingPlayer;
        // Both a null list and an empty list produce no output, so a reader of this message cannot
        // tell them apart.
        if (val != null)
        {
          foreach (global::Protos.PlayerResponse fld in val)
          {
            // Each player is written as its own field-4 record with header byte 0x22 (field 4,
            // length-delimited). For example, three players produce three separate records rather
            // than one packed block.
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            // StartSubItem and EndSubItem bracket the nested PlayerResponse body so the writer can
            // emit its length prefix. The token from StartSubItem must go to the matching
            // EndSubItem after the nested Write has finished.
            SubItemToken token = ProtoWriter.StartSubItem(fld, dest);
            Write(fld, dest);
            ProtoWriter.EndSubItem(token, dest);
          }
        }
        else
        {
        }
      }
      {
        // Same rule as field 3: IsFirstFacebookLogin appears on the wire only when true.
        bool val = instance.IsFirstFacebookLogin;
        if (val != false)
        {
          ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
          ProtoWriter.WriteBoolean(val, dest);
        }
      }
      // Unknown fields that a previous Read stored on this object are appended after the known
      // fields, so they survive a read-then-write cycle even though no property holds them.
      ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Fills an AuthFacebookResponse using the same lazy-create loop as the request reader. This
    /// message has no enum field, and field 4 is a repeated nested message.
    /// </summary>
    private static global::Protos.AuthFacebookResponse Read(global::Protos.AuthFacebookResponse instance, ProtoReader source) {
      int field;
      while ((field = source.ReadFieldHeader()) > 0)
      {
        switch (field)
        {
        case 1:
        {
          if (instance == null)
          {
            global::Protos.AuthFacebookResponse created = new global::Protos.AuthFacebookResponse();
            ProtoReader.NoteObject(created, source);
            instance = created;
          }
          string val = source.ReadString();
          if (val != null)
          {
            instance.AuthId = val;
          }
          else
          {
          }
          break;
        }
        case 2:
        {
          if (instance == null)
          {
            global::Protos.AuthFacebookResponse created = new global::Protos.AuthFacebookResponse();
            ProtoReader.NoteObject(created, source);
            instance = created;
          }
          string val = source.ReadString();
          if (val != null)
          {
            instance.AuthToken = val;
          }
          else
          {
          }
          break;
        }
        case 3:
        {
          if (instance == null)
          {
            global::Protos.AuthFacebookResponse created = new global::Protos.AuthFacebookResponse();
            ProtoReader.NoteObject(created, source);
            instance = created;
          }
          // Decodes the varint as a bool. A writer following the rule in Write above sends this
          // field only when it is true.
          instance.BindChallenge = source.ReadBoolean();
          break;
        }
        case 4:
        {
          if (instance == null)
          {
            global::Protos.AuthFacebookResponse created = new global::Protos.AuthFacebookResponse();
            ProtoReader.NoteObject(created, source);
            instance = created;
          }
          // Items are added to the list already on the instance, so reading into an existing
          // object adds players after the ones it holds rather than replacing them.
          var conflictingPlayer = instance.ConflictingPlayer;
          if (conflictingPlayer == null)
          {
            conflictingPlayer = new global::System.Collections.Generic.List<global::Protos.PlayerResponse>();
          }
          // FieldNumber is still 4 at this point. It is saved so the loop below can keep taking
          // consecutive field-4 records in one pass.
          int num = source.FieldNumber;
          // TryReadFieldHeader consumes the next header only when it is field 4, so three
          // back-to-back players take three turns of this loop. A later, non-adjacent field 4
          // enters this case again and adds more players.
          do
          {
            // Each element is read inside its own sub-item bracket, so the nested Read stops at
            // that element's length boundary. Passing null makes it build a fresh PlayerResponse.
            SubItemToken token = ProtoReader.StartSubItem(source);
            global::Protos.PlayerResponse item = Read((global::Protos.PlayerResponse)null, source);
            ProtoReader.EndSubItem(token, source);
            conflictingPlayer.Add(item);
          }
          while (source.TryReadFieldHeader(num));
          break;
        }
        case 5:
        {
          if (instance == null)
          {
            global::Protos.AuthFacebookResponse created = new global::Protos.AuthFacebookResponse();
            ProtoReader.NoteObject(created, source);
            instance = created;
          }
          // Decoded the same way as field 3, and present only when the writer's value was true.
          instance.IsFirstFacebookLogin = source.ReadBoolean();
          break;
        }
        default:
        {
          if (instance == null)
          {
            global::Protos.AuthFacebookResponse created = new global::Protos.AuthFacebookResponse();
            ProtoReader.NoteObject(created, source);
            instance = created;
          }
          // The matching Write re-emits these stored fields through
          // ProtoWriter.AppendExtensionData after the known ones.
          source.AppendExtensionData(instance);
          break;
        }
        }
      }
      // Covers an empty message with no supplied instance, so the caller always gets an object
      // back.
      if (instance == null)
      {
        global::Protos.AuthFacebookResponse created = new global::Protos.AuthFacebookResponse();
        ProtoReader.NoteObject(created, source);
        instance = created;
      }
      return instance;
    }
    /// <summary>
    /// Writes an AuthGameCenterRequest as ten optional fields in ascending number order, then any
    /// preserved unknown fields. The numbers here must match the cases in the Read overload for
    /// this type.
    /// </summary>
    private static void Write(global::Protos.AuthGameCenterRequest instance, ProtoWriter dest) {
      if (instance.GetType() != typeof(global::Protos.AuthGameCenterRequest)) {
        TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.AuthGameCenterRequest), instance.GetType());
      }
      {
        string val = instance.GameCenterId;
        if (val != null)
        {
          if (val != "")
          {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(val, dest);
          }
        }
        else
        {
        }
      }
      {
        string val = instance.DevicePlatform;
        if (val != null)
        {
          if (val != "")
          {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(val, dest);
          }
        }
        else
        {
        }
      }
      {
        string val = instance.Language;
        if (val != null)
        {
          if (val != "")
          {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(val, dest);
          }
        }
        else
        {
        }
      }
      {
        global::Protos.BindOption val = instance.BindOption;
        // BIND_NONE counts as the default and is omitted, so a reader of this output sees no field
        // 4 and leaves BindOption at the value the newly constructed object already holds.
        // BIND_EXISTING, for example, is written as header 0x20 followed by the enum's integer
        // value.
        if (val != global::Protos.BindOption.BIND_NONE)
        {
          ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
          // Each known member is written as its own integer value. The Read overloads map wire
          // values 0, 1 and 2 to BIND_NEW, BIND_EXISTING and BIND_NONE, so reading and writing
          // agree only while the enum keeps those numbers.
          switch (val)
          {
          case global::Protos.BindOption.BIND_NEW:
            ProtoWriter.WriteInt32((int) global::Protos.BindOption.BIND_NEW, dest);
            break;
          case global::Protos.BindOption.BIND_EXISTING:
            ProtoWriter.WriteInt32((int) global::Protos.BindOption.BIND_EXISTING, dest);
            break;
          case global::Protos.BindOption.BIND_NONE:
            ProtoWriter.WriteInt32((int) global::Protos.BindOption.BIND_NONE, dest);
            break;
          // A value outside the three named members, such as one made by casting an arbitrary int,
          // goes to ThrowEnumException instead of being written as a number.
          default:
            ProtoWriter.ThrowEnumException(dest, val);
            break;
          }
        }
      }
      {
        string val = instance.BundleId;
        if (val != null)
        {
          if (val != "")
          {
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            ProtoWriter.WriteString(val, dest);
          }
        }
        else
        {
        }
      }
      {
        string val = instance.PlayerName;
        if (val != null)
        {
          if (val != "")
          {
            ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
            ProtoWriter.WriteString(val, dest);
          }
        }
        else
        {
        }
      }
      {
        string val = instance.GuestId;
        if (val != null)
        {
          if (val != "")
          {
            ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
            ProtoWriter.WriteString(val, dest);
          }
        }
        else
        {
        }
      }
      {
        string val = instance.Region;
        if (val != null)
        {
          if (val != "")
          {
            ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
            ProtoWriter.WriteString(val, dest);
          }
        }
        else
        {
        }
      }
      {
        // In this message field 9 carries FacebookAccessToken, which matches case 9 of the Game
        // Center request reader.
        string val = instance.FacebookAccessToken;
        if (val != null)
        {
          if (val != "")
          {
            ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
            ProtoWriter.WriteString(val, dest);
          }
        }
        else
        {
        }
      }
      {
        // Field 10 is the highest field number in this message; its header byte is (10 << 3) | 2 =
        // 82, that is 0x52.
        string val = instance.SynergyId;
        if (val != null)
        {
          if (val != "")
          {
            ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
            ProtoWriter.WriteString(val, dest);
          }
        }
        else
        {
        }
      }
      // Preserved unknown fields follow field 10, so field numbers above 10 that this code does
      // not define are carried through.
      ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Fills an AuthGameCenterRequest and mirrors the Write above field by field, including the
    /// lazy creation, the skipping of null strings and the storage of unknown fields as extension
    /// data.
    /// </summary>
    private static global::Protos.AuthGameCenterRequest Read(global::Protos.AuthGameCenterRequest instance, ProtoReader source) {
      // Same role as in the Facebook request reader: it bridges the field-4 switch and the
      // BindOption assignment.
      global::Protos.BindOption bindOption = default(global::Protos.BindOption);
      int field;
      while ((field = source.ReadFieldHeader()) > 0)
      {
        switch (field)
        {
        case 1:
        {
          if (instance == null)
          {
            global::Protos.AuthGameCenterRequest created = new global::Protos.AuthGameCenterRequest();
            ProtoReader.NoteObject(created, source);
            instance = created;
          }
          string val = source.ReadString();
          if (val != null)
          {
            instance.GameCenterId = val;
          }
          else
          {
          }
          break;
        }
        case 2:
        {
          if (instance == null)
          {
            global::Protos.AuthGameCenterRequest created = new global::Protos.AuthGameCenterRequest();
            ProtoReader.NoteObject(created, source);
            instance = created;
          }
          string val = source.ReadString();
          if (val != null)
          {
            instance.DevicePlatform = val;
          }
          else
          {
          }
          break;
        }
        case 3:
        {
          if (instance == null)
          {
            global::Protos.AuthGameCenterRequest created = new global::Protos.AuthGameCenterRequest();
            ProtoReader.NoteObject(created, source);
            instance = created;
          }
          string val = source.ReadString();
          if (val != null)
          {
            instance.Language = val;
          }
          else
          {
          }
          break;
        }
        case 4:
        {
          if (instance == null)
          {
            global::Protos.AuthGameCenterRequest created = new global::Protos.AuthGameCenterRequest();
            ProtoReader.NoteObject(created, source);
            instance = created;
          }
          // Uses the same 0/1/2 mapping as the Facebook request reader. Any other integer is
          // reported instead of being stored.
          var _FIELD_READ = source.ReadInt32();
          switch (_FIELD_READ)
          {
          case 0:
            bindOption = global::Protos.BindOption.BIND_NEW;
            break;
          case 1:
            bindOption = global::Protos.BindOption.BIND_EXISTING;
            break;
          case 2:
            bindOption = global::Protos.BindOption.BIND_NONE;
            break;
          default:
            source.ThrowEnumException(typeof(global::Protos.BindOption), _FIELD_READ);
            break;
          }
          instance.BindOption = bindOption;
          break;
        }
        case 5:
        {
          if (instance == null)
          {
            global::Protos.AuthGameCenterRequest created = new global::Protos.AuthGameCenterRequest();
            ProtoReader.NoteObject(created, source);
            instance = created;
          }
          string val = source.ReadString();
          if (val != null)
          {
            instance.BundleId = val;
          }
          else
          {
          }
          break;
        }
        case 6:
        {
          if (instance == null)
          {
            global::Protos.AuthGameCenterRequest created = new global::Protos.AuthGameCenterRequest();
            ProtoReader.NoteObject(created, source);
            instance = created;
          }
          string val = source.ReadString();
          if (val != null)
          {
            instance.PlayerName = val;
          }
          else
          {
          }
          break;
        }
        case 7:
        {
          if (instance == null)
          {
            global::Protos.AuthGameCenterRequest created = new global::Protos.AuthGameCenterRequest();
            ProtoReader.NoteObject(created, source);
            instance = created;
          }
          string val = source.ReadString();
          if (val != null)
          {
            instance.GuestId = val;
          }
          else
          {
          }
          break;
        }
        case 8:
        {
          if (instance == null)
          {
            global::Protos.AuthGameCenterRequest created = new global::Protos.AuthGameCenterRequest();
            ProtoReader.NoteObject(created, source);
            instance = created;
          }
          string val = source.ReadString();
          if (val != null)
          {
            instance.Region = val;
          }
          else
          {
          }
          break;
        }
        // Field 9 goes to FacebookAccessToken here, matching the Write above; in the Facebook
        // request, field 9 is SynergyId instead.
        case 9:
        {
          if (instance == null)
          {
            global::Protos.AuthGameCenterRequest created = new global::Protos.AuthGameCenterRequest();
            ProtoReader.NoteObject(created, source);
            instance = created;
          }
          string val = source.ReadString();
          if (val != null)
          {
            instance.FacebookAccessToken = val;
          }
          else
          {
          }
          break;
        }
        // Field 10 holds SynergyId, and the unknown-field default below catches any higher field
        // number.
        case 10:
        {
          if (instance == null)
          {
            global::Protos.AuthGameCenterRequest created = new global::Protos.AuthGameCenterRequest();
            ProtoReader.NoteObject(created, source);
            instance = created;
          }
          string val = source.ReadString();
          if (val != null)
          {
            instance.SynergyId = val;
          }
          else
          {
          }
          break;
        }
        default:
        {
          if (instance == null)
          {
            global::Protos.AuthGameCenterRequest created = new global::Protos.AuthGameCenterRequest();
            ProtoReader.NoteObject(created, source);
            instance = created;
          }
          source.AppendExtensionData(instance);
          break;
        }
        }
      }
      // An empty Game Center request still yields a new, empty object.
      if (instance == null)
      {
        global::Protos.AuthGameCenterRequest created = new global::Protos.AuthGameCenterRequest();
        ProtoReader.NoteObject(created, source);
        instance = created;
      }
      return instance;
    }
    /// <summary>
    /// Uses the same five field numbers and skip rules as the Facebook response writer, including
    /// IsFirstFacebookLogin at 5, so the two response types share one wire layout.
    /// </summary>
    private static void Write(global::Protos.AuthGameCenterResponse instance, ProtoWriter dest) {
      if (instance.GetType() != typeof(global::Protos.AuthGameCenterResponse)) {
        TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.AuthGameCenterResponse), instance.GetType());
      }
      {
        string val = instance.AuthId;
        if (val != null)
        {
          if (val != "")
          {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(val, dest);
          }
        }
        else
        {
        }
      }
      {
        string val = instance.AuthToken;
        if (val != null)
        {
          if (val != "")
          {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(val, dest);
          }
        }
        else
        {
        }
      }
      {
        bool val = instance.BindChallenge;
        if (val != false)
        {
          ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
          ProtoWriter.WriteBoolean(val, dest);
        }
      }
      {
        global::System.Collections.Generic.List<global::Protos.PlayerResponse> val = instance.ConflictingPlayer;
        if (val != null)
        {
          // Each conflicting player becomes a separate field-4 record, bracketed as a sub-item so
          // its length prefix is written.
          foreach (global::Protos.PlayerResponse fld in val)
          {
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(fld, dest);
            Write(fld, dest);
            ProtoWriter.EndSubItem(token, dest);
          }
        }
        else
        {
        }
      }
      {
        bool val = instance.IsFirstFacebookLogin;
        if (val != false)
        {
          ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
          ProtoWriter.WriteBoolean(val, dest);
        }
      }
      // Stored unknown fields are written last, after field 5.
      ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Mirrors the Facebook response reader: it creates the object on the first field, reads field
    /// 4 as a run of nested players and keeps unrecognised fields as extension data.
    /// </summary>
    private static global::Protos.AuthGameCenterResponse Read(global::Protos.AuthGameCenterResponse instance, ProtoReader source) {
      int field;
      while ((field = source.ReadFieldHeader()) > 0)
      {
        switch (field)
        {
        case 1:
        {
          if (instance == null)
          {
            global::Protos.AuthGameCenterResponse created = new global::Protos.AuthGameCenterResponse();
            ProtoReader.NoteObject(created, source);
            instance = created;
          }
          string val = source.ReadString();
          if (val != null)
          {
            instance.AuthId = val;
          }
          else
          {
          }
          break;
        }
        case 2:
        {
          if (instance == null)
          {
            global::Protos.AuthGameCenterResponse created = new global::Protos.AuthGameCenterResponse();
            ProtoReader.NoteObject(created, source);
            instance = created;
          }
          string val = source.ReadString();
          if (val != null)
          {
            instance.AuthToken = val;
          }
          else
          {
          }
          break;
        }
        case 3:
        {
          if (instance == null)
          {
            global::Protos.AuthGameCenterResponse created = new global::Protos.AuthGameCenterResponse();
            ProtoReader.NoteObject(created, source);
            instance = created;
          }
          instance.BindChallenge = source.ReadBoolean();
          break;
        }
        case 4:
        {
          if (instance == null)
          {
            global::Protos.AuthGameCenterResponse created = new global::Protos.AuthGameCenterResponse();
            ProtoReader.NoteObject(created, source);
            instance = created;
          }
          // New players are added after any already on a supplied instance, so merging adds to the
          // list.
          var conflictingPlayer = instance.ConflictingPlayer;
          if (conflictingPlayer == null)
          {
            conflictingPlayer = new global::System.Collections.Generic.List<global::Protos.PlayerResponse>();
          }
          // Saves field number 4 so that consecutive player records are taken in one loop below.
          // TryReadFieldHeader stops at the first header with a different number.
          int num = source.FieldNumber;
          do
          {
            SubItemToken token = ProtoReader.StartSubItem(source);
            // Null tells the nested Read to build a fresh PlayerResponse for each record instead
            // of reusing one.
            global::Protos.PlayerResponse item = Read((global::Protos.PlayerResponse)null, source);
            ProtoReader.EndSubItem(token, source);
            conflictingPlayer.Add(item);
          }
          while (source.TryReadFieldHeader(num));
          break;
        }
        case 5:
        {
          if (instance == null)
          {
            global::Protos.AuthGameCenterResponse created = new global::Protos.AuthGameCenterResponse();
            ProtoReader.NoteObject(created, source);
            instance = created;
          }
          instance.IsFirstFacebookLogin = source.ReadBoolean();
          break;
        }
        default:
        {
          if (instance == null)
          {
            global::Protos.AuthGameCenterResponse created = new global::Protos.AuthGameCenterResponse();
            ProtoReader.NoteObject(created, source);
            instance = created;
          }
          source.AppendExtensionData(instance);
          break;
        }
        }
      }
      // A zero-length response message still returns an empty object.
      if (instance == null)
      {
        global::Protos.AuthGameCenterResponse created = new global::Protos.AuthGameCenterResponse();
        ProtoReader.NoteObject(created, source);
        instance = created;
      }
      return instance;
    }
    /// <summary>
    /// Writes an AuthGoogleRequest. Fields 2 to 10 hold the same properties at the same numbers as
    /// the Game Center request, field 1 carries OauthToken instead of GameCenterId, and field 11
    /// adds AuthCode.
    /// </summary>
    private static void Write(global::Protos.AuthGoogleRequest instance, ProtoWriter dest) {
      if (instance.GetType() != typeof(global::Protos.AuthGoogleRequest)) {
        TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.AuthGoogleRequest), instance.GetType());
      }
      {
        string val = instance.OauthToken;
        if (val != null)
        {
          if (val != "")
          {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(val, dest);
          }
        }
        else
        {
        }
      }
      {
        string val = instance.DevicePlatform;
        if (val != null)
        {
          if (val != "")
          {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(val, dest);
          }
        }
        else
        {
        }
      }
      {
        string val = instance.Language;
        if (val != null)
        {
          if (val != "")
          {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(val, dest);
          }
        }
        else
        {
        }
      }
      {
        global::Protos.BindOption val = instance.BindOption;
        // As in the Game Center writer, BIND_NONE is left out and any other known member is
        // written as its integer value.
        if (val != global::Protos.BindOption.BIND_NONE)
        {
          ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
          switch (val)
          {
          case global::Protos.BindOption.BIND_NEW:
            ProtoWriter.WriteInt32((int) global::Protos.BindOption.BIND_NEW, dest);
            break;
          case global::Protos.BindOption.BIND_EXISTING:
            ProtoWriter.WriteInt32((int) global::Protos.BindOption.BIND_EXISTING, dest);
            break;
          case global::Protos.BindOption.BIND_NONE:
            ProtoWriter.WriteInt32((int) global::Protos.BindOption.BIND_NONE, dest);
            break;
          default:
            // Values outside the three named members go to ThrowEnumException instead of being
            // written.
            ProtoWriter.ThrowEnumException(dest, val);
            break;
          }
        }
      }
      {
        string val = instance.BundleId;
        if (val != null)
        {
          if (val != "")
          {
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            ProtoWriter.WriteString(val, dest);
          }
        }
        else
        {
        }
      }
      {
        string val = instance.PlayerName;
        if (val != null)
        {
          if (val != "")
          {
            ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
            ProtoWriter.WriteString(val, dest);
          }
        }
        else
        {
        }
      }
      {
        string val = instance.GuestId;
        if (val != null)
        {
          if (val != "")
          {
            ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
            ProtoWriter.WriteString(val, dest);
          }
        }
        else
        {
        }
      }
      {
        string val = instance.Region;
        if (val != null)
        {
          if (val != "")
          {
            ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
            ProtoWriter.WriteString(val, dest);
          }
        }
        else
        {
        }
      }
      {
        // FacebookAccessToken stays at field 9 here as well, keeping this layout in line with the
        // Game Center request for fields 2 to 10.
        string val = instance.FacebookAccessToken;
        if (val != null)
        {
          if (val != "")
          {
            ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
            ProtoWriter.WriteString(val, dest);
          }
        }
        else
        {
        }
      }
      {
        string val = instance.SynergyId;
        if (val != null)
        {
          if (val != "")
          {
            ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
            ProtoWriter.WriteString(val, dest);
          }
        }
        else
        {
        }
      }
      {
        // AuthCode is written as field 11 with header (11 << 3) | 2 = 90, that is byte 0x5A,
        // followed by the length and the UTF-8 bytes. Like the other strings, it is skipped when
        // null or empty.
        string val = instance.AuthCode;
        if (val != null)
        {
          if (val != "")
          {
            ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
            ProtoWriter.WriteString(val, dest);
          }
        }
        else
        {
        }
      }
      // Any stored unknown fields are appended after field 11, so they survive a read-then-write
      // cycle.
      ProtoWriter.AppendExtensionData(instance, dest);
    }
  }


#endregion Designer generated code
