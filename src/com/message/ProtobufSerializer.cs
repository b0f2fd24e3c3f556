/*
 * Serializes and deserializes twenty-three message types and five enums in the protobuf wire
 * format, with one Write and one Read overload per type, chosen by an integer key instead of
 * reflection. The TypeModel base class asks GetKeyImpl for a type's key, which comes from the
 * knownTypes table filled once by the static constructor. It then passes that key to Serialize or
 * Deserialize, whose switches cast the object and call the matching overload. Message writers skip
 * most scalars at their zero or empty value and re-emit stored unknown fields, while message
 * readers merge into a given instance or build one lazily. Enum overloads map members to fixed
 * wire numbers and throw on anything unlisted.
 */
using ProtoBuf.Meta;
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace com.message
{
    /// <summary>
    /// Maps each message and enum type to a fixed integer key and serializes by switching on that
    /// key, so no reflection is used at run time. Keys 0 to 27 must agree across the static
    /// constructor, Serialize and Deserialize. A type missing from one of them is dispatched to the
    /// wrong method or not handled at all.
    /// </summary>
    public sealed class ProtobufSerializer : TypeModel
    {
        /// <summary>
        /// Maps each type to its key. It is filled in the static constructor and only read
        /// afterwards.
        /// </summary>
        private static readonly Dictionary<Type,int> knownTypes;
        /// <summary>
        /// Writes field 1 (accountID). An instance with no accountID encodes to its extension data
        /// only, possibly zero bytes.
        /// </summary>
        private static void Write(proto.AccountMsg.AccountDataReq value, ProtoWriter writer)
        {
            // Only the exact type is accepted. A subclass's own members would not be written, so a
            // subclass is rejected with an exception instead of being silently written as the base
            // type. The same check opens every message Write below.
            if (value.GetType() != typeof(proto.AccountMsg.AccountDataReq)) TypeModel.ThrowUnexpectedSubtype(typeof(proto.AccountMsg.AccountDataReq), value.GetType());
            {
                // The member is read once into a local, so the null-or-empty test and the write
                // below use the same value. Every field of every message Write in this class
                // follows this local-copy shape, including the lists, which are copied into a
                // local named list before the null test.
                string val = value.accountID;
                // Null and empty both mean "omit". The reader leaves an absent field at the value
                // the constructor gave it, so null and "" cannot be told apart after a round trip.
                // The value only comes back unchanged when the constructor default is itself null
                // or "".
                if (((val != null) && !(val == "")))
                {
                    // The header byte is (1 << 3) | 2 = 0x0A, meaning field 1, length-delimited.
                    // WriteString then adds the UTF-8 byte length as a varint and the bytes, so
                    // "ab" becomes 0A 02 61 62.
                    ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(val, writer);
                }
            }
            // Re-emits, after the known fields, any fields that an earlier Read did not recognise
            // and stored on the object. Without this step, a message passed through unchanged
            // would lose fields it does not know.
            ProtoWriter.AppendExtensionData((IExtensible)value, writer);
        }
        /// <summary>
        /// Reads into value when one is given, merging: fields absent from the input keep their
        /// current values. With null, the instance is created on the first field, or at the end if
        /// the input has no fields.
        /// </summary>
        private static proto.AccountMsg.AccountDataReq Read(proto.AccountMsg.AccountDataReq value, ProtoReader reader)
        {
            // field holds the number from the most recent header. Inside the switch it is always
            // at least 1, because the loop condition stops on 0 before the switch runs.
            int field;
            // ReadFieldHeader returns 0 at the end of the message or sub-item, which ends the
            // loop. Fields may arrive in any order and may repeat; for a scalar field the last
            // occurrence wins.
            while ((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                // Field 1 is the only number with a case, and it matches the 0x0A header that
                // Write emits. ReadString expects the length-delimited wire type announced by that
                // header and reads the length prefix and then that many bytes of text.
                case 1:
                    // The instance is created lazily so that an instance passed in is filled
                    // rather than replaced.
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountDataReq tmp = new proto.AccountMsg.AccountDataReq();
                        // Records the new instance with the reader before any field is assigned to
                        // it.
                        ProtoReader.NoteObject(tmp, reader);
                        // From here on value is non-null, so later fields in the same input reuse
                        // this instance. The same null test heads every case, so whichever field
                        // arrives first creates the object, and it is created at most once per
                        // call.
                        value = tmp;
                    }
                    {
                        // Each case wraps its locals in braces so that the name tmp can be reused
                        // for a new instance in one block and for the read value in the next
                        // without clashing.
                        string tmp = reader.ReadString();
                        // A null result leaves the current accountID in place.
                        if (tmp != null) value.accountID = tmp;
                    }
                    break;
                // Unknown field numbers are not skipped. Their raw bytes are kept as extension
                // data on the object and written back out by Write.
                default:
                    // Unknown fields also force an instance to exist, because the extension data
                    // they are stored in has to live on an object. An input made only of unknown
                    // fields therefore still returns a new instance that carries them.
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountDataReq tmp = new proto.AccountMsg.AccountDataReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    // Consumes the whole current field, payload included, so the next
                    // ReadFieldHeader starts at the following field. The (IExtensible) cast
                    // requires every message type handled here to implement that interface; the
                    // same cast appears in each Write, where AppendExtensionData is called.
                    reader.AppendExtensionData((IExtensible)value);
                    break;
            }
            // This branch is reached when the input held no fields at all, for example zero bytes.
            // An empty message still yields a fresh default instance, so the method never returns
            // null.
            if (((object)value) == null)
            {
                proto.AccountMsg.AccountDataReq tmp = new proto.AccountMsg.AccountDataReq();
                // NoteObject is called on this fallback path too. Since each path creates at most
                // one instance and notes it straight away, every object this method builds is
                // registered with the reader exactly once.
                ProtoReader.NoteObject(tmp, reader);
                value = tmp;
            }
            // When value was non-null on entry, the returned reference is that same object,
            // updated in place, so a caller merging into an existing message can rely on its own
            // reference. When null was passed, the return value is the only way to reach the new
            // instance.
            return value;
        }
        /// <summary>
        /// Writes fields 1 to 10 in ascending order. Every int equal to 0 and every null or empty
        /// string is omitted, so a default response encodes to no bytes apart from any extension
        /// data.
        /// </summary>
        private static void Write(proto.AccountMsg.AccountDataRes value, ProtoWriter writer)
        {
            // value must not be null here. GetType on a null reference throws
            // NullReferenceException before the subtype test can run, and the cast in Serialize
            // lets a null through, so every message Write relies on the caller passing a real
            // instance.
            if (value.GetType() != typeof(proto.AccountMsg.AccountDataRes)) TypeModel.ThrowUnexpectedSubtype(typeof(proto.AccountMsg.AccountDataRes), value.GetType());
            {
                int val = value.result;
                // Zero is skipped because the reader treats a missing field as "keep the current
                // value". The value therefore round-trips only when the constructor also starts
                // result at 0.
                if (val != 0)
                {
                    // The header is 0x08 (field 1, varint). WriteInt32 uses a plain varint: 300
                    // becomes AC 02, while a negative value such as -1 takes ten bytes because it
                    // is sign-extended to 64 bits.
                    ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            {
                // accountID is field 2 as a string, so its header is (2 << 3) | 2 = 0x12. The text
                // follows with its UTF-8 byte length as a varint, exactly as in AccountDataReq,
                // where the same string sits under field 1.
                string val = value.accountID;
                if (((val != null) && !(val == "")))
                {
                    ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(val, writer);
                }
            }
            {
                // diamonds is field 3 with header 0x18. With result 1, diamonds 50 and every other
                // field at its default, the whole message is 08 01 18 32, four bytes in all,
                // because every zero int and every empty string is left out.
                int val = value.diamonds;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            {
                // vipLevel is field 4 with header 0x20. As with the other ints, a negative level
                // is written as a ten-byte varint, because WriteInt32 sign-extends to 64 bits
                // before encoding.
                int val = value.vipLevel;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            {
                // payCount is field 5 with header 0x28. It is omitted at 0, so a count that drops
                // back to 0 is absent on the wire and the receiving instance keeps whatever value
                // it already had.
                int val = value.payCount;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            {
                // lastJumpID is field 6 with header 0x30, a one-byte header like all the others in
                // this method.
                int val = value.lastJumpID;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            {
                // lastWaitTime and loginTimes are fields 7 and 8, with headers 0x38 and 0x40.
                // Every header up to field 15 fits in one byte, because (15 << 3) | 7 = 127 is
                // still below 128, the point where a varint needs a second byte.
                int val = value.lastWaitTime;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            {
                int val = value.loginTimes;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            {
                // payMoneyCount is a float sent as Fixed32: header (9 << 3) | 5 = 0x4D, then
                // always four little-endian bytes regardless of magnitude. The test is a float
                // comparison, so -0.0 is omitted like 0 and reads back as the constructor's value,
                // while NaN is written.
                float val = value.payMoneyCount;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Fixed32, writer);
                    // 1.5f is 0x3FC00000 in IEEE 754 single precision, so field 9 holding 1.5 goes
                    // out as 4D 00 00 C0 3F. Even a tiny value such as 0.01f costs the full five
                    // bytes, unlike the varint fields.
                    ProtoWriter.WriteSingle(val, writer);
                }
            }
            {
                // activeSale is field 10 with header (10 << 3) | 2 = 0x52, still a single byte. It
                // is the last known field, so it is the last thing written before any extension
                // data.
                string val = value.activeSale;
                if (((val != null) && !(val == "")))
                {
                    ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(val, writer);
                }
            }
            // Extension bytes follow field 10, so an unknown field with a lower number can appear
            // after higher known ones when a message is passed through. The readers accept fields
            // in any order, so this placement does not change what they produce.
            ProtoWriter.AppendExtensionData((IExtensible)value, writer);
        }
        /// <summary>
        /// Follows the same merge rules as the other readers. Fields 1 to 10 are read as Write
        /// sends them, and any other number goes to extension data.
        /// </summary>
        private static proto.AccountMsg.AccountDataRes Read(proto.AccountMsg.AccountDataRes value, ProtoReader reader)
        {
            int field;
            // Same loop shape as AccountDataReq.Read, with cases for fields 1 to 10. The cases run
            // in whatever order the fields arrive in the input, not in the order Write emits them.
            while ((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                // Every case first makes sure an instance exists and then assigns one member. The
                // ten cases differ only in which member they set and which read call they use.
                case 1:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountDataRes tmp = new proto.AccountMsg.AccountDataRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    // Integer fields have no null guard. Whenever field 1 is present it overwrites
                    // result, so a 0 sent by an encoder that writes default values still replaces
                    // a nonzero current value.
                    value.result = reader.ReadInt32();
                    break;
                case 2:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountDataRes tmp = new proto.AccountMsg.AccountDataRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    {
                        string tmp = reader.ReadString();
                        if (tmp != null) value.accountID = tmp;
                    }
                    break;
                case 3:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountDataRes tmp = new proto.AccountMsg.AccountDataRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    // The switch looks only at the field number, not at the wire type in the
                    // header. The ReadInt32 call is therefore the step that meets a field 3
                    // encoded in some other way.
                    value.diamonds = reader.ReadInt32();
                    break;
                case 4:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountDataRes tmp = new proto.AccountMsg.AccountDataRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.vipLevel = reader.ReadInt32();
                    break;
                case 5:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountDataRes tmp = new proto.AccountMsg.AccountDataRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.payCount = reader.ReadInt32();
                    break;
                case 6:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountDataRes tmp = new proto.AccountMsg.AccountDataRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.lastJumpID = reader.ReadInt32();
                    break;
                case 7:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountDataRes tmp = new proto.AccountMsg.AccountDataRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.lastWaitTime = reader.ReadInt32();
                    break;
                case 8:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountDataRes tmp = new proto.AccountMsg.AccountDataRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.loginTimes = reader.ReadInt32();
                    break;
                case 9:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountDataRes tmp = new proto.AccountMsg.AccountDataRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    // ReadSingle expects the four-byte Fixed32 form written above.
                    value.payMoneyCount = reader.ReadSingle();
                    break;
                case 10:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountDataRes tmp = new proto.AccountMsg.AccountDataRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    {
                        string tmp = reader.ReadString();
                        if (tmp != null) value.activeSale = tmp;
                    }
                    break;
                // Any number outside 1 to 10 lands here, including numbers for which this class
                // has no member. Through extension data such fields survive a Read followed by a
                // Write of the same instance.
                default:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountDataRes tmp = new proto.AccountMsg.AccountDataRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    reader.AppendExtensionData((IExtensible)value);
                    break;
            }
            if (((object)value) == null)
            {
                proto.AccountMsg.AccountDataRes tmp = new proto.AccountMsg.AccountDataRes();
                ProtoReader.NoteObject(tmp, reader);
                value = tmp;
            }
            return value;
        }
        /// <summary>
        /// Same layout as AccountDataReq, with only accountID as string field 1. The bytes of the
        /// two are identical, so the key the caller passes decides which type is built.
        /// </summary>
        private static void Write(proto.AccountMsg.AccountInfoReq value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(proto.AccountMsg.AccountInfoReq)) TypeModel.ThrowUnexpectedSubtype(typeof(proto.AccountMsg.AccountInfoReq), value.GetType());
            {
                // Written with header 0x0A followed by the UTF-8 bytes, exactly as AccountDataReq
                // writes its accountID. For "7" the output is 0A 01 37.
                string val = value.accountID;
                if (((val != null) && !(val == "")))
                {
                    ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(val, writer);
                }
            }
            ProtoWriter.AppendExtensionData((IExtensible)value, writer);
        }
        /// <summary>
        /// Reads accountID from field 1; every other field number goes to extension data.
        /// </summary>
        private static proto.AccountMsg.AccountInfoReq Read(proto.AccountMsg.AccountInfoReq value, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                // Bytes written for AccountDataReq or ReportChiftReq parse here without error,
                // because all three types use field 1 as a string. Only the key passed to
                // Deserialize decides which of the three types is built.
                case 1:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountInfoReq tmp = new proto.AccountMsg.AccountInfoReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    {
                        string tmp = reader.ReadString();
                        if (tmp != null) value.accountID = tmp;
                    }
                    break;
                default:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountInfoReq tmp = new proto.AccountMsg.AccountInfoReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    reader.AppendExtensionData((IExtensible)value);
                    break;
            }
            // Zero bytes of input produce a default AccountInfoReq, as they do in every other
            // message reader in this class.
            if (((object)value) == null)
            {
                proto.AccountMsg.AccountInfoReq tmp = new proto.AccountMsg.AccountInfoReq();
                ProtoReader.NoteObject(tmp, reader);
                value = tmp;
            }
            return value;
        }
        /// <summary>
        /// Fields: 1 result, 2 accountID (int), 3 serverList, 4 sessionID.
        /// </summary>
        private static void Write(proto.AccountMsg.AccountInfoRes value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(proto.AccountMsg.AccountInfoRes)) TypeModel.ThrowUnexpectedSubtype(typeof(proto.AccountMsg.AccountInfoRes), value.GetType());
            {
                // Like every int in this class except RootMessage.cmdId, result is omitted at 0.
                // With result 2, accountID 17 and nothing else set, the message is 08 02 10 11.
                int val = value.result;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            {
                // accountID is an int here, sent as a varint, whereas AccountLoginRes sends field
                // 2 as a string. Because the wire types differ, the bytes of one cannot be read as
                // the other.
                int val = value.accountID;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            {
                List<int> list = value.serverList;
                // Each element gets its own header (unpacked), and zeros are written too, unlike
                // the scalar fields. A null list and an empty list both write nothing. For
                // example, [1, 2] becomes 18 01 18 02.
                if (list != null) { foreach (int val in list) { ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer); ProtoWriter.WriteInt32(val, writer); } }
            }
            {
                // sessionID is field 4 with header 0x22, so "abc" becomes 22 03 61 62 63. It is
                // written after all of serverList's elements, because the fields go out in
                // ascending number order.
                string val = value.sessionID;
                if (((val != null) && !(val == "")))
                {
                    ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(val, writer);
                }
            }
            ProtoWriter.AppendExtensionData((IExtensible)value, writer);
        }
        /// <summary>
        /// Reads the four fields of AccountInfoRes. Field 3 may arrive packed or unpacked, and
        /// field 2 must be a varint.
        /// </summary>
        private static proto.AccountMsg.AccountInfoRes Read(proto.AccountMsg.AccountInfoRes value, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                case 1:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountInfoRes tmp = new proto.AccountMsg.AccountInfoRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.result = reader.ReadInt32();
                    break;
                case 2:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountInfoRes tmp = new proto.AccountMsg.AccountInfoRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.accountID = reader.ReadInt32();
                    break;
                case 3:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountInfoRes tmp = new proto.AccountMsg.AccountInfoRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    {
                        // New elements are added after whatever the instance's list already holds.
                        // Reading into an existing instance therefore extends serverList rather
                        // than replacing it, and the list is never cleared before the elements are
                        // added.
                        List<int> tmp = value.serverList;
                        if (tmp == null) tmp = new List<int>();
                        // Both list encodings are accepted. Unpacked, each element has its own
                        // varint header, and TryReadFieldHeader keeps consuming while the next
                        // header is field 3 again. Packed, field 3 arrives once as
                        // length-delimited data holding all the varints, so [1, 2] is 1A 02 01 02.
                        // Write only emits the unpacked form, but either form is read.
                        if (reader.WireType != ProtoBuf.WireType.String)
                        {
                            // The number is saved because TryReadFieldHeader compares the next
                            // header against it. After the first element, headers are consumed
                            // here only while they also say field 3.
                            int fieldNumber = reader.FieldNumber;
                            // The do-while reads one element before testing, because the header
                            // that chose this case already announced it. For 18 01 18 02 the first
                            // ReadInt32 takes 01, TryReadFieldHeader consumes the second 18, and
                            // the next pass takes 02. A following 22 header is not consumed and
                            // goes back to the outer loop.
                            do {tmp.Add(reader.ReadInt32());} while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                           // StartSubItem and EndSubItem bound the reads to the declared length,
                           // so a packed run cannot consume bytes that belong to the following
                           // field.
                           SubItemToken token = ProtoReader.StartSubItem(reader);
                           // HasSubValue returns true while bytes remain before the run's end. It
                           // also sets the wire type that ReadInt32 will use to Variant, since
                           // packed elements carry no headers of their own. A zero-length run, 1A
                           // 00, adds nothing.
                           while (ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) {tmp.Add(reader.ReadInt32());}
                           // EndSubItem returns the reader to the enclosing message's limit, so
                           // the outer loop goes on reading headers after the packed run.
                           ProtoReader.EndSubItem(token, reader);
                        }
                    }
                    break;
                case 4:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountInfoRes tmp = new proto.AccountMsg.AccountInfoRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    {
                        string tmp = reader.ReadString();
                        if (tmp != null) value.sessionID = tmp;
                    }
                    break;
                default:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountInfoRes tmp = new proto.AccountMsg.AccountInfoRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    reader.AppendExtensionData((IExtensible)value);
                    break;
            }
            if (((object)value) == null)
            {
                proto.AccountMsg.AccountInfoRes tmp = new proto.AccountMsg.AccountInfoRes();
                ProtoReader.NoteObject(tmp, reader);
                value = tmp;
            }
            return value;
        }
        /// <summary>
        /// Writes strings in fields 1 to 4: accountID, userName, password and clientRandCode, each
        /// omitted when null or empty.
        /// </summary>
        private static void Write(proto.AccountMsg.AccountLoginReq value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(proto.AccountMsg.AccountLoginReq)) TypeModel.ThrowUnexpectedSubtype(typeof(proto.AccountMsg.AccountLoginReq), value.GetType());
            {
                // The headers for fields 1 to 4 are 0x0A, 0x12, 0x1A and 0x22. With only userName
                // "u" set, the output is 12 01 75.
                string val = value.accountID;
                if (((val != null) && !(val == "")))
                {
                    ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(val, writer);
                }
            }
            {
                string val = value.userName;
                if (((val != null) && !(val == "")))
                {
                    ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(val, writer);
                }
            }
            {
                string val = value.password;
                if (((val != null) && !(val == "")))
                {
                    ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(val, writer);
                }
            }
            {
                string val = value.clientRandCode;
                if (((val != null) && !(val == "")))
                {
                    ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(val, writer);
                }
            }
            ProtoWriter.AppendExtensionData((IExtensible)value, writer);
        }
        /// <summary>
        /// Each of fields 1 to 4 is read as a string, and a repeated field replaces the earlier
        /// value.
        /// </summary>
        private static proto.AccountMsg.AccountLoginReq Read(proto.AccountMsg.AccountLoginReq value, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                // AccountRegisterReq bytes do not line up with these cases by name. There field 1
                // is userName and field 2 is password, so read here they land in accountID and
                // userName, while field 4 lines up as clientRandCode in both.
                case 1:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountLoginReq tmp = new proto.AccountMsg.AccountLoginReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    {
                        string tmp = reader.ReadString();
                        if (tmp != null) value.accountID = tmp;
                    }
                    break;
                case 2:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountLoginReq tmp = new proto.AccountMsg.AccountLoginReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    {
                        string tmp = reader.ReadString();
                        if (tmp != null) value.userName = tmp;
                    }
                    break;
                case 3:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountLoginReq tmp = new proto.AccountMsg.AccountLoginReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    {
                        string tmp = reader.ReadString();
                        if (tmp != null) value.password = tmp;
                    }
                    break;
                case 4:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountLoginReq tmp = new proto.AccountMsg.AccountLoginReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    {
                        string tmp = reader.ReadString();
                        if (tmp != null) value.clientRandCode = tmp;
                    }
                    break;
                default:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountLoginReq tmp = new proto.AccountMsg.AccountLoginReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    reader.AppendExtensionData((IExtensible)value);
                    break;
            }
            if (((object)value) == null)
            {
                proto.AccountMsg.AccountLoginReq tmp = new proto.AccountMsg.AccountLoginReq();
                ProtoReader.NoteObject(tmp, reader);
                value = tmp;
            }
            return value;
        }
        /// <summary>
        /// Uses the same field numbers and list handling as AccountInfoRes, except that accountID
        /// in field 2 is a string.
        /// </summary>
        private static void Write(proto.AccountMsg.AccountLoginRes value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(proto.AccountMsg.AccountLoginRes)) TypeModel.ThrowUnexpectedSubtype(typeof(proto.AccountMsg.AccountLoginRes), value.GetType());
            {
                int val = value.result;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            {
                // Field 2 is written as a string with header 0x12, where AccountInfoRes writes
                // header 0x10 and a varint under the same field number.
                string val = value.accountID;
                if (((val != null) && !(val == "")))
                {
                    ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(val, writer);
                }
            }
            {
                // Uses the same unpacked encoding as AccountInfoRes. Each element gets its own
                // 0x18 header, zeros included, so [0] becomes 18 00 and [5, 300] becomes 18 05 18
                // AC 02.
                List<int> list = value.serverList;
                if (list != null) { foreach (int val in list) { ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer); ProtoWriter.WriteInt32(val, writer); } }
            }
            {
                string val = value.sessionID;
                if (((val != null) && !(val == "")))
                {
                    ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(val, writer);
                }
            }
            ProtoWriter.AppendExtensionData((IExtensible)value, writer);
        }
        /// <summary>
        /// Reads field 2 as a string; a varint sent under field 2 does not match the wire type
        /// ReadString expects.
        /// </summary>
        private static proto.AccountMsg.AccountLoginRes Read(proto.AccountMsg.AccountLoginRes value, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                case 1:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountLoginRes tmp = new proto.AccountMsg.AccountLoginRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.result = reader.ReadInt32();
                    break;
                case 2:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountLoginRes tmp = new proto.AccountMsg.AccountLoginRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    {
                        string tmp = reader.ReadString();
                        if (tmp != null) value.accountID = tmp;
                    }
                    break;
                case 3:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountLoginRes tmp = new proto.AccountMsg.AccountLoginRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    {
                        // As in AccountInfoRes, decoded elements are added after those already in
                        // the instance's list, so several field 3 runs in one input all contribute
                        // elements.
                        List<int> tmp = value.serverList;
                        if (tmp == null) tmp = new List<int>();
                        // Same two encodings as AccountInfoRes. Unpacked elements repeat the field
                        // 3 header, while packed ones arrive as one length-delimited run checked
                        // by HasSubValue.
                        if (reader.WireType != ProtoBuf.WireType.String)
                        {
                            // This is the same do-while as in AccountInfoRes: one element per
                            // header, continuing while the next header is field 3 again.
                            int fieldNumber = reader.FieldNumber;
                            do {tmp.Add(reader.ReadInt32());} while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                           // Limits the packed reads to the run's declared length, so the loop
                           // cannot run into field 4. EndSubItem below restores the outer limit.
                           SubItemToken token = ProtoReader.StartSubItem(reader);
                           while (ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) {tmp.Add(reader.ReadInt32());}
                           ProtoReader.EndSubItem(token, reader);
                        }
                    }
                    break;
                case 4:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountLoginRes tmp = new proto.AccountMsg.AccountLoginRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    {
                        string tmp = reader.ReadString();
                        if (tmp != null) value.sessionID = tmp;
                    }
                    break;
                default:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountLoginRes tmp = new proto.AccountMsg.AccountLoginRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    reader.AppendExtensionData((IExtensible)value);
                    break;
            }
            if (((object)value) == null)
            {
                proto.AccountMsg.AccountLoginRes tmp = new proto.AccountMsg.AccountLoginRes();
                ProtoReader.NoteObject(tmp, reader);
                value = tmp;
            }
            return value;
        }
        /// <summary>
        /// Writes four int fields, 1 to 4, each omitted when it is 0.
        /// </summary>
        private static void Write(proto.AccountMsg.AccountPayRes value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(proto.AccountMsg.AccountPayRes)) TypeModel.ThrowUnexpectedSubtype(typeof(proto.AccountMsg.AccountPayRes), value.GetType());
            {
                // With result 0, addDiamonds 10, diamonds 110 and payCount 2, the output is 10 0A
                // 18 6E 20 02. result is absent because it is 0, so the reader keeps its
                // constructor value for that member.
                int val = value.result;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            {
                int val = value.addDiamonds;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            {
                int val = value.diamonds;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            {
                int val = value.payCount;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            ProtoWriter.AppendExtensionData((IExtensible)value, writer);
        }
        /// <summary>
        /// Each int field takes the last value seen, and a field absent from the input keeps its
        /// current value.
        /// </summary>
        private static proto.AccountMsg.AccountPayRes Read(proto.AccountMsg.AccountPayRes value, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                case 1:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountPayRes tmp = new proto.AccountMsg.AccountPayRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.result = reader.ReadInt32();
                    break;
                case 2:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountPayRes tmp = new proto.AccountMsg.AccountPayRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    // addDiamonds and diamonds are separate fields, 2 and 3, and each is stored as
                    // read. Nothing here checks one against the other.
                    value.addDiamonds = reader.ReadInt32();
                    break;
                case 3:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountPayRes tmp = new proto.AccountMsg.AccountPayRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.diamonds = reader.ReadInt32();
                    break;
                case 4:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountPayRes tmp = new proto.AccountMsg.AccountPayRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.payCount = reader.ReadInt32();
                    break;
                default:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountPayRes tmp = new proto.AccountMsg.AccountPayRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    reader.AppendExtensionData((IExtensible)value);
                    break;
            }
            if (((object)value) == null)
            {
                proto.AccountMsg.AccountPayRes tmp = new proto.AccountMsg.AccountPayRes();
                ProtoReader.NoteObject(tmp, reader);
                value = tmp;
            }
            return value;
        }
        /// <summary>
        /// Writes userName as field 1, password as field 2 and clientRandCode as field 4.
        /// </summary>
        private static void Write(proto.AccountMsg.AccountRegisterReq value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(proto.AccountMsg.AccountRegisterReq)) TypeModel.ThrowUnexpectedSubtype(typeof(proto.AccountMsg.AccountRegisterReq), value.GetType());
            {
                // userName is field 1 here, whereas AccountLoginReq uses field 1 for accountID and
                // field 2 for userName. The two requests therefore cannot be swapped on the wire
                // even though they share member names.
                string val = value.userName;
                if (((val != null) && !(val == "")))
                {
                    ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(val, writer);
                }
            }
            {
                // password is field 2 with header 0x12, written through WriteString like the other
                // string fields.
                string val = value.password;
                if (((val != null) && !(val == "")))
                {
                    ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(val, writer);
                }
            }
            {
                // clientRandCode is field number 4 here, the same number it has in
                // AccountLoginReq, and field number 3 is not used by this message.
                string val = value.clientRandCode;
                if (((val != null) && !(val == "")))
                {
                    ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(val, writer);
                }
            }
            ProtoWriter.AppendExtensionData((IExtensible)value, writer);
        }
        /// <summary>
        /// A field 3 in the input has no case here, so it goes to extension data and is written
        /// back out by Write.
        /// </summary>
        private static proto.AccountMsg.AccountRegisterReq Read(proto.AccountMsg.AccountRegisterReq value, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                case 1:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountRegisterReq tmp = new proto.AccountMsg.AccountRegisterReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    {
                        string tmp = reader.ReadString();
                        if (tmp != null) value.userName = tmp;
                    }
                    break;
                case 2:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountRegisterReq tmp = new proto.AccountMsg.AccountRegisterReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    {
                        string tmp = reader.ReadString();
                        if (tmp != null) value.password = tmp;
                    }
                    break;
                case 4:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountRegisterReq tmp = new proto.AccountMsg.AccountRegisterReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    {
                        string tmp = reader.ReadString();
                        if (tmp != null) value.clientRandCode = tmp;
                    }
                    break;
                default:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountRegisterReq tmp = new proto.AccountMsg.AccountRegisterReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    reader.AppendExtensionData((IExtensible)value);
                    break;
            }
            if (((object)value) == null)
            {
                proto.AccountMsg.AccountRegisterReq tmp = new proto.AccountMsg.AccountRegisterReq();
                ProtoReader.NoteObject(tmp, reader);
                value = tmp;
            }
            return value;
        }
        /// <summary>
        /// Writes result as field 1 (varint) and accountID as field 2 (string).
        /// </summary>
        private static void Write(proto.AccountMsg.AccountRegisterRes value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(proto.AccountMsg.AccountRegisterRes)) TypeModel.ThrowUnexpectedSubtype(typeof(proto.AccountMsg.AccountRegisterRes), value.GetType());
            {
                // With result 3 and accountID "x", the output is 08 03 12 01 78, the same field
                // numbers and wire types that AccountLoginRes uses for its first two fields.
                int val = value.result;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            {
                string val = value.accountID;
                if (((val != null) && !(val == "")))
                {
                    ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(val, writer);
                }
            }
            ProtoWriter.AppendExtensionData((IExtensible)value, writer);
        }
        /// <summary>
        /// Reads result and accountID, and sends everything else to extension data.
        /// </summary>
        private static proto.AccountMsg.AccountRegisterRes Read(proto.AccountMsg.AccountRegisterRes value, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                case 1:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountRegisterRes tmp = new proto.AccountMsg.AccountRegisterRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.result = reader.ReadInt32();
                    break;
                case 2:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountRegisterRes tmp = new proto.AccountMsg.AccountRegisterRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    {
                        string tmp = reader.ReadString();
                        if (tmp != null) value.accountID = tmp;
                    }
                    break;
                default:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.AccountRegisterRes tmp = new proto.AccountMsg.AccountRegisterRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    reader.AppendExtensionData((IExtensible)value);
                    break;
            }
            if (((object)value) == null)
            {
                proto.AccountMsg.AccountRegisterRes tmp = new proto.AccountMsg.AccountRegisterRes();
                ProtoReader.NoteObject(tmp, reader);
                value = tmp;
            }
            return value;
        }
        /// <summary>
        /// Same single-string layout as AccountDataReq, so the two produce identical bytes.
        /// </summary>
        private static void Write(proto.AccountMsg.ReportChiftReq value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(proto.AccountMsg.ReportChiftReq)) TypeModel.ThrowUnexpectedSubtype(typeof(proto.AccountMsg.ReportChiftReq), value.GetType());
            {
                // AccountDataReq and AccountInfoReq use this same layout, so three request types
                // share identical bytes. The key passed to Deserialize is the only thing that
                // tells them apart.
                string val = value.accountID;
                if (((val != null) && !(val == "")))
                {
                    ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(val, writer);
                }
            }
            ProtoWriter.AppendExtensionData((IExtensible)value, writer);
        }
        /// <summary>
        /// Reads accountID from field 1; every other field number goes to extension data.
        /// </summary>
        private static proto.AccountMsg.ReportChiftReq Read(proto.AccountMsg.ReportChiftReq value, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                case 1:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.ReportChiftReq tmp = new proto.AccountMsg.ReportChiftReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    {
                        string tmp = reader.ReadString();
                        if (tmp != null) value.accountID = tmp;
                    }
                    break;
                default:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.ReportChiftReq tmp = new proto.AccountMsg.ReportChiftReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    reader.AppendExtensionData((IExtensible)value);
                    break;
            }
            if (((object)value) == null)
            {
                proto.AccountMsg.ReportChiftReq tmp = new proto.AccountMsg.ReportChiftReq();
                ProtoReader.NoteObject(tmp, reader);
                value = tmp;
            }
            return value;
        }
        /// <summary>
        /// ReqTime is 64-bit and written with WriteInt64, so values beyond the int range survive.
        /// Its header is 0x08.
        /// </summary>
        private static void Write(proto.AccountMsg.ServerTimeReq value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(proto.AccountMsg.ServerTimeReq)) TypeModel.ThrowUnexpectedSubtype(typeof(proto.AccountMsg.ServerTimeReq), value.GetType());
            {
                long val = value.ReqTime;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                    // A positive value takes one varint byte for every 7 bits it needs, so any
                    // value below 2^35 fits in five bytes and the largest positive value needs
                    // nine. A negative ReqTime always takes ten bytes.
                    ProtoWriter.WriteInt64(val, writer);
                }
            }
            {
                // accountID is field 2 as a string here, while ServerTimeResult uses field 2 for
                // serverTime as a varint. A request that carries an accountID therefore has a
                // field 2 whose wire type does not match what ServerTimeResult expects for that
                // number.
                string val = value.accountID;
                if (((val != null) && !(val == "")))
                {
                    ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(val, writer);
                }
            }
            ProtoWriter.AppendExtensionData((IExtensible)value, writer);
        }
        /// <summary>
        /// ReadInt64 reads back the full 64-bit ReqTime.
        /// </summary>
        private static proto.AccountMsg.ServerTimeReq Read(proto.AccountMsg.ServerTimeReq value, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                case 1:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.ServerTimeReq tmp = new proto.AccountMsg.ServerTimeReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.ReqTime = reader.ReadInt64();
                    break;
                case 2:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.ServerTimeReq tmp = new proto.AccountMsg.ServerTimeReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    {
                        string tmp = reader.ReadString();
                        if (tmp != null) value.accountID = tmp;
                    }
                    break;
                default:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.ServerTimeReq tmp = new proto.AccountMsg.ServerTimeReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    reader.AppendExtensionData((IExtensible)value);
                    break;
            }
            if (((object)value) == null)
            {
                proto.AccountMsg.ServerTimeReq tmp = new proto.AccountMsg.ServerTimeReq();
                ProtoReader.NoteObject(tmp, reader);
                value = tmp;
            }
            return value;
        }
        /// <summary>
        /// Both fields are 64-bit varints, with header bytes 0x08 and 0x10. Field 1 has the same
        /// number and type as ServerTimeReq.ReqTime, so a request with no accountID also reads as a
        /// ServerTimeResult with only ReqTime set.
        /// </summary>
        private static void Write(proto.AccountMsg.ServerTimeResult value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(proto.AccountMsg.ServerTimeResult)) TypeModel.ThrowUnexpectedSubtype(typeof(proto.AccountMsg.ServerTimeResult), value.GetType());
            {
                long val = value.ReqTime;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt64(val, writer);
                }
            }
            {
                // serverTime is field 2 with header 0x10, and like ReqTime it is omitted at 0. A
                // result with ReqTime 5 and serverTime 7 is 08 05 10 07.
                long val = value.serverTime;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt64(val, writer);
                }
            }
            ProtoWriter.AppendExtensionData((IExtensible)value, writer);
        }
        /// <summary>
        /// Reads both fields as 64-bit varints; a field absent from the input keeps its current
        /// value.
        /// </summary>
        private static proto.AccountMsg.ServerTimeResult Read(proto.AccountMsg.ServerTimeResult value, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                case 1:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.ServerTimeResult tmp = new proto.AccountMsg.ServerTimeResult();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.ReqTime = reader.ReadInt64();
                    break;
                case 2:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.ServerTimeResult tmp = new proto.AccountMsg.ServerTimeResult();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.serverTime = reader.ReadInt64();
                    break;
                default:
                    if (((object)value) == null)
                    {
                        proto.AccountMsg.ServerTimeResult tmp = new proto.AccountMsg.ServerTimeResult();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    reader.AppendExtensionData((IExtensible)value);
                    break;
            }
            if (((object)value) == null)
            {
                proto.AccountMsg.ServerTimeResult tmp = new proto.AccountMsg.ServerTimeResult();
                ProtoReader.NoteObject(tmp, reader);
                value = tmp;
            }
            return value;
        }
        /// <summary>
        /// Writes the enum as field 1 carrying its explicit wire number. These numbers are what the
        /// peer sees and are independent of member order. The Read switch below must list exactly
        /// the same pairs.
        /// </summary>
        private static void Write(proto.EnumDefines.Cmds value, ProtoWriter writer)
        {
            // The header is written before the switch without any test, so an enum value is never
            // omitted the way a zero message field is. Every member costs the byte 08 followed by
            // its varint number.
            ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            switch (value)
            {
                // msg_replay has wire number 1, the lowest in this switch, and no member here is
                // written as 0.
                case proto.EnumDefines.Cmds.msg_replay: ProtoWriter.WriteInt32(1, writer); break;
                case proto.EnumDefines.Cmds.HartTest: ProtoWriter.WriteInt32(2, writer); break;
                case proto.EnumDefines.Cmds.DELAY_BEGIN: ProtoWriter.WriteInt32(8, writer); break;
                case proto.EnumDefines.Cmds.DELAY_END: ProtoWriter.WriteInt32(9, writer); break;
                case proto.EnumDefines.Cmds.DELAY_CLEAR: ProtoWriter.WriteInt32(10, writer); break;
                case proto.EnumDefines.Cmds.SET_SPEED: ProtoWriter.WriteInt32(11, writer); break;
                case proto.EnumDefines.Cmds.STORY_BLOCK: ProtoWriter.WriteInt32(20, writer); break;
                case proto.EnumDefines.Cmds.SIGN_PAY: ProtoWriter.WriteInt32(50, writer); break;
                case proto.EnumDefines.Cmds.Group_Msg: ProtoWriter.WriteInt32(100, writer); break;
                case proto.EnumDefines.Cmds.ACCOUNT_REGISTER: ProtoWriter.WriteInt32(201, writer); break;
                // 202 needs two varint bytes, so ACCOUNT_LOGIN encodes as 08 CA 01. Every number
                // from 128 upward in this switch, up to 9999, takes two bytes, and those from 1 to
                // 127 take one.
                case proto.EnumDefines.Cmds.ACCOUNT_LOGIN: ProtoWriter.WriteInt32(202, writer); break;
                case proto.EnumDefines.Cmds.ACCOUNT_REQ_DATA: ProtoWriter.WriteInt32(203, writer); break;
                case proto.EnumDefines.Cmds.ACCOUNT_PAY_DIAMOND: ProtoWriter.WriteInt32(204, writer); break;
                case proto.EnumDefines.Cmds.PayInfo_ali: ProtoWriter.WriteInt32(210, writer); break;
                case proto.EnumDefines.Cmds.Net_ServerTime: ProtoWriter.WriteInt32(220, writer); break;
                case proto.EnumDefines.Cmds.REPORT_TimeSpeed_Chift: ProtoWriter.WriteInt32(251, writer); break;
                // 1000 encodes as the two varint bytes E8 07. 9999 below encodes as 8F 4E.
                case proto.EnumDefines.Cmds.SOCKET_ERROR: ProtoWriter.WriteInt32(1000, writer); break;
                case proto.EnumDefines.Cmds.SOCKET_ERROR_send_Failed: ProtoWriter.WriteInt32(1001, writer); break;
                case proto.EnumDefines.Cmds.CMD_MAX: ProtoWriter.WriteInt32(9999, writer); break;
                // A value with no case throws instead of writing anything, for example an integer
                // cast to Cmds that matches no member. The field header has already been written
                // by then.
                default: ProtoWriter.ThrowEnumException(writer, value); break;
            }
        }
        /// <summary>
        /// The incoming value is not used, and the result comes only from the number on the wire.
        /// The result is returned only after a case has matched, because the default branch throws.
        /// </summary>
        private static proto.EnumDefines.Cmds Read(proto.EnumDefines.Cmds value, ProtoReader reader)
        {
            proto.EnumDefines.Cmds result = default(proto.EnumDefines.Cmds);
            // No field header is read in this method. The caller must already have consumed the 08
            // header, so that ReadInt32 starts at the number itself, which mirrors how Write puts
            // the header and the number together.
            int num = reader.ReadInt32();
            switch (num)
            {
                case 1: result = proto.EnumDefines.Cmds.msg_replay; break;
                case 2: result = proto.EnumDefines.Cmds.HartTest; break;
                case 8: result = proto.EnumDefines.Cmds.DELAY_BEGIN; break;
                case 9: result = proto.EnumDefines.Cmds.DELAY_END; break;
                case 10: result = proto.EnumDefines.Cmds.DELAY_CLEAR; break;
                case 11: result = proto.EnumDefines.Cmds.SET_SPEED; break;
                case 20: result = proto.EnumDefines.Cmds.STORY_BLOCK; break;
                case 50: result = proto.EnumDefines.Cmds.SIGN_PAY; break;
                case 100: result = proto.EnumDefines.Cmds.Group_Msg; break;
                case 201: result = proto.EnumDefines.Cmds.ACCOUNT_REGISTER; break;
                case 202: result = proto.EnumDefines.Cmds.ACCOUNT_LOGIN; break;
                case 203: result = proto.EnumDefines.Cmds.ACCOUNT_REQ_DATA; break;
                case 204: result = proto.EnumDefines.Cmds.ACCOUNT_PAY_DIAMOND; break;
                case 210: result = proto.EnumDefines.Cmds.PayInfo_ali; break;
                case 220: result = proto.EnumDefines.Cmds.Net_ServerTime; break;
                case 251: result = proto.EnumDefines.Cmds.REPORT_TimeSpeed_Chift; break;
                case 1000: result = proto.EnumDefines.Cmds.SOCKET_ERROR; break;
                case 1001: result = proto.EnumDefines.Cmds.SOCKET_ERROR_send_Failed; break;
                case 9999: result = proto.EnumDefines.Cmds.CMD_MAX; break;
                // An unlisted number throws. A peer that sends a command number with no case here
                // fails at this point until the number is added to both this switch and the Write
                // switch.
                default: reader.ThrowEnumException(typeof(proto.EnumDefines.Cmds), num); break;
            }
            return result;
        }
        /// <summary>
        /// Wire numbers are 1, 5, 20, 30 and 40, and the gaps between them are not valid input.
        /// </summary>
        private static void Write(proto.EnumDefines.EntityType value, ProtoWriter writer)
        {
            ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            switch (value)
            {
                case proto.EnumDefines.EntityType.TYPE_player: ProtoWriter.WriteInt32(1, writer); break;
                case proto.EnumDefines.EntityType.TYPE_spliter: ProtoWriter.WriteInt32(5, writer); break;
                case proto.EnumDefines.EntityType.TYPE_otherPlayer: ProtoWriter.WriteInt32(20, writer); break;
                // 30 is 0x1E, so TYPE_food encodes as 08 1E. All five EntityType numbers are below
                // 128 and fit in a single varint byte.
                case proto.EnumDefines.EntityType.TYPE_food: ProtoWriter.WriteInt32(30, writer); break;
                case proto.EnumDefines.EntityType.TYPE_playerGive: ProtoWriter.WriteInt32(40, writer); break;
                default: ProtoWriter.ThrowEnumException(writer, value); break;
            }
        }
        /// <summary>
        /// Any number other than 1, 5, 20, 30 or 40 throws.
        /// </summary>
        private static proto.EnumDefines.EntityType Read(proto.EnumDefines.EntityType value, ProtoReader reader)
        {
            proto.EnumDefines.EntityType result = default(proto.EnumDefines.EntityType);
            // As with Cmds, only the number is read here. A value such as 2 that falls in a gap
            // between the listed numbers reaches the default branch and throws.
            int num = reader.ReadInt32();
            switch (num)
            {
                case 1: result = proto.EnumDefines.EntityType.TYPE_player; break;
                case 5: result = proto.EnumDefines.EntityType.TYPE_spliter; break;
                case 20: result = proto.EnumDefines.EntityType.TYPE_otherPlayer; break;
                case 30: result = proto.EnumDefines.EntityType.TYPE_food; break;
                case 40: result = proto.EnumDefines.EntityType.TYPE_playerGive; break;
                default: reader.ThrowEnumException(typeof(proto.EnumDefines.EntityType), num); break;
            }
            return result;
        }
        /// <summary>
        /// Only the two members with wire numbers 8 and 9 are writable.
        /// </summary>
        private static void Write(proto.EnumDefines.ErrorCode value, ProtoWriter writer)
        {
            ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            switch (value)
            {
                // haveNoAccount encodes as 08 08 and notEnoughDiamond as 08 09.
                case proto.EnumDefines.ErrorCode.haveNoAccount: ProtoWriter.WriteInt32(8, writer); break;
                case proto.EnumDefines.ErrorCode.notEnoughDiamond: ProtoWriter.WriteInt32(9, writer); break;
                default: ProtoWriter.ThrowEnumException(writer, value); break;
            }
        }
        /// <summary>
        /// Only 8 and 9 are accepted. A 0 on the wire throws, so no zero value exists for this
        /// enum.
        /// </summary>
        private static proto.EnumDefines.ErrorCode Read(proto.EnumDefines.ErrorCode value, ProtoReader reader)
        {
            proto.EnumDefines.ErrorCode result = default(proto.EnumDefines.ErrorCode);
            int num = reader.ReadInt32();
            switch (num)
            {
                case 8: result = proto.EnumDefines.ErrorCode.haveNoAccount; break;
                case 9: result = proto.EnumDefines.ErrorCode.notEnoughDiamond; break;
                default: reader.ThrowEnumException(typeof(proto.EnumDefines.ErrorCode), num); break;
            }
            return result;
        }
        /// <summary>
        /// Module_socket is 9 and the others are 1001 to 1003. For example, 1001 encodes as E9 07.
        /// </summary>
        private static void Write(proto.EnumDefines.Modules value, ProtoWriter writer)
        {
            ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            switch (value)
            {
                // Module_socket encodes as 08 09, and Item's 1003 encodes as 08 EB 07.
                case proto.EnumDefines.Modules.Module_socket: ProtoWriter.WriteInt32(9, writer); break;
                case proto.EnumDefines.Modules.ACCOUNT: ProtoWriter.WriteInt32(1001, writer); break;
                case proto.EnumDefines.Modules.Scene: ProtoWriter.WriteInt32(1002, writer); break;
                case proto.EnumDefines.Modules.Item: ProtoWriter.WriteInt32(1003, writer); break;
                default: ProtoWriter.ThrowEnumException(writer, value); break;
            }
        }
        /// <summary>
        /// Any number outside 9 and 1001 to 1003 throws.
        /// </summary>
        private static proto.EnumDefines.Modules Read(proto.EnumDefines.Modules value, ProtoReader reader)
        {
            proto.EnumDefines.Modules result = default(proto.EnumDefines.Modules);
            int num = reader.ReadInt32();
            switch (num)
            {
                case 9: result = proto.EnumDefines.Modules.Module_socket; break;
                case 1001: result = proto.EnumDefines.Modules.ACCOUNT; break;
                case 1002: result = proto.EnumDefines.Modules.Scene; break;
                case 1003: result = proto.EnumDefines.Modules.Item; break;
                default: reader.ThrowEnumException(typeof(proto.EnumDefines.Modules), num); break;
            }
            return result;
        }
        /// <summary>
        /// Wire numbers run from 1 to 4.
        /// </summary>
        private static void Write(proto.EnumDefines.ServerState value, ProtoWriter writer)
        {
            ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            switch (value)
            {
                case proto.EnumDefines.ServerState.NORMAL: ProtoWriter.WriteInt32(1, writer); break;
                case proto.EnumDefines.ServerState.CROWDED: ProtoWriter.WriteInt32(2, writer); break;
                case proto.EnumDefines.ServerState.FULL: ProtoWriter.WriteInt32(3, writer); break;
                // NEW is 4, so it encodes as 08 04. The four members go out as the numbers 1 to 4
                // in the order they are listed here.
                case proto.EnumDefines.ServerState.NEW: ProtoWriter.WriteInt32(4, writer); break;
                default: ProtoWriter.ThrowEnumException(writer, value); break;
            }
        }
        /// <summary>
        /// A 0 on the wire is rejected, like any number outside 1 to 4.
        /// </summary>
        private static proto.EnumDefines.ServerState Read(proto.EnumDefines.ServerState value, ProtoReader reader)
        {
            proto.EnumDefines.ServerState result = default(proto.EnumDefines.ServerState);
            int num = reader.ReadInt32();
            switch (num)
            {
                case 1: result = proto.EnumDefines.ServerState.NORMAL; break;
                case 2: result = proto.EnumDefines.ServerState.CROWDED; break;
                case 3: result = proto.EnumDefines.ServerState.FULL; break;
                case 4: result = proto.EnumDefines.ServerState.NEW; break;
                default: reader.ThrowEnumException(typeof(proto.EnumDefines.ServerState), num); break;
            }
            return result;
        }
        /// <summary>
        /// Writes intResult as field 1 and strResult as field 2, each omitted at its default.
        /// </summary>
        private static void Write(proto.RootMsg.CommonResult value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(proto.RootMsg.CommonResult)) TypeModel.ThrowUnexpectedSubtype(typeof(proto.RootMsg.CommonResult), value.GetType());
            {
                int val = value.intResult;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            {
                // strResult is field 2 with header 0x12. With intResult 5 and strResult "ok", the
                // message is 08 05 12 02 6F 6B.
                string val = value.strResult;
                if (((val != null) && !(val == "")))
                {
                    ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(val, writer);
                }
            }
            ProtoWriter.AppendExtensionData((IExtensible)value, writer);
        }
        /// <summary>
        /// Reads intResult and strResult, and sends everything else to extension data.
        /// </summary>
        private static proto.RootMsg.CommonResult Read(proto.RootMsg.CommonResult value, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                case 1:
                    if (((object)value) == null)
                    {
                        proto.RootMsg.CommonResult tmp = new proto.RootMsg.CommonResult();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.intResult = reader.ReadInt32();
                    break;
                case 2:
                    if (((object)value) == null)
                    {
                        proto.RootMsg.CommonResult tmp = new proto.RootMsg.CommonResult();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    {
                        string tmp = reader.ReadString();
                        if (tmp != null) value.strResult = tmp;
                    }
                    break;
                default:
                    if (((object)value) == null)
                    {
                        proto.RootMsg.CommonResult tmp = new proto.RootMsg.CommonResult();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    reader.AppendExtensionData((IExtensible)value);
                    break;
            }
            if (((object)value) == null)
            {
                proto.RootMsg.CommonResult tmp = new proto.RootMsg.CommonResult();
                ProtoReader.NoteObject(tmp, reader);
                value = tmp;
            }
            return value;
        }
        /// <summary>
        /// Writes a single int field. A result of 0 encodes to no bytes apart from extension data
        /// and reads back as a default instance.
        /// </summary>
        private static void Write(proto.RootMsg.ErrorResponse value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(proto.RootMsg.ErrorResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(proto.RootMsg.ErrorResponse), value.GetType());
            {
                // result 8 encodes as 08 08. Nothing in this class ties this int to the ErrorCode
                // enum, even though ErrorCode's Write produces the same two bytes for
                // haveNoAccount.
                int val = value.result;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            ProtoWriter.AppendExtensionData((IExtensible)value, writer);
        }
        /// <summary>
        /// Reads the single result field; a field absent from the input keeps its current value.
        /// </summary>
        private static proto.RootMsg.ErrorResponse Read(proto.RootMsg.ErrorResponse value, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                case 1:
                    if (((object)value) == null)
                    {
                        proto.RootMsg.ErrorResponse tmp = new proto.RootMsg.ErrorResponse();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.result = reader.ReadInt32();
                    break;
                default:
                    if (((object)value) == null)
                    {
                        proto.RootMsg.ErrorResponse tmp = new proto.RootMsg.ErrorResponse();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    reader.AppendExtensionData((IExtensible)value);
                    break;
            }
            if (((object)value) == null)
            {
                proto.RootMsg.ErrorResponse tmp = new proto.RootMsg.ErrorResponse();
                ProtoReader.NoteObject(tmp, reader);
                value = tmp;
            }
            return value;
        }
        /// <summary>
        /// Writes a list of RootMessage, each sent as a length-prefixed sub-message under field 1.
        /// </summary>
        private static void Write(proto.RootMsg.GroupMessage value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(proto.RootMsg.GroupMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(proto.RootMsg.GroupMessage), value.GetType());
            {
                List<proto.RootMsg.RootMessage> list = value.message;
                // Each element is written as a sub-item. StartSubItem reserves room for the
                // length, Write fills in the body, and EndSubItem fixes the length once the body
                // size is known. Every element costs the header 0x0A plus a varint length before
                // its own bytes. Elements must not be null, because the nested Write checks their
                // type first.
                if (list != null) { foreach (proto.RootMsg.RootMessage val in list) { ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer); SubItemToken token = ProtoWriter.StartSubItem(val, writer); Write(val, writer); ProtoWriter.EndSubItem(token, writer); } }
            }
            // For one element whose only set field is cmdId 202, the element body is 08 CA 01, so
            // the group is 0A 03 08 CA 01, followed by any extension data of the GroupMessage
            // itself.
            ProtoWriter.AppendExtensionData((IExtensible)value, writer);
        }
        /// <summary>
        /// Reads every field 1 occurrence as one nested RootMessage, and sends other field numbers
        /// to extension data.
        /// </summary>
        private static proto.RootMsg.GroupMessage Read(proto.RootMsg.GroupMessage value, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                case 1:
                    if (((object)value) == null)
                    {
                        proto.RootMsg.GroupMessage tmp = new proto.RootMsg.GroupMessage();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    {
                        // Decoded elements are added after those already in the instance's list,
                        // so merging into an existing GroupMessage extends message instead of
                        // replacing it.
                        List<proto.RootMsg.RootMessage> tmp = value.message;
                        if (tmp == null) tmp = new List<proto.RootMsg.RootMessage>();
                        {
                            // The number is saved so that the do-while keeps consuming headers
                            // only while they are field 1 again; any other header goes back to the
                            // outer loop.
                            int fieldNumber =  reader.FieldNumber;
                            do 
                            {
                                // The sub-item limits the nested Read to this element's bytes.
                                // Read is called with null, so a new RootMessage is built for
                                // every element. The do/while keeps going while the next header is
                                // field 1 again.
                                SubItemToken token = ProtoReader.StartSubItem(reader);
                                proto.RootMsg.RootMessage item = Read((proto.RootMsg.RootMessage)null, reader);
                                // EndSubItem restores the limit of the enclosing GroupMessage once
                                // the nested Read has stopped at the element's end, so the next
                                // header is read from the group's bytes.
                                ProtoReader.EndSubItem(token, reader);
                                // The element is added only after EndSubItem returns. An element
                                // that fails to parse throws before this line and is never added.
                                tmp.Add(item);
                            } while (reader.TryReadFieldHeader(fieldNumber));
                        }
                    }
                    break;
                default:
                    if (((object)value) == null)
                    {
                        proto.RootMsg.GroupMessage tmp = new proto.RootMsg.GroupMessage();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    reader.AppendExtensionData((IExtensible)value);
                    break;
            }
            if (((object)value) == null)
            {
                proto.RootMsg.GroupMessage tmp = new proto.RootMsg.GroupMessage();
                ProtoReader.NoteObject(tmp, reader);
                value = tmp;
            }
            return value;
        }
        /// <summary>
        /// Writes packID as field 1, omitted when it is 0.
        /// </summary>
        private static void Write(proto.RootMsg.PackSendSuccessData value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(proto.RootMsg.PackSendSuccessData)) TypeModel.ThrowUnexpectedSubtype(typeof(proto.RootMsg.PackSendSuccessData), value.GetType());
            {
                // packID 3 encodes as 08 03. A packID of 0 writes nothing, so such an instance
                // with no extension data encodes to zero bytes.
                int val = value.packID;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            ProtoWriter.AppendExtensionData((IExtensible)value, writer);
        }
        /// <summary>
        /// Reads packID from field 1; every other field number goes to extension data.
        /// </summary>
        private static proto.RootMsg.PackSendSuccessData Read(proto.RootMsg.PackSendSuccessData value, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                case 1:
                    if (((object)value) == null)
                    {
                        proto.RootMsg.PackSendSuccessData tmp = new proto.RootMsg.PackSendSuccessData();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.packID = reader.ReadInt32();
                    break;
                default:
                    if (((object)value) == null)
                    {
                        proto.RootMsg.PackSendSuccessData tmp = new proto.RootMsg.PackSendSuccessData();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    reader.AppendExtensionData((IExtensible)value);
                    break;
            }
            if (((object)value) == null)
            {
                proto.RootMsg.PackSendSuccessData tmp = new proto.RootMsg.PackSendSuccessData();
                ProtoReader.NoteObject(tmp, reader);
                value = tmp;
            }
            return value;
        }
        /// <summary>
        /// Fields: 1 cmdId, 2 moduleId, 3 msgData, 4 packID, 5 isZip, 6 isEncrypt.
        /// </summary>
        private static void Write(proto.RootMsg.RootMessage value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(proto.RootMsg.RootMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(proto.RootMsg.RootMessage), value.GetType());
            {
                // cmdId is written even when it is 0, unlike every other scalar in this file.
                // Field 1 is therefore present in every encoded RootMessage, and a cmdId of 0
                // becomes 08 00.
                int val = value.cmdId;
                ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(val, writer);
            }
            {
                // moduleId is field 2 with header 0x10 and is skipped at 0. A moduleId of 1001
                // becomes 10 E9 07.
                int val = value.moduleId;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            {
                byte[] val = value.msgData;
                // Only null is skipped. An empty array is still written, as the header 1A followed
                // by length 00.
                if (val != null)
                    {
                        ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                        // WriteBytes writes the length as a varint followed by the bytes
                        // unchanged. isZip and isEncrypt only describe the payload; nothing in
                        // this method compresses or encrypts it.
                        ProtoWriter.WriteBytes(val, writer);
                    }
            }
            {
                // packID is field 4 with header 0x20 and, unlike cmdId, is skipped at 0.
                int val = value.packID;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            {
                bool val = value.isZip;
                // Only true is written, as 28 01 for isZip. false is absent and reads back as the
                // constructor's value.
                if (val)
                {
                    ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteBoolean(val, writer);
                }
            }
            {
                bool val = value.isEncrypt;
                // Same rule as isZip, under header 0x30.
                if (val)
                {
                    ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteBoolean(val, writer);
                }
            }
            // Putting the fields together, cmdId 202, moduleId 1001, msgData 01 02, packID 3 and
            // isZip true give 08 CA 01 10 E9 07 1A 02 01 02 20 03 28 01, followed by any extension
            // data.
            ProtoWriter.AppendExtensionData((IExtensible)value, writer);
        }
        /// <summary>
        /// Reads the six fields written above. Every field except msgData replaces the current
        /// value; msgData is appended to it.
        /// </summary>
        private static proto.RootMsg.RootMessage Read(proto.RootMsg.RootMessage value, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                case 1:
                    if (((object)value) == null)
                    {
                        proto.RootMsg.RootMessage tmp = new proto.RootMsg.RootMessage();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    // cmdId is assigned whenever field 1 is present. Write always emits field 1,
                    // so bytes from this class always set cmdId, even when it is 0.
                    value.cmdId = reader.ReadInt32();
                    break;
                case 2:
                    if (((object)value) == null)
                    {
                        proto.RootMsg.RootMessage tmp = new proto.RootMsg.RootMessage();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.moduleId = reader.ReadInt32();
                    break;
                case 3:
                    if (((object)value) == null)
                    {
                        proto.RootMsg.RootMessage tmp = new proto.RootMsg.RootMessage();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    {
                        // AppendBytes adds the incoming bytes after any msgData already present.
                        // If the instance already holds data, or the input repeats field 3,
                        // msgData ends up as the two joined together rather than the last value
                        // alone.
                        byte[] tmp = ProtoReader.AppendBytes(value.msgData, reader);
                        // msgData is replaced only when AppendBytes returns an array. A null
                        // result leaves the member as it was.
                        if (tmp != null) value.msgData = tmp;
                    }
                    break;
                case 4:
                    if (((object)value) == null)
                    {
                        proto.RootMsg.RootMessage tmp = new proto.RootMsg.RootMessage();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.packID = reader.ReadInt32();
                    break;
                case 5:
                    if (((object)value) == null)
                    {
                        proto.RootMsg.RootMessage tmp = new proto.RootMsg.RootMessage();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    // isZip is set from the wire even when false arrives. An encoder that sends 28
                    // 00 therefore clears a true flag on an instance being merged into; isEncrypt
                    // below follows the same rule.
                    value.isZip = reader.ReadBoolean();
                    break;
                case 6:
                    if (((object)value) == null)
                    {
                        proto.RootMsg.RootMessage tmp = new proto.RootMsg.RootMessage();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.isEncrypt = reader.ReadBoolean();
                    break;
                default:
                    if (((object)value) == null)
                    {
                        proto.RootMsg.RootMessage tmp = new proto.RootMsg.RootMessage();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    reader.AppendExtensionData((IExtensible)value);
                    break;
            }
            if (((object)value) == null)
            {
                proto.RootMsg.RootMessage tmp = new proto.RootMsg.RootMessage();
                ProtoReader.NoteObject(tmp, reader);
                value = tmp;
            }
            return value;
        }
        /// <summary>
        /// Fields: 1 accountID, 2 delayTime, 3 beginTime, 4 serverTime, 5 jumpID, 6 jumpIndex.
        /// DelayEndReq uses the same numbers and types, so the two encode identically.
        /// </summary>
        private static void Write(proto.StoryMsg.DelayBeginReq value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(proto.StoryMsg.DelayBeginReq)) TypeModel.ThrowUnexpectedSubtype(typeof(proto.StoryMsg.DelayBeginReq), value.GetType());
            {
                string val = value.accountID;
                if (((val != null) && !(val == "")))
                {
                    ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(val, writer);
                }
            }
            {
                // delayTime is field 2 with header 0x10. accountID "a" with delayTime 60 and
                // nothing else set gives 0A 01 61 10 3C.
                int val = value.delayTime;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            {
                // beginTime is field 3 with header 0x18, a 32-bit int like delayTime.
                int val = value.beginTime;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            {
                // serverTime here is a 32-bit int, while ServerTimeResult carries serverTime as a
                // 64-bit value. A time above 2,147,483,647 does not fit in this field.
                int val = value.serverTime;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            {
                // jumpID is field 5 as a string, header 0x2A, and it comes before jumpIndex, which
                // is field 6 with header 0x30.
                string val = value.jumpID;
                if (((val != null) && !(val == "")))
                {
                    ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(val, writer);
                }
            }
            {
                int val = value.jumpIndex;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            ProtoWriter.AppendExtensionData((IExtensible)value, writer);
        }
        /// <summary>
        /// Reads fields 1 to 6 as written above; any other number goes to extension data.
        /// </summary>
        private static proto.StoryMsg.DelayBeginReq Read(proto.StoryMsg.DelayBeginReq value, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                case 1:
                    if (((object)value) == null)
                    {
                        proto.StoryMsg.DelayBeginReq tmp = new proto.StoryMsg.DelayBeginReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    {
                        string tmp = reader.ReadString();
                        if (tmp != null) value.accountID = tmp;
                    }
                    break;
                case 2:
                    if (((object)value) == null)
                    {
                        proto.StoryMsg.DelayBeginReq tmp = new proto.StoryMsg.DelayBeginReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.delayTime = reader.ReadInt32();
                    break;
                case 3:
                    if (((object)value) == null)
                    {
                        proto.StoryMsg.DelayBeginReq tmp = new proto.StoryMsg.DelayBeginReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.beginTime = reader.ReadInt32();
                    break;
                case 4:
                    if (((object)value) == null)
                    {
                        proto.StoryMsg.DelayBeginReq tmp = new proto.StoryMsg.DelayBeginReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.serverTime = reader.ReadInt32();
                    break;
                case 5:
                    if (((object)value) == null)
                    {
                        proto.StoryMsg.DelayBeginReq tmp = new proto.StoryMsg.DelayBeginReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    {
                        string tmp = reader.ReadString();
                        if (tmp != null) value.jumpID = tmp;
                    }
                    break;
                case 6:
                    if (((object)value) == null)
                    {
                        proto.StoryMsg.DelayBeginReq tmp = new proto.StoryMsg.DelayBeginReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.jumpIndex = reader.ReadInt32();
                    break;
                default:
                    if (((object)value) == null)
                    {
                        proto.StoryMsg.DelayBeginReq tmp = new proto.StoryMsg.DelayBeginReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    reader.AppendExtensionData((IExtensible)value);
                    break;
            }
            if (((object)value) == null)
            {
                proto.StoryMsg.DelayBeginReq tmp = new proto.StoryMsg.DelayBeginReq();
                ProtoReader.NoteObject(tmp, reader);
                value = tmp;
            }
            return value;
        }
        /// <summary>
        /// Here jumpIndex is field 2 and jumpID is field 3, whereas the request uses 6 and 5 for
        /// the same names. The field numbers, not the names, decide how the bytes are matched.
        /// </summary>
        private static void Write(proto.StoryMsg.DelayBeginRes value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(proto.StoryMsg.DelayBeginRes)) TypeModel.ThrowUnexpectedSubtype(typeof(proto.StoryMsg.DelayBeginRes), value.GetType());
            {
                int val = value.result;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            {
                // jumpIndex 4 with jumpID "j" and result 0 encodes as 10 04 1A 01 6A.
                int val = value.jumpIndex;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            {
                string val = value.jumpID;
                if (((val != null) && !(val == "")))
                {
                    ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(val, writer);
                }
            }
            ProtoWriter.AppendExtensionData((IExtensible)value, writer);
        }
        /// <summary>
        /// Reads result, jumpIndex and jumpID from fields 1 to 3.
        /// </summary>
        private static proto.StoryMsg.DelayBeginRes Read(proto.StoryMsg.DelayBeginRes value, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                case 1:
                    if (((object)value) == null)
                    {
                        proto.StoryMsg.DelayBeginRes tmp = new proto.StoryMsg.DelayBeginRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.result = reader.ReadInt32();
                    break;
                case 2:
                    if (((object)value) == null)
                    {
                        proto.StoryMsg.DelayBeginRes tmp = new proto.StoryMsg.DelayBeginRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.jumpIndex = reader.ReadInt32();
                    break;
                case 3:
                    if (((object)value) == null)
                    {
                        proto.StoryMsg.DelayBeginRes tmp = new proto.StoryMsg.DelayBeginRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    {
                        string tmp = reader.ReadString();
                        if (tmp != null) value.jumpID = tmp;
                    }
                    break;
                default:
                    if (((object)value) == null)
                    {
                        proto.StoryMsg.DelayBeginRes tmp = new proto.StoryMsg.DelayBeginRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    reader.AppendExtensionData((IExtensible)value);
                    break;
            }
            if (((object)value) == null)
            {
                proto.StoryMsg.DelayBeginRes tmp = new proto.StoryMsg.DelayBeginRes();
                ProtoReader.NoteObject(tmp, reader);
                value = tmp;
            }
            return value;
        }
        /// <summary>
        /// Uses the same numbers as DelayBeginReq for fields 1 to 5 but has no jumpIndex. A field 6
        /// from a begin or end request ends up in extension data.
        /// </summary>
        private static void Write(proto.StoryMsg.DelayClearReq value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(proto.StoryMsg.DelayClearReq)) TypeModel.ThrowUnexpectedSubtype(typeof(proto.StoryMsg.DelayClearReq), value.GetType());
            {
                string val = value.accountID;
                if (((val != null) && !(val == "")))
                {
                    ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(val, writer);
                }
            }
            {
                int val = value.delayTime;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            {
                int val = value.beginTime;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            {
                // serverTime is also 32-bit here, field 4 with header 0x20, as in DelayBeginReq.
                int val = value.serverTime;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            {
                string val = value.jumpID;
                if (((val != null) && !(val == "")))
                {
                    ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(val, writer);
                }
            }
            ProtoWriter.AppendExtensionData((IExtensible)value, writer);
        }
        /// <summary>
        /// Fields 1 to 5 are read like DelayBeginReq, and field 6 has no case here.
        /// </summary>
        private static proto.StoryMsg.DelayClearReq Read(proto.StoryMsg.DelayClearReq value, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                case 1:
                    if (((object)value) == null)
                    {
                        proto.StoryMsg.DelayClearReq tmp = new proto.StoryMsg.DelayClearReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    {
                        string tmp = reader.ReadString();
                        if (tmp != null) value.accountID = tmp;
                    }
                    break;
                case 2:
                    if (((object)value) == null)
                    {
                        proto.StoryMsg.DelayClearReq tmp = new proto.StoryMsg.DelayClearReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.delayTime = reader.ReadInt32();
                    break;
                case 3:
                    if (((object)value) == null)
                    {
                        proto.StoryMsg.DelayClearReq tmp = new proto.StoryMsg.DelayClearReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.beginTime = reader.ReadInt32();
                    break;
                case 4:
                    if (((object)value) == null)
                    {
                        proto.StoryMsg.DelayClearReq tmp = new proto.StoryMsg.DelayClearReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.serverTime = reader.ReadInt32();
                    break;
                case 5:
                    if (((object)value) == null)
                    {
                        proto.StoryMsg.DelayClearReq tmp = new proto.StoryMsg.DelayClearReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    {
                        string tmp = reader.ReadString();
                        if (tmp != null) value.jumpID = tmp;
                    }
                    break;
                default:
                    if (((object)value) == null)
                    {
                        proto.StoryMsg.DelayClearReq tmp = new proto.StoryMsg.DelayClearReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    reader.AppendExtensionData((IExtensible)value);
                    break;
            }
            if (((object)value) == null)
            {
                proto.StoryMsg.DelayClearReq tmp = new proto.StoryMsg.DelayClearReq();
                ProtoReader.NoteObject(tmp, reader);
                value = tmp;
            }
            return value;
        }
        /// <summary>
        /// Field 2 is diamond here, where the begin and end responses put jumpIndex. Both are
        /// varints, so the bytes of one parse as the other without error.
        /// </summary>
        private static void Write(proto.StoryMsg.DelayClearRes value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(proto.StoryMsg.DelayClearRes)) TypeModel.ThrowUnexpectedSubtype(typeof(proto.StoryMsg.DelayClearRes), value.GetType());
            {
                int val = value.result;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            {
                // diamond 25 encodes as 10 19, and the same two bytes read as DelayBeginRes or
                // DelayEndRes would set jumpIndex to 25.
                int val = value.diamond;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            {
                string val = value.jumpID;
                if (((val != null) && !(val == "")))
                {
                    ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(val, writer);
                }
            }
            ProtoWriter.AppendExtensionData((IExtensible)value, writer);
        }
        /// <summary>
        /// Reads result, diamond and jumpID from fields 1 to 3.
        /// </summary>
        private static proto.StoryMsg.DelayClearRes Read(proto.StoryMsg.DelayClearRes value, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                case 1:
                    if (((object)value) == null)
                    {
                        proto.StoryMsg.DelayClearRes tmp = new proto.StoryMsg.DelayClearRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.result = reader.ReadInt32();
                    break;
                case 2:
                    if (((object)value) == null)
                    {
                        proto.StoryMsg.DelayClearRes tmp = new proto.StoryMsg.DelayClearRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.diamond = reader.ReadInt32();
                    break;
                case 3:
                    if (((object)value) == null)
                    {
                        proto.StoryMsg.DelayClearRes tmp = new proto.StoryMsg.DelayClearRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    {
                        string tmp = reader.ReadString();
                        if (tmp != null) value.jumpID = tmp;
                    }
                    break;
                default:
                    if (((object)value) == null)
                    {
                        proto.StoryMsg.DelayClearRes tmp = new proto.StoryMsg.DelayClearRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    reader.AppendExtensionData((IExtensible)value);
                    break;
            }
            if (((object)value) == null)
            {
                proto.StoryMsg.DelayClearRes tmp = new proto.StoryMsg.DelayClearRes();
                ProtoReader.NoteObject(tmp, reader);
                value = tmp;
            }
            return value;
        }
        /// <summary>
        /// Identical layout to DelayBeginReq, so bytes written by either type read as the other.
        /// </summary>
        private static void Write(proto.StoryMsg.DelayEndReq value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(proto.StoryMsg.DelayEndReq)) TypeModel.ThrowUnexpectedSubtype(typeof(proto.StoryMsg.DelayEndReq), value.GetType());
            {
                string val = value.accountID;
                if (((val != null) && !(val == "")))
                {
                    ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(val, writer);
                }
            }
            {
                int val = value.delayTime;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            {
                int val = value.beginTime;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            {
                int val = value.serverTime;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            {
                string val = value.jumpID;
                if (((val != null) && !(val == "")))
                {
                    ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(val, writer);
                }
            }
            {
                // jumpIndex, field 6, is the one field DelayEndReq has beyond the five that
                // DelayClearReq shares with it.
                int val = value.jumpIndex;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            ProtoWriter.AppendExtensionData((IExtensible)value, writer);
        }
        /// <summary>
        /// Reads fields 1 to 6 with the same cases as DelayBeginReq.
        /// </summary>
        private static proto.StoryMsg.DelayEndReq Read(proto.StoryMsg.DelayEndReq value, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                case 1:
                    if (((object)value) == null)
                    {
                        proto.StoryMsg.DelayEndReq tmp = new proto.StoryMsg.DelayEndReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    {
                        string tmp = reader.ReadString();
                        if (tmp != null) value.accountID = tmp;
                    }
                    break;
                case 2:
                    if (((object)value) == null)
                    {
                        proto.StoryMsg.DelayEndReq tmp = new proto.StoryMsg.DelayEndReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.delayTime = reader.ReadInt32();
                    break;
                case 3:
                    if (((object)value) == null)
                    {
                        proto.StoryMsg.DelayEndReq tmp = new proto.StoryMsg.DelayEndReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.beginTime = reader.ReadInt32();
                    break;
                case 4:
                    if (((object)value) == null)
                    {
                        proto.StoryMsg.DelayEndReq tmp = new proto.StoryMsg.DelayEndReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.serverTime = reader.ReadInt32();
                    break;
                case 5:
                    if (((object)value) == null)
                    {
                        proto.StoryMsg.DelayEndReq tmp = new proto.StoryMsg.DelayEndReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    {
                        string tmp = reader.ReadString();
                        if (tmp != null) value.jumpID = tmp;
                    }
                    break;
                case 6:
                    if (((object)value) == null)
                    {
                        proto.StoryMsg.DelayEndReq tmp = new proto.StoryMsg.DelayEndReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.jumpIndex = reader.ReadInt32();
                    break;
                default:
                    if (((object)value) == null)
                    {
                        proto.StoryMsg.DelayEndReq tmp = new proto.StoryMsg.DelayEndReq();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    reader.AppendExtensionData((IExtensible)value);
                    break;
            }
            if (((object)value) == null)
            {
                proto.StoryMsg.DelayEndReq tmp = new proto.StoryMsg.DelayEndReq();
                ProtoReader.NoteObject(tmp, reader);
                value = tmp;
            }
            return value;
        }
        /// <summary>
        /// Identical layout to DelayBeginRes.
        /// </summary>
        private static void Write(proto.StoryMsg.DelayEndRes value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(proto.StoryMsg.DelayEndRes)) TypeModel.ThrowUnexpectedSubtype(typeof(proto.StoryMsg.DelayEndRes), value.GetType());
            {
                // result 1 with nothing else set encodes as 08 01, byte for byte the same as a
                // DelayBeginRes or DelayClearRes with result 1.
                int val = value.result;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            {
                int val = value.jumpIndex;
                if (val != 0)
                {
                    ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                    ProtoWriter.WriteInt32(val, writer);
                }
            }
            {
                string val = value.jumpID;
                if (((val != null) && !(val == "")))
                {
                    ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                    ProtoWriter.WriteString(val, writer);
                }
            }
            ProtoWriter.AppendExtensionData((IExtensible)value, writer);
        }
        /// <summary>
        /// Reads result, jumpIndex and jumpID from fields 1 to 3.
        /// </summary>
        private static proto.StoryMsg.DelayEndRes Read(proto.StoryMsg.DelayEndRes value, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                case 1:
                    if (((object)value) == null)
                    {
                        proto.StoryMsg.DelayEndRes tmp = new proto.StoryMsg.DelayEndRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.result = reader.ReadInt32();
                    break;
                case 2:
                    if (((object)value) == null)
                    {
                        proto.StoryMsg.DelayEndRes tmp = new proto.StoryMsg.DelayEndRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    value.jumpIndex = reader.ReadInt32();
                    break;
                case 3:
                    if (((object)value) == null)
                    {
                        proto.StoryMsg.DelayEndRes tmp = new proto.StoryMsg.DelayEndRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    {
                        string tmp = reader.ReadString();
                        if (tmp != null) value.jumpID = tmp;
                    }
                    break;
                default:
                    if (((object)value) == null)
                    {
                        proto.StoryMsg.DelayEndRes tmp = new proto.StoryMsg.DelayEndRes();
                        ProtoReader.NoteObject(tmp, reader);
                        value = tmp;
                    }
                    reader.AppendExtensionData((IExtensible)value);
                    break;
            }
            if (((object)value) == null)
            {
                proto.StoryMsg.DelayEndRes tmp = new proto.StoryMsg.DelayEndRes();
                ProtoReader.NoteObject(tmp, reader);
                value = tmp;
            }
            return value;
        }
        /// <summary>
        /// Returns the key that Serialize and Deserialize switch on for an exactly matching type.
        /// </summary>
        protected override int GetKeyImpl(Type key)
        {
            int result;
            // The lookup is by exact Type, so a subclass of a listed type is not found. A return
            // of -1 means the type is not part of this model.
            if (knownTypes.TryGetValue(key, out result)) return result;
            // -1 matches no case label in Serialize or Deserialize, so an unknown type cannot
            // reach a Write or Read overload.
            return -1;
        }
        /// <summary>
        /// key comes from GetKeyImpl and picks the Write overload. The cast throws if value is not
        /// the mapped type. A key outside 0 to 27 writes nothing.
        /// </summary>
        protected override void Serialize(int key, object value, ProtoWriter writer)
        {
            switch (key)
            {
                case (0):
                    // A reference-type cast accepts a subclass of AccountDataReq. Such a subclass
                    // gets past this line and is then stopped by the exact-type check at the top
                    // of Write.
                    Write((proto.AccountMsg.AccountDataReq)value, writer);
                break;
                case (1):
                    Write((proto.AccountMsg.AccountDataRes)value, writer);
                break;
                case (2):
                    Write((proto.AccountMsg.AccountInfoReq)value, writer);
                break;
                case (3):
                    Write((proto.AccountMsg.AccountInfoRes)value, writer);
                break;
                case (4):
                    Write((proto.AccountMsg.AccountLoginReq)value, writer);
                break;
                case (5):
                    Write((proto.AccountMsg.AccountLoginRes)value, writer);
                break;
                case (6):
                    Write((proto.AccountMsg.AccountPayRes)value, writer);
                break;
                case (7):
                    Write((proto.AccountMsg.AccountRegisterReq)value, writer);
                break;
                case (8):
                    Write((proto.AccountMsg.AccountRegisterRes)value, writer);
                break;
                case (9):
                    Write((proto.AccountMsg.ReportChiftReq)value, writer);
                break;
                case (10):
                    Write((proto.AccountMsg.ServerTimeReq)value, writer);
                break;
                case (11):
                    Write((proto.AccountMsg.ServerTimeResult)value, writer);
                break;
                case (12):
                    // A boxed enum unboxes only to its exact enum type.
                    Write((proto.EnumDefines.Cmds)value, writer);
                break;
                case (13):
                    Write((proto.EnumDefines.EntityType)value, writer);
                break;
                case (14):
                    Write((proto.EnumDefines.ErrorCode)value, writer);
                break;
                case (15):
                    Write((proto.EnumDefines.Modules)value, writer);
                break;
                case (16):
                    Write((proto.EnumDefines.ServerState)value, writer);
                break;
                case (17):
                    Write((proto.RootMsg.CommonResult)value, writer);
                break;
                case (18):
                    Write((proto.RootMsg.ErrorResponse)value, writer);
                break;
                case (19):
                    Write((proto.RootMsg.GroupMessage)value, writer);
                break;
                case (20):
                    Write((proto.RootMsg.PackSendSuccessData)value, writer);
                break;
                case (21):
                    // RootMessage is also written through GroupMessage's Write, which calls the
                    // same overload directly for each list element inside a sub-item, without
                    // going through this switch.
                    Write((proto.RootMsg.RootMessage)value, writer);
                break;
                case (22):
                    Write((proto.StoryMsg.DelayBeginReq)value, writer);
                break;
                case (23):
                    Write((proto.StoryMsg.DelayBeginRes)value, writer);
                break;
                case (24):
                    Write((proto.StoryMsg.DelayClearReq)value, writer);
                break;
                case (25):
                    Write((proto.StoryMsg.DelayClearRes)value, writer);
                break;
                case (26):
                    Write((proto.StoryMsg.DelayEndReq)value, writer);
                break;
                case (27):
                    Write((proto.StoryMsg.DelayEndRes)value, writer);
                break;
            }
        }
        /// <summary>
        /// value is the instance to merge into, or null. For message types a null passes through
        /// the cast unchanged. For enums a null cannot be unboxed, which is why the enum keys go
        /// through the Read helpers. A key outside 0 to 27 returns null.
        /// </summary>
        protected override object Deserialize(int key, object value, ProtoReader reader)
        {
            switch (key)
            {
                case (0):
                    return Read((proto.AccountMsg.AccountDataReq)value, reader);
                case (1):
                    return Read((proto.AccountMsg.AccountDataRes)value, reader);
                case (2):
                    return Read((proto.AccountMsg.AccountInfoReq)value, reader);
                case (3):
                    return Read((proto.AccountMsg.AccountInfoRes)value, reader);
                case (4):
                    return Read((proto.AccountMsg.AccountLoginReq)value, reader);
                case (5):
                    return Read((proto.AccountMsg.AccountLoginRes)value, reader);
                case (6):
                    return Read((proto.AccountMsg.AccountPayRes)value, reader);
                case (7):
                    return Read((proto.AccountMsg.AccountRegisterReq)value, reader);
                case (8):
                    return Read((proto.AccountMsg.AccountRegisterRes)value, reader);
                case (9):
                    return Read((proto.AccountMsg.ReportChiftReq)value, reader);
                case (10):
                    return Read((proto.AccountMsg.ServerTimeReq)value, reader);
                case (11):
                    return Read((proto.AccountMsg.ServerTimeResult)value, reader);
                case (12):
                    // The helper returns the enum boxed as object. A non-null value must already
                    // be a boxed Cmds, or the unboxing cast inside the helper throws.
                    return ReadCmds(value, reader);
                case (13):
                    return ReadEntityType(value, reader);
                case (14):
                    return ReadErrorCode(value, reader);
                case (15):
                    return ReadModules(value, reader);
                case (16):
                    return ReadServerState(value, reader);
                case (17):
                    return Read((proto.RootMsg.CommonResult)value, reader);
                case (18):
                    return Read((proto.RootMsg.ErrorResponse)value, reader);
                case (19):
                    // GroupMessage's Read in turn calls the RootMessage Read directly for each
                    // element, without coming back through this switch.
                    return Read((proto.RootMsg.GroupMessage)value, reader);
                case (20):
                    return Read((proto.RootMsg.PackSendSuccessData)value, reader);
                case (21):
                    return Read((proto.RootMsg.RootMessage)value, reader);
                case (22):
                    return Read((proto.StoryMsg.DelayBeginReq)value, reader);
                case (23):
                    return Read((proto.StoryMsg.DelayBeginRes)value, reader);
                case (24):
                    return Read((proto.StoryMsg.DelayClearReq)value, reader);
                case (25):
                    return Read((proto.StoryMsg.DelayClearRes)value, reader);
                case (26):
                    return Read((proto.StoryMsg.DelayEndReq)value, reader);
                case (27):
                    return Read((proto.StoryMsg.DelayEndRes)value, reader);
            }
            // This line is reached only for keys outside 0 to 27, such as the -1 that GetKeyImpl
            // returns for a type it does not know.
            return null;
        }
        /// <summary>
        /// A null object cannot be unboxed to the enum, so the enum's default is passed instead.
        /// The enum Read ignores its argument either way.
        /// </summary>
        internal static object ReadCmds(object value, ProtoReader reader) { if (value != null) return Read((proto.EnumDefines.Cmds)value, reader); else return Read(default(proto.EnumDefines.Cmds), reader); }
        /// <summary>
        /// Applies the same null-to-default pattern as ReadCmds to EntityType, and the result is
        /// boxed on return.
        /// </summary>
        internal static object ReadEntityType(object value, ProtoReader reader) { if (value != null) return Read((proto.EnumDefines.EntityType)value, reader); else return Read(default(proto.EnumDefines.EntityType), reader); }
        /// <summary>
        /// default(ErrorCode) has the underlying value 0, a number the ErrorCode Read rejects when
        /// it comes from the wire. Passing it in is harmless here because that Read never looks at
        /// its argument.
        /// </summary>
        internal static object ReadErrorCode(object value, ProtoReader reader) { if (value != null) return Read((proto.EnumDefines.ErrorCode)value, reader); else return Read(default(proto.EnumDefines.ErrorCode), reader); }
        /// <summary>
        /// Applies the same null-to-default pattern to Modules; the value that decides the result
        /// still comes only from the reader.
        /// </summary>
        internal static object ReadModules(object value, ProtoReader reader) { if (value != null) return Read((proto.EnumDefines.Modules)value, reader); else return Read(default(proto.EnumDefines.Modules), reader); }
        /// <summary>
        /// Applies the same null-to-default pattern to ServerState, whose Read also ignores the
        /// default it receives.
        /// </summary>
        internal static object ReadServerState(object value, ProtoReader reader) { if (value != null) return Read((proto.EnumDefines.ServerState)value, reader); else return Read(default(proto.EnumDefines.ServerState), reader); }
        /// <summary>
        /// Runs once, before the first use of the type. Dictionary.Add throws on a duplicate type,
        /// so each type appears exactly once. The capacity of 28 matches the number of entries.
        /// </summary>
        static ProtobufSerializer(){
            // With capacity 28, the 28 Add calls below fill the table without any resize.
            knownTypes = new Dictionary<Type, int>(28);
            // Each number here must equal the case label for the same type in both Serialize and
            // Deserialize.
            knownTypes.Add(typeof(proto.AccountMsg.AccountDataReq),0);
            // Keys follow the ordinal order of the full type names: AccountMsg types take 0 to 11,
            // EnumDefines 12 to 16, RootMsg 17 to 21 and StoryMsg 22 to 27. The Write and Read
            // overloads above appear in the same order.
            knownTypes.Add(typeof(proto.AccountMsg.AccountDataRes),1);
            knownTypes.Add(typeof(proto.AccountMsg.AccountInfoReq),2);
            knownTypes.Add(typeof(proto.AccountMsg.AccountInfoRes),3);
            knownTypes.Add(typeof(proto.AccountMsg.AccountLoginReq),4);
            knownTypes.Add(typeof(proto.AccountMsg.AccountLoginRes),5);
            knownTypes.Add(typeof(proto.AccountMsg.AccountPayRes),6);
            knownTypes.Add(typeof(proto.AccountMsg.AccountRegisterReq),7);
            knownTypes.Add(typeof(proto.AccountMsg.AccountRegisterRes),8);
            knownTypes.Add(typeof(proto.AccountMsg.ReportChiftReq),9);
            knownTypes.Add(typeof(proto.AccountMsg.ServerTimeReq),10);
            knownTypes.Add(typeof(proto.AccountMsg.ServerTimeResult),11);
            // Keys 12 to 16 are the enums. Serialize unboxes these five keys directly, while
            // Deserialize sends them through the ReadCmds-style helpers so that a null value can
            // be handled.
            knownTypes.Add(typeof(proto.EnumDefines.Cmds),12);
            knownTypes.Add(typeof(proto.EnumDefines.EntityType),13);
            knownTypes.Add(typeof(proto.EnumDefines.ErrorCode),14);
            knownTypes.Add(typeof(proto.EnumDefines.Modules),15);
            knownTypes.Add(typeof(proto.EnumDefines.ServerState),16);
            // Keys 17 to 21 are the RootMsg types. Key 21, RootMessage, is also the element type
            // that key 19, GroupMessage, writes and reads as nested sub-items.
            knownTypes.Add(typeof(proto.RootMsg.CommonResult),17);
            knownTypes.Add(typeof(proto.RootMsg.ErrorResponse),18);
            knownTypes.Add(typeof(proto.RootMsg.GroupMessage),19);
            knownTypes.Add(typeof(proto.RootMsg.PackSendSuccessData),20);
            knownTypes.Add(typeof(proto.RootMsg.RootMessage),21);
            // Keys 22 to 27 are the StoryMsg types. A further type would need the next free key,
            // 28, here, matching cases in Serialize and Deserialize, and a larger capacity above.
            knownTypes.Add(typeof(proto.StoryMsg.DelayBeginReq),22);
            knownTypes.Add(typeof(proto.StoryMsg.DelayBeginRes),23);
            knownTypes.Add(typeof(proto.StoryMsg.DelayClearReq),24);
            knownTypes.Add(typeof(proto.StoryMsg.DelayClearRes),25);
            knownTypes.Add(typeof(proto.StoryMsg.DelayEndReq),26);
            knownTypes.Add(typeof(proto.StoryMsg.DelayEndRes),27);
        }
    }
}
