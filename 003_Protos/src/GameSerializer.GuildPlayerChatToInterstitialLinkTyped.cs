public sealed partial class GameSerializer : global::ProtoBuf.Meta.TypeModel
{
            /// <summary>
            /// Serializes a GuildPlayerChat as five numbered fields followed by any retained
            /// unknown fields. The field numbers here must match the cases in the Read below,
            /// because the wire carries only numbers, not property names.
            /// </summary>
            private static void Write(global::Protos.GuildPlayerChat obj, global::ProtoBuf.ProtoWriter writer)
            {
                // Only the exact type is accepted. A derived instance is rejected before anything
                // is written, because this routine knows only these five fields and would
                // otherwise drop whatever the subclass adds.
                if(obj.GetType()!=typeof(global::Protos.GuildPlayerChat))
                    global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.GuildPlayerChat), obj.GetType());
                // Text is skipped only when null. An empty string is still written as field 1 with
                // zero length, unlike the string fields of HelpRequest further down, which also
                // skip empty strings.
                var text = obj.Text;
                if (text != null)
                {
                    
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    // WriteString emits the text with a length prefix, which is what the String
                    // wire type in the header announces to the reader.
                    global::ProtoBuf.ProtoWriter.WriteString(text, writer);
                }
                // Time and PlayerLevel have no default check, so they are emitted on every call,
                // even when zero. A zero Time still costs a header byte plus one value byte.
                var time = obj.Time;
                // The long goes out as a plain varint, so small positive values take few bytes
                // while any negative value takes the full ten bytes.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(time, writer);
                var playerName = obj.PlayerName;
                if (playerName != null)
                {
                    
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(playerName, writer);
                }
                var playerLevel = obj.PlayerLevel;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(playerLevel, writer);
                var playerRank = obj.PlayerRank;
                // The header for field 5 is written before the rank is checked, so an undefined
                // rank raises the enum exception with that header already in the stream.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                // Each named rank maps to a fixed wire integer: RankNone 0, Member 1, Leader 2.
                // Any other value, such as an int 7 cast to GuildRank, reaches the default branch
                // and raises an enum exception.
                switch(playerRank)
                {
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, playerRank);
                        break;
                    case global::Protos.GuildRank.RankNone:
                        global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                        break;
                    case global::Protos.GuildRank.Member:
                        global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                        break;
                    case global::Protos.GuildRank.Leader:
                        global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                        break;
                }
                // Fields that an earlier Read could not match to a known number are stored as
                // extension data and written back here, after the known fields, so they survive a
                // read-write round trip through this code.
                global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
            }
            /// <summary>
            /// Fills obj field by field until the reader reports no further header. It merges into
            /// obj when one is passed and creates a fresh instance otherwise; the result is never
            /// null.
            /// </summary>
            private static global::Protos.GuildPlayerChat Read(global::Protos.GuildPlayerChat obj, global::ProtoBuf.ProtoReader reader)
            {
                int num;
                // Fields may arrive in any order and may repeat. For a repeated scalar field the
                // last occurrence wins, because each case simply overwrites the property.
                while((num = reader.ReadFieldHeader()) > 0)
                {
                    switch(num)
                    {
                        case 1:
                            {
                                // The instance is created lazily, on the first field of any kind.
                                // NoteObject registers it with the reader before any property is
                                // set on it.
                                if(obj == null)
                                {
                                    global::Protos.GuildPlayerChat created = new global::Protos.GuildPlayerChat();
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                    obj = created;
                                }
                                // A null from ReadString leaves the current Text untouched, so an
                                // object passed in for merging keeps its earlier value in that
                                // case.
                                var text = reader.ReadString();
                                if(text != null)
                                    obj.Text = text;
                                break;
                            }
                        case 2:
                            {
                                if(obj == null)
                                {
                                    global::Protos.GuildPlayerChat created = new global::Protos.GuildPlayerChat();
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                    obj = created;
                                }
                                // Time is assigned straight from the varint with no range check;
                                // any long is accepted.
                                obj.Time = reader.ReadInt64();
                                break;
                            }
                        case 3:
                            {
                                if(obj == null)
                                {
                                    global::Protos.GuildPlayerChat created = new global::Protos.GuildPlayerChat();
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                    obj = created;
                                }
                                var playerName = reader.ReadString();
                                if(playerName != null)
                                    obj.PlayerName = playerName;
                                break;
                            }
                        case 4:
                            {
                                if(obj == null)
                                {
                                    global::Protos.GuildPlayerChat created = new global::Protos.GuildPlayerChat();
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                    obj = created;
                                }
                                // PlayerLevel takes whatever int arrives, including zero and
                                // negative values; no level range is enforced here.
                                obj.PlayerLevel = reader.ReadInt32();
                                break;
                            }
                        case 5:
                            {
                                if(obj == null)
                                {
                                    global::Protos.GuildPlayerChat created = new global::Protos.GuildPlayerChat();
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                    obj = created;
                                }
                                // The rank arrives as a raw int and is mapped back through the
                                // same table used when writing. For example, 2 becomes Leader,
                                // while 3 or -1 raises an exception. An unknown rank therefore
                                // fails the whole read instead of being kept as extension data.
                                var new_val = reader.ReadInt32();
                                switch (new_val)
                                {
                                    default:
                                        reader.ThrowEnumException(typeof(global::Protos.GuildRank), new_val);
                                        break;
                                    case 0: obj.PlayerRank = global::Protos.GuildRank.RankNone; break;
                                    case 1: obj.PlayerRank = global::Protos.GuildRank.Member; break;
                                    case 2: obj.PlayerRank = global::Protos.GuildRank.Leader; break;
                                }
                                break;
                            }
                        // Any field number other than 1 to 5 is copied into obj's extension data
                        // instead of being discarded. This is what lets Write re-emit it later
                        // through AppendExtensionData.
                        default:
                            {
                                if(obj == null)
                                {
                                    global::Protos.GuildPlayerChat created = new global::Protos.GuildPlayerChat();
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                    obj = created;
                                }
                                reader.AppendExtensionData(obj);
                                break;
                            }
                    } // switch
                } // while
                // A message with no fields at all still yields a new, registered instance, so a
                // caller passing null always gets an object back unless an exception is raised.
                if(obj == null)
                {
                    global::Protos.GuildPlayerChat created = new global::Protos.GuildPlayerChat();
                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                return obj;
            }
        
            /// <summary>
            /// Writes a bare GuildRank as field 1 of an enclosing message, using the same 0 to 2
            /// table as the PlayerRank field above. Keeping both tables identical keeps a
            /// standalone rank and an embedded rank equal on the wire.
            /// </summary>
            private static void Write(global::Protos.GuildRank obj, global::ProtoBuf.ProtoWriter writer)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                switch(obj)
                {
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                        break;
                    case global::Protos.GuildRank.RankNone:
                        global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                        break;
                    case global::Protos.GuildRank.Member:
                        global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                        break;
                    case global::Protos.GuildRank.Leader:
                        global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                        break;
                }
            }
            /// <summary>
            /// The incoming value is never used: the result starts at the enum's default and is
            /// replaced by the mapped member. Only the varint is read here; reading the field
            /// header is left to the caller.
            /// </summary>
            private static global::Protos.GuildRank Read(global::Protos.GuildRank value, global::ProtoBuf.ProtoReader reader)
            {
                var result = default(global::Protos.GuildRank);
                var new_val = reader.ReadInt32();
                switch (new_val)
                {
                    default:
                        // An integer outside 0 to 2 raises the enum exception; the result is
                        // returned normally only through the mapped cases.
                        reader.ThrowEnumException(typeof(global::Protos.GuildRank), new_val);
                        break;
                    case 0: result = global::Protos.GuildRank.RankNone; break;
                    case 1: result = global::Protos.GuildRank.Member; break;
                    case 2: result = global::Protos.GuildRank.Leader; break;
                }
                return result;
            }
            /// <summary>
            /// The wire values run from 0 to 20 in the order of the cases below, one integer per
            /// response code, 21 in all. Renumbering an existing code changes what older readers
            /// decode, and a new code needs both a case here and a case in Read.
            /// </summary>
            private static void Write(global::Protos.GuildResponseCode obj, global::ProtoBuf.ProtoWriter writer)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                switch(obj)
                {
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                        break;
                    // For example, GUILDNAMENOTUNIQUE goes out as 4 and UserNameNotFound goes out
                    // as 10, each behind the field-1 header written above.
                    case global::Protos.GuildResponseCode.Success:
                        global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                        break;
                    case global::Protos.GuildResponseCode.InsufficientFundsToCreate:
                        global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                        break;
                    case global::Protos.GuildResponseCode.BadName:
                        global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                        break;
                    case global::Protos.GuildResponseCode.BadMotto:
                        global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                        break;
                    case global::Protos.GuildResponseCode.GUILDNAMENOTUNIQUE:
                        global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                        break;
                    case global::Protos.GuildResponseCode.InsufficientLevel:
                        global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                        break;
                    case global::Protos.GuildResponseCode.InsufficientPower:
                        global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                        break;
                    case global::Protos.GuildResponseCode.UserHasGuild:
                        global::ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                        break;
                    case global::Protos.GuildResponseCode.UserHasNoGuild:
                        global::ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                        break;
                    case global::Protos.GuildResponseCode.ALREADYREQUESTEDJOIN:
                        global::ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                        break;
                    case global::Protos.GuildResponseCode.UserNameNotFound:
                        global::ProtoBuf.ProtoWriter.WriteInt32(10, writer);
                        break;
                    case global::Protos.GuildResponseCode.RankInsufficient:
                        global::ProtoBuf.ProtoWriter.WriteInt32(11, writer);
                        break;
                    case global::Protos.GuildResponseCode.RankInvalid:
                        global::ProtoBuf.ProtoWriter.WriteInt32(12, writer);
                        break;
                    case global::Protos.GuildResponseCode.CannotDemoteLeader:
                        global::ProtoBuf.ProtoWriter.WriteInt32(13, writer);
                        break;
                    case global::Protos.GuildResponseCode.CannotPromoteToLeader:
                        global::ProtoBuf.ProtoWriter.WriteInt32(14, writer);
                        break;
                    case global::Protos.GuildResponseCode.CannotPromoteExistingLeader:
                        global::ProtoBuf.ProtoWriter.WriteInt32(15, writer);
                        break;
                    case global::Protos.GuildResponseCode.CannotKickLeader:
                        global::ProtoBuf.ProtoWriter.WriteInt32(16, writer);
                        break;
                    case global::Protos.GuildResponseCode.CannotKickSelf:
                        global::ProtoBuf.ProtoWriter.WriteInt32(17, writer);
                        break;
                    case global::Protos.GuildResponseCode.LeaveLeaderCannotForce:
                        global::ProtoBuf.ProtoWriter.WriteInt32(18, writer);
                        break;
                    case global::Protos.GuildResponseCode.ConfigInvalid:
                        global::ProtoBuf.ProtoWriter.WriteInt32(19, writer);
                        break;
                    case global::Protos.GuildResponseCode.OtherError:
                        global::ProtoBuf.ProtoWriter.WriteInt32(20, writer);
                        break;
                }
            }
            /// <summary>
            /// Reverses the writer's table one integer at a time. The two switches are kept
            /// separately, so both must change together. For example, writing CannotKickSelf sends
            /// 17, and case 17 here maps it back to CannotKickSelf.
            /// </summary>
            private static global::Protos.GuildResponseCode Read(global::Protos.GuildResponseCode value, global::ProtoBuf.ProtoReader reader)
            {
                var result = default(global::Protos.GuildResponseCode);
                var new_val = reader.ReadInt32();
                switch (new_val)
                {
                    default:
                        // A negative value or a value above 20 raises the enum exception. A reader
                        // built from this table therefore fails on any code added later by a
                        // sender rather than passing it through.
                        reader.ThrowEnumException(typeof(global::Protos.GuildResponseCode), new_val);
                        break;
                    case 0: result = global::Protos.GuildResponseCode.Success; break;
                    case 1: result = global::Protos.GuildResponseCode.InsufficientFundsToCreate; break;
                    case 2: result = global::Protos.GuildResponseCode.BadName; break;
                    case 3: result = global::Protos.GuildResponseCode.BadMotto; break;
                    case 4: result = global::Protos.GuildResponseCode.GUILDNAMENOTUNIQUE; break;
                    case 5: result = global::Protos.GuildResponseCode.InsufficientLevel; break;
                    case 6: result = global::Protos.GuildResponseCode.InsufficientPower; break;
                    case 7: result = global::Protos.GuildResponseCode.UserHasGuild; break;
                    case 8: result = global::Protos.GuildResponseCode.UserHasNoGuild; break;
                    case 9: result = global::Protos.GuildResponseCode.ALREADYREQUESTEDJOIN; break;
                    case 10: result = global::Protos.GuildResponseCode.UserNameNotFound; break;
                    case 11: result = global::Protos.GuildResponseCode.RankInsufficient; break;
                    case 12: result = global::Protos.GuildResponseCode.RankInvalid; break;
                    case 13: result = global::Protos.GuildResponseCode.CannotDemoteLeader; break;
                    case 14: result = global::Protos.GuildResponseCode.CannotPromoteToLeader; break;
                    case 15: result = global::Protos.GuildResponseCode.CannotPromoteExistingLeader; break;
                    case 16: result = global::Protos.GuildResponseCode.CannotKickLeader; break;
                    case 17: result = global::Protos.GuildResponseCode.CannotKickSelf; break;
                    case 18: result = global::Protos.GuildResponseCode.LeaveLeaderCannotForce; break;
                    case 19: result = global::Protos.GuildResponseCode.ConfigInvalid; break;
                    case 20: result = global::Protos.GuildResponseCode.OtherError; break;
                }
                return result;
            }
            /// <summary>
            /// GuildStatus uses the wire values 0 to 3 in the order Idle, BattleReady,
            /// FightInProgress and Victory, again written as field 1.
            /// </summary>
            private static void Write(global::Protos.GuildStatus obj, global::ProtoBuf.ProtoWriter writer)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                switch(obj)
                {
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                        break;
                    case global::Protos.GuildStatus.Idle:
                        global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                        break;
                    case global::Protos.GuildStatus.BattleReady:
                        global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                        break;
                    case global::Protos.GuildStatus.FightInProgress:
                        global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                        break;
                    case global::Protos.GuildStatus.Victory:
                        global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                        break;
                }
            }
            /// <summary>
            /// Mirrors the GuildStatus writer. The value argument is ignored, and any integer other
            /// than 0 to 3 raises an enum exception.
            /// </summary>
            private static global::Protos.GuildStatus Read(global::Protos.GuildStatus value, global::ProtoBuf.ProtoReader reader)
            {
                var result = default(global::Protos.GuildStatus);
                var new_val = reader.ReadInt32();
                switch (new_val)
                {
                    default:
                        reader.ThrowEnumException(typeof(global::Protos.GuildStatus), new_val);
                        break;
                    case 0: result = global::Protos.GuildStatus.Idle; break;
                    case 1: result = global::Protos.GuildStatus.BattleReady; break;
                    case 2: result = global::Protos.GuildStatus.FightInProgress; break;
                    case 3: result = global::Protos.GuildStatus.Victory; break;
                }
                return result;
            }
            /// <summary>
            /// Serializes a help request. Unlike GuildPlayerChat, its string fields are omitted
            /// when null or empty, so a reader cannot tell an empty Email from a missing one.
            /// </summary>
            private static void Write(global::Protos.HelpRequest obj, global::ProtoBuf.ProtoWriter writer)
            {
                if(obj.GetType()!=typeof(global::Protos.HelpRequest))
                    global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.HelpRequest), obj.GetType());
                var email = obj.Email;
                // For a string this test passes only when the value is non-null and non-empty. For
                // example, "a" is written, while an empty or null Email produces no bytes at all.
                if (email is object && (!(email is string) || (string)(object)email != ""))
                {
                    
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(email, writer);
                }
                var description = obj.Description;
                if (description is object && (!(description is string) || (string)(object)description != ""))
                {
                    
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(description, writer);
                }
                var clientSpecs = obj.ClientSpecs;
                // The nested ClientSpecs is written only when present. It goes out as
                // length-delimited field 3, and its body is produced by the Write overload that
                // matches its type.
                if (clientSpecs != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    // StartSubItem returns a token that EndSubItem needs in order to close the
                    // nested message's length framing. The inner Write must run between the two
                    // calls, and the token must be passed back unchanged.
                    var token = global::ProtoBuf.ProtoWriter.StartSubItem(clientSpecs, writer);
                    Write(clientSpecs, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
                var issueType = obj.IssueType;
                if (issueType is object && (!(issueType is string) || (string)(object)issueType != ""))
                {
                    
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(issueType, writer);
                }
                global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
            }
            /// <summary>
            /// Reads a help request, creating it on the first field when none is passed. Like the
            /// other readers here, it returns a non-null object.
            /// </summary>
            private static global::Protos.HelpRequest Read(global::Protos.HelpRequest obj, global::ProtoBuf.ProtoReader reader)
            {
                int num;
                while((num = reader.ReadFieldHeader()) > 0)
                {
                    switch(num)
                    {
                        case 1:
                            {
                                if(obj == null)
                                {
                                    global::Protos.HelpRequest created = new global::Protos.HelpRequest();
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                    obj = created;
                                }
                                var email = reader.ReadString();
                                if(email != null)
                                    obj.Email = email;
                                break;
                            }
                        case 2:
                            {
                                if(obj == null)
                                {
                                    global::Protos.HelpRequest created = new global::Protos.HelpRequest();
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                    obj = created;
                                }
                                var description = reader.ReadString();
                                if(description != null)
                                    obj.Description = description;
                                break;
                            }
                        case 3:
                            {
                                if(obj == null)
                                {
                                    global::Protos.HelpRequest created = new global::Protos.HelpRequest();
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                    obj = created;
                                }
                                // The current ClientSpecs, possibly null, is handed to the nested
                                // Read as its starting object. The result is assigned back only
                                // when it is non-null.
                                var clientSpecs = obj.ClientSpecs;
                                // The token limits the nested read to the length of field 3, so
                                // the inner loop stops at the end of that payload instead of
                                // consuming the outer message's remaining fields.
                                var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var readClientSpecs = Read(clientSpecs, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                if(readClientSpecs != null)
                                    obj.ClientSpecs = readClientSpecs;
                                break;
                            }
                        case 4:
                            {
                                if(obj == null)
                                {
                                    global::Protos.HelpRequest created = new global::Protos.HelpRequest();
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                    obj = created;
                                }
                                var issueType = reader.ReadString();
                                if(issueType != null)
                                    obj.IssueType = issueType;
                                break;
                            }
                        default:
                            {
                                if(obj == null)
                                {
                                    global::Protos.HelpRequest created = new global::Protos.HelpRequest();
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                    obj = created;
                                }
                                reader.AppendExtensionData(obj);
                                break;
                            }
                    } // switch
                } // while
                if(obj == null)
                {
                    global::Protos.HelpRequest created = new global::Protos.HelpRequest();
                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                return obj;
            }
        
            /// <summary>
            /// HelpResponse has no known fields, so writing one emits only the extension data it
            /// carries, if any, after the exact-type check.
            /// </summary>
            private static void Write(global::Protos.HelpResponse obj, global::ProtoBuf.ProtoWriter writer)
            {
                if(obj.GetType()!=typeof(global::Protos.HelpResponse))
                    global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.HelpResponse), obj.GetType());
                global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
            }
            /// <summary>
            /// Every field number falls into the default branch and is stored as extension data.
            /// The message can therefore pass through this code and be written again unchanged,
            /// even though none of its contents are interpreted here.
            /// </summary>
            private static global::Protos.HelpResponse Read(global::Protos.HelpResponse obj, global::ProtoBuf.ProtoReader reader)
            {
                int num;
                while((num = reader.ReadFieldHeader()) > 0)
                {
                    switch(num)
                    {
                        default:
                            {
                                if(obj == null)
                                {
                                    global::Protos.HelpResponse created = new global::Protos.HelpResponse();
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                    obj = created;
                                }
                                reader.AppendExtensionData(obj);
                                break;
                            }
                    } // switch
                } // while
                if(obj == null)
                {
                    global::Protos.HelpResponse created = new global::Protos.HelpResponse();
                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                return obj;
            }
        
            /// <summary>
            /// The colour channels R, G and B go out as plain varints on fields 1 to 3, and any
            /// channel equal to zero is left out entirely.
            /// </summary>
            private static void Write(global::Protos.HighlightColor obj, global::ProtoBuf.ProtoWriter writer)
            {
                if(obj.GetType()!=typeof(global::Protos.HighlightColor))
                    global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.HighlightColor), obj.GetType());
                var r = obj.R;
                // For example, R 255, G 0 and B 128 write fields 1 and 3 only; when read back, G
                // is never assigned and keeps whatever value a new instance starts with. No bounds
                // are applied, so a negative channel is written as it is and takes ten bytes.
                if (r != 0)
                {
                    
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(r, writer);
                }
                var g = obj.G;
                if (g != 0)
                {
                    
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(g, writer);
                }
                var b = obj.B;
                if (b != 0)
                {
                    
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(b, writer);
                }
                global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
            }
            /// <summary>
            /// Each channel is assigned directly from its varint in whatever order the fields
            /// arrive, and channels absent from the stream are not touched.
            /// </summary>
            private static global::Protos.HighlightColor Read(global::Protos.HighlightColor obj, global::ProtoBuf.ProtoReader reader)
            {
                int num;
                while((num = reader.ReadFieldHeader()) > 0)
                {
                    switch(num)
                    {
                        case 1:
                            {
                                if(obj == null)
                                {
                                    global::Protos.HighlightColor created = new global::Protos.HighlightColor();
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                    obj = created;
                                }
                                obj.R = reader.ReadInt32();
                                break;
                            }
                        case 2:
                            {
                                if(obj == null)
                                {
                                    global::Protos.HighlightColor created = new global::Protos.HighlightColor();
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                    obj = created;
                                }
                                obj.G = reader.ReadInt32();
                                break;
                            }
                        case 3:
                            {
                                if(obj == null)
                                {
                                    global::Protos.HighlightColor created = new global::Protos.HighlightColor();
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                    obj = created;
                                }
                                obj.B = reader.ReadInt32();
                                break;
                            }
                        default:
                            {
                                if(obj == null)
                                {
                                    global::Protos.HighlightColor created = new global::Protos.HighlightColor();
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                    obj = created;
                                }
                                reader.AppendExtensionData(obj);
                                break;
                            }
                    } // switch
                } // while
                if(obj == null)
                {
                    global::Protos.HighlightColor created = new global::Protos.HighlightColor();
                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                return obj;
            }
        
            /// <summary>
            /// LevelDelta is omitted when it equals 1 rather than 0. For example, a delta of 3
            /// writes field 1 with value 3, while a delta of 1 writes no field at all.
            /// </summary>
            private static void Write(global::Protos.IncreaseSquadLevelRequest obj, global::ProtoBuf.ProtoWriter writer)
            {
                if(obj.GetType()!=typeof(global::Protos.IncreaseSquadLevelRequest))
                    global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.IncreaseSquadLevelRequest), obj.GetType());
                var levelDelta = obj.LevelDelta;
                // Because 1 is never written, a receiver that sees no field 1 has to treat the
                // delta as 1. Read below does not set the property in that case, so the round trip
                // holds only if a new instance already holds 1.
                if (levelDelta != 1)
                {
                    
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(levelDelta, writer);
                }
                global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
            }
            /// <summary>
            /// Reads the level delta exactly as sent, including zero and negative values, and
            /// routes every other field number into extension data.
            /// </summary>
            private static global::Protos.IncreaseSquadLevelRequest Read(global::Protos.IncreaseSquadLevelRequest obj, global::ProtoBuf.ProtoReader reader)
            {
                int num;
                while((num = reader.ReadFieldHeader()) > 0)
                {
                    switch(num)
                    {
                        case 1:
                            {
                                if(obj == null)
                                {
                                    global::Protos.IncreaseSquadLevelRequest created = new global::Protos.IncreaseSquadLevelRequest();
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                    obj = created;
                                }
                                obj.LevelDelta = reader.ReadInt32();
                                break;
                            }
                        default:
                            {
                                if(obj == null)
                                {
                                    global::Protos.IncreaseSquadLevelRequest created = new global::Protos.IncreaseSquadLevelRequest();
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                    obj = created;
                                }
                                reader.AppendExtensionData(obj);
                                break;
                            }
                    } // switch
                } // while
                if(obj == null)
                {
                    global::Protos.IncreaseSquadLevelRequest created = new global::Protos.IncreaseSquadLevelRequest();
                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                return obj;
            }
        
            /// <summary>
            /// Initiative values Player, Enemy and PassiveMatch are written as 0, 1 and 2 inside
            /// field 1. Any other value raises an enum exception after the header has been written.
            /// </summary>
            private static void Write(global::Protos.Initiative obj, global::ProtoBuf.ProtoWriter writer)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                switch(obj)
                {
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                        break;
                    case global::Protos.Initiative.Player:
                        global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                        break;
                    case global::Protos.Initiative.Enemy:
                        global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                        break;
                    case global::Protos.Initiative.PassiveMatch:
                        global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                        break;
                }
            }
            /// <summary>
            /// Mirrors the Initiative writer: 0 to 2 map back to members, and anything else raises
            /// an enum exception. The value argument is ignored.
            /// </summary>
            private static global::Protos.Initiative Read(global::Protos.Initiative value, global::ProtoBuf.ProtoReader reader)
            {
                var result = default(global::Protos.Initiative);
                var new_val = reader.ReadInt32();
                switch (new_val)
                {
                    default:
                        reader.ThrowEnumException(typeof(global::Protos.Initiative), new_val);
                        break;
                    case 0: result = global::Protos.Initiative.Player; break;
                    case 1: result = global::Protos.Initiative.Enemy; break;
                    case 2: result = global::Protos.Initiative.PassiveMatch; break;
                }
                return result;
            }
            /// <summary>
            /// Serializes announcement content as three optional strings, skipped when null or
            /// empty, plus a repeated string list on field 3.
            /// </summary>
            private static void Write(global::Protos.InterstitialAnnouncementContent obj, global::ProtoBuf.ProtoWriter writer)
            {
                if(obj.GetType()!=typeof(global::Protos.InterstitialAnnouncementContent))
                    global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Protos.InterstitialAnnouncementContent), obj.GetType());
                var type = obj.Type;
                if (type is object && (!(type is string) || (string)(object)type != ""))
                {
                    
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(type, writer);
                }
                var data = obj.Data;
                if (data is object && (!(data is string) || (string)(object)data != ""))
                {
                    
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(data, writer);
                }
                var listData = obj.ListData;
                // The list is written unpacked, with one field-3 header per item, in list order. A
                // null list and an empty list both produce no bytes. Empty strings inside the list
                // are still written, unlike the single string fields.
                if (listData is object)
                {
                    foreach (var item in listData)
                    {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.ProtoWriter.WriteString(item, writer);
                    }
                }
                var modifier = obj.Modifier;
                if (modifier is object && (!(modifier is string) || (string)(object)modifier != ""))
                {
                    
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(modifier, writer);
                }
                global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
            }
            /// <summary>
            /// Reads announcement content. Each single string is assigned only when the reader
            /// returns one, and field-3 entries are collected into a list.
            /// </summary>
            private static global::Protos.InterstitialAnnouncementContent Read(global::Protos.InterstitialAnnouncementContent obj, global::ProtoBuf.ProtoReader reader)
            {
                int num;
                while((num = reader.ReadFieldHeader()) > 0)
                {
                    switch(num)
                    {
                        case 1:
                            {
                                if(obj == null)
                                {
                                    global::Protos.InterstitialAnnouncementContent created = new global::Protos.InterstitialAnnouncementContent();
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                    obj = created;
                                }
                                var type = reader.ReadString();
                                if(type != null)
                                    obj.Type = type;
                                break;
                            }
                        case 2:
                            {
                                if(obj == null)
                                {
                                    global::Protos.InterstitialAnnouncementContent created = new global::Protos.InterstitialAnnouncementContent();
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                    obj = created;
                                }
                                var data = reader.ReadString();
                                if(data != null)
                                    obj.Data = data;
                                break;
                            }
                        case 3:
                            {
                                if(obj == null)
                                {
                                    global::Protos.InterstitialAnnouncementContent created = new global::Protos.InterstitialAnnouncementContent();
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                    obj = created;
                                }
                                // The list is taken from obj, and a new one is built only when obj
                                // has none. Entries are added and never replaced, so reading into
                                // an object that already has items extends its current list.
                                var listData = obj.ListData;
                                if (listData == null)
                                {
                                    listData = new global::System.Collections.Generic.List<string>();
                                }
                                // One entry is read, then reading continues while the next header
                                // carries the same field number. Three consecutive field-3 entries
                                // are taken in a single pass through this case; entries separated
                                // by another field bring the loop back here later.
                                var fieldNumber = reader.FieldNumber;
                                do
                                {
                                    listData.Add(reader.ReadString());
                                }
                                while(reader.TryReadFieldHeader(fieldNumber));
                                break;
                            }
                        case 4:
                            {
                                if(obj == null)
                                {
                                    global::Protos.InterstitialAnnouncementContent created = new global::Protos.InterstitialAnnouncementContent();
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                    obj = created;
                                }
                                var modifier = reader.ReadString();
                                if(modifier != null)
                                    obj.Modifier = modifier;
                                break;
                            }
                        default:
                            {
                                if(obj == null)
                                {
                                    global::Protos.InterstitialAnnouncementContent created = new global::Protos.InterstitialAnnouncementContent();
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                    obj = created;
                                }
                                reader.AppendExtensionData(obj);
                                break;
                            }
                    } // switch
                } // while
                if(obj == null)
                {
                    global::Protos.InterstitialAnnouncementContent created = new global::Protos.InterstitialAnnouncementContent();
                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                return obj;
            }
        
            /// <summary>
            /// Link types IltWeb, IltPerson, IltSquad and IltDeck are written as 0 to 3 inside
            /// field 1, the same scheme as the other enum writers in this class.
            /// </summary>
            private static void Write(global::Protos.InterstitialLinkTyped obj, global::ProtoBuf.ProtoWriter writer)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                switch(obj)
                {
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                        break;
                    case global::Protos.InterstitialLinkTyped.IltWeb:
                        global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                        break;
                    case global::Protos.InterstitialLinkTyped.IltPerson:
                        global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                        break;
                    case global::Protos.InterstitialLinkTyped.IltSquad:
                        global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                        break;
                    case global::Protos.InterstitialLinkTyped.IltDeck:
                        global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                        break;
                }
            }
            /// <summary>
            /// Mirrors the link-type writer. It reads only the varint, ignores the value argument
            /// and raises an enum exception for anything outside 0 to 3.
            /// </summary>
            private static global::Protos.InterstitialLinkTyped Read(global::Protos.InterstitialLinkTyped value, global::ProtoBuf.ProtoReader reader)
            {
                var result = default(global::Protos.InterstitialLinkTyped);
                var new_val = reader.ReadInt32();
                switch (new_val)
                {
                    default:
                        reader.ThrowEnumException(typeof(global::Protos.InterstitialLinkTyped), new_val);
                        break;
                    case 0: result = global::Protos.InterstitialLinkTyped.IltWeb; break;
                    case 1: result = global::Protos.InterstitialLinkTyped.IltPerson; break;
                    case 2: result = global::Protos.InterstitialLinkTyped.IltSquad; break;
                    case 3: result = global::Protos.InterstitialLinkTyped.IltDeck; break;
                }
                return result;
            }
}
