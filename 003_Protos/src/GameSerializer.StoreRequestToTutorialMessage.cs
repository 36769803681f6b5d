public sealed partial class GameSerializer : ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Emits a StoreRequest as at most one varint field 1 holding the platform, followed by any
	/// unknown fields kept from an earlier read. A platform equal to (StorePlatform)5 is left out,
	/// so a reader gets no field 1 and keeps the new object's own StorePlatform.
	/// </summary>
	private static void Write(Protos.StoreRequest obj, ProtoBuf.ProtoWriter writer) {
		// Only the exact type is accepted. A subclass is rejected through ThrowUnexpectedSubtype,
		// because this writer knows only the base type's fields and would otherwise write a
		// partial message.
		if(obj.GetType() != (object)typeof(Protos.StoreRequest)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Protos.StoreRequest), obj.GetType());
		var platform = obj.StorePlatform;
		if (platform != (Protos.StorePlatform)5)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			// Each accepted member is written as its own number; for example, (StorePlatform)3
			// becomes varint 3. Any value outside 1 to 6, including 0, reaches ThrowEnumException,
			// so the write fails after the header instead of emitting an undefined number.
			switch(platform) {
				case (Protos.StorePlatform)1:
					ProtoBuf.ProtoWriter.WriteInt32(1, writer);
					break;
				case (Protos.StorePlatform)2:
					ProtoBuf.ProtoWriter.WriteInt32(2, writer);
					break;
				case (Protos.StorePlatform)3:
					ProtoBuf.ProtoWriter.WriteInt32(3, writer);
					break;
				case (Protos.StorePlatform)4:
					ProtoBuf.ProtoWriter.WriteInt32(4, writer);
					break;
				case (Protos.StorePlatform)5:
					ProtoBuf.ProtoWriter.WriteInt32(5, writer);
					break;
				case (Protos.StorePlatform)6:
					ProtoBuf.ProtoWriter.WriteInt32(6, writer);
					break;
				default:
					ProtoBuf.ProtoWriter.ThrowEnumException(writer, platform);
					break;
			}
		}
		// Re-emits the fields that Read stored through AppendExtensionData, so field numbers this
		// code does not know survive a read-then-write round trip.
		ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)(object)obj, writer);
	}
	/// <summary>
	/// Reads fields until ReadFieldHeader returns 0 at the end of the message or sub-item. obj may
	/// be null; an instance is then created on the first field, or by the check after the loop, so
	/// every path returns a non-null object.
	/// </summary>
	private static Protos.StoreRequest Read(Protos.StoreRequest obj, ProtoBuf.ProtoReader reader) {
		// Holds the decoded platform; it reaches obj only when field 1 appears.
		var platform = default(Protos.StorePlatform);
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch(field) {
				case 1:
				{
					if(obj == null) {
						// NoteObject registers the new instance with the reader before any of its
						// fields are filled.
						var created = new Protos.StoreRequest(); ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					var value = reader.ReadInt32();
					// Mirrors the writer's mapping: wire value 4 becomes (StorePlatform)4. Any
					// other number, such as 0 or 7, goes to ThrowEnumException rather than being
					// stored as an undefined enum.
					switch (value)
					{
						case 1:
							platform = (Protos.StorePlatform)1;
							break;
						case 2:
							platform = (Protos.StorePlatform)2;
							break;
						case 3:
							platform = (Protos.StorePlatform)3;
							break;
						case 4:
							platform = (Protos.StorePlatform)4;
							break;
						case 5:
							platform = (Protos.StorePlatform)5;
							break;
						case 6:
							platform = (Protos.StorePlatform)6;
							break;
						default:
							reader.ThrowEnumException(typeof(Protos.StorePlatform), value);
							break;
					}
					// If field 1 occurs twice, the second value overwrites the first, so the last
					// occurrence wins.
					obj.StorePlatform = platform;
					break;
				}
				default:
				{
					if(obj == null) {
						var created = new Protos.StoreRequest(); ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					// Unknown field numbers are kept in the object's extension data rather than
					// dropped, which lets the matching Write append them back.
					reader.AppendExtensionData((ProtoBuf.IExtensible)(object)obj);
					break;
				}
			}
		}
		// Covers a message with no fields at all; without this check a null obj passed in would be
		// returned as null.
		if(obj == null) {
			var created = new Protos.StoreRequest(); ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}
	/// <summary>
	/// Writes each store item as a length-delimited field 1, then a non-empty store version as
	/// field 2, then any kept extension data. A null list writes no items.
	/// </summary>
	private static void Write(Protos.StoreResponse obj, ProtoBuf.ProtoWriter writer) {
		if(obj.GetType() != (object)typeof(Protos.StoreResponse)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Protos.StoreResponse), obj.GetType());
		var items = obj.StoreItem;
		if (items != null)
			foreach (var item in items)
			{
				// Each element gets its own header, so a list of three items produces three
				// field-1 records rather than one packed block.
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				// StartSubItem opens a length-prefixed nested message and returns a token. That
				// token must be passed to the matching EndSubItem after the nested Write; skipping
				// or mismatching the pair breaks the length framing.
				var token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		var storeVersion = obj.StoreVersion;
		// Null and empty strings are both omitted, so a reader cannot tell them apart; either one
		// leaves the target property untouched on read.
		if (storeVersion != null)
			if (!(storeVersion == ""))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(storeVersion, writer);
			}
		ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)(object)obj, writer);
	}
	/// <summary>
	/// Uses the same lazy-creation loop as the StoreRequest reader. Field 1 carries repeated nested
	/// items and field 2 carries a string.
	/// </summary>
	private static Protos.StoreResponse Read(Protos.StoreResponse obj, ProtoBuf.ProtoReader reader) {
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch(field) {
				case 1:
				{
					if(obj == null) {
						var created = new Protos.StoreResponse(); ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					var items = obj.StoreItem;
					if (items == null)
					{
						items = new System.Collections.Generic.List<Protos.StoreItem>();
					}
					// Remembers the current field number so the do-while can keep consuming
					// adjacent records that carry the same number.
					var fieldNumber = reader.FieldNumber;
					// TryReadFieldHeader consumes the next header only when it has the same field
					// number. Otherwise it leaves the header for the outer loop, so items
					// interleaved with other fields are gathered over several passes.
					do
					{
						// Each item is read between StartSubItem and EndSubItem with a null
						// target, so every element is a fresh instance. EndSubItem then returns
						// the reader to the outer message.
						var token = ProtoBuf.ProtoReader.StartSubItem(reader);
						var item = Read((Protos.StoreItem)null, reader);
						ProtoBuf.ProtoReader.EndSubItem(token, reader);
						items.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					break;
				}
				case 2:
				{
					if(obj == null) {
						var created = new Protos.StoreResponse(); ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					var storeVersion = reader.ReadString();
					// A null string from the reader leaves the existing StoreVersion as it was.
					if (storeVersion != null)
					{
						obj.StoreVersion = storeVersion;
					}
					break;
				}
				default:
				{
					if(obj == null) {
						var created = new Protos.StoreResponse(); ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					reader.AppendExtensionData((ProtoBuf.IExtensible)(object)obj);
					break;
				}
			}
		}
		if(obj == null) {
			var created = new Protos.StoreResponse(); ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}
	/// <summary>
	/// Writes a purchase request: item id, payment currency, receipt, signature, platform and store
	/// version as fields 1, 2, 4, 5, 7 and 8. Numbers 3 and 6 are not written here; on read they
	/// fall to the default branch like any other unknown number.
	/// </summary>
	private static void Write(Protos.StoreTransactionRequest obj, ProtoBuf.ProtoWriter writer) {
		if(obj.GetType() != (object)typeof(Protos.StoreTransactionRequest)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Protos.StoreTransactionRequest), obj.GetType());
		var itemId = obj.ItemId;
		if (itemId != null)
			if (!(itemId == ""))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(itemId, writer);
			}
		var paymentCurrency = obj.PaymentCurrency;
		// Zero is treated as unset and omitted, so a reader keeps the new object's own
		// PaymentCurrency.
		if (paymentCurrency != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			// Written as a plain varint, not zigzag; under the protobuf wire format a negative
			// value here takes the full ten-byte two's-complement form, unlike the signed fields
			// of Target.
			ProtoBuf.ProtoWriter.WriteInt32(paymentCurrency, writer);
		}
		var receipt = obj.Receipt;
		if (receipt != null)
			if (!(receipt == ""))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(receipt, writer);
			}
		var signature = obj.Signature;
		if (signature != null)
			if (!(signature == ""))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(signature, writer);
			}
		var platform = obj.StorePlatform;
		// Uses the same platform encoding and omitted value as StoreRequest, but under field 7.
		if (platform != (Protos.StorePlatform)5)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
			switch(platform) {
				case (Protos.StorePlatform)1:
					ProtoBuf.ProtoWriter.WriteInt32(1, writer);
					break;
				case (Protos.StorePlatform)2:
					ProtoBuf.ProtoWriter.WriteInt32(2, writer);
					break;
				case (Protos.StorePlatform)3:
					ProtoBuf.ProtoWriter.WriteInt32(3, writer);
					break;
				case (Protos.StorePlatform)4:
					ProtoBuf.ProtoWriter.WriteInt32(4, writer);
					break;
				case (Protos.StorePlatform)5:
					ProtoBuf.ProtoWriter.WriteInt32(5, writer);
					break;
				case (Protos.StorePlatform)6:
					ProtoBuf.ProtoWriter.WriteInt32(6, writer);
					break;
				default:
					ProtoBuf.ProtoWriter.ThrowEnumException(writer, platform);
					break;
			}
		}
		var storeVersion = obj.StoreVersion;
		if (storeVersion != null)
			if (!(storeVersion == ""))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(storeVersion, writer);
			}
		ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)(object)obj, writer);
	}
	/// <summary>
	/// Reads the same field numbers back. Each branch creates obj on demand, so a message carrying
	/// only field 8 still yields an instance with just StoreVersion set.
	/// </summary>
	private static Protos.StoreTransactionRequest Read(Protos.StoreTransactionRequest obj, ProtoBuf.ProtoReader reader) {
		var platform = default(Protos.StorePlatform);
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch(field) {
				case 1:
				{
					if(obj == null) {
						var created = new Protos.StoreTransactionRequest(); ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					var itemId = reader.ReadString();
					if (itemId != null)
					{
						obj.ItemId = itemId;
					}
					break;
				}
				case 2:
				{
					if(obj == null) {
						var created = new Protos.StoreTransactionRequest(); ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					// No null guard is needed because an int cannot be null; a repeated field 2
					// overwrites the earlier value.
					obj.PaymentCurrency = reader.ReadInt32();
					break;
				}
				case 4:
				{
					if(obj == null) {
						var created = new Protos.StoreTransactionRequest(); ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					var receipt = reader.ReadString();
					if (receipt != null)
					{
						obj.Receipt = receipt;
					}
					break;
				}
				case 5:
				{
					if(obj == null) {
						var created = new Protos.StoreTransactionRequest(); ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					var signature = reader.ReadString();
					if (signature != null)
					{
						obj.Signature = signature;
					}
					break;
				}
				case 7:
				{
					if(obj == null) {
						var created = new Protos.StoreTransactionRequest(); ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					// Platform decoding matches the StoreRequest reader: a field-7 value outside 1
					// to 6 throws.
					var value = reader.ReadInt32();
					switch (value)
					{
						case 1:
							platform = (Protos.StorePlatform)1;
							break;
						case 2:
							platform = (Protos.StorePlatform)2;
							break;
						case 3:
							platform = (Protos.StorePlatform)3;
							break;
						case 4:
							platform = (Protos.StorePlatform)4;
							break;
						case 5:
							platform = (Protos.StorePlatform)5;
							break;
						case 6:
							platform = (Protos.StorePlatform)6;
							break;
						default:
							reader.ThrowEnumException(typeof(Protos.StorePlatform), value);
							break;
					}
					obj.StorePlatform = platform;
					break;
				}
				case 8:
				{
					if(obj == null) {
						var created = new Protos.StoreTransactionRequest(); ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					var storeVersion = reader.ReadString();
					if (storeVersion != null)
					{
						obj.StoreVersion = storeVersion;
					}
					break;
				}
				default:
				{
					if(obj == null) {
						var created = new Protos.StoreTransactionRequest(); ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					reader.AppendExtensionData((ProtoBuf.IExtensible)(object)obj);
					break;
				}
			}
		}
		if(obj == null) {
			var created = new Protos.StoreTransactionRequest(); ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}
	/// <summary>
	/// Writes the purchase outcome. Inventory, purchased result and store each go as a single
	/// sub-message; achievements and gallery entries go as repeated sub-messages; the amount and
	/// three Int64 values go as varints. Each is skipped when null or zero.
	/// </summary>
	private static void Write(Protos.StoreTransactionResponse obj, ProtoBuf.ProtoWriter writer) {
		if(obj.GetType() != (object)typeof(Protos.StoreTransactionResponse)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Protos.StoreTransactionResponse), obj.GetType());
		var inventory = obj.Inventory;
		if (inventory != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			var token = ProtoBuf.ProtoWriter.StartSubItem(inventory, writer);
			// Overload resolution picks the Write for the property's static type, so the nested
			// message follows that type's field layout.
			Write(inventory, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		var purchasedResult = obj.PurchasedResult;
		if (purchasedResult != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
			var token = ProtoBuf.ProtoWriter.StartSubItem(purchasedResult, writer);
			Write(purchasedResult, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		var achievements = obj.Achievement;
		if (achievements != null)
			foreach (var achievement in achievements)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
				var token = ProtoBuf.ProtoWriter.StartSubItem(achievement, writer);
				Write(achievement, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		var galleryEntries = obj.GalleryEntry;
		if (galleryEntries != null)
			foreach (var galleryEntry in galleryEntries)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
				var token = ProtoBuf.ProtoWriter.StartSubItem(galleryEntry, writer);
				Write(galleryEntry, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		var amountSpent = obj.AmountSpent;
		if (amountSpent != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(amountSpent, writer);
		}
		var store = obj.Store;
		if (store != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
			var token = ProtoBuf.ProtoWriter.StartSubItem(store, writer);
			Write(store, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		var currentServerTime = obj.CurrentServerTime;
		// Zero is the omitted value for each of the three Int64 fields. For example, a
		// CurrentServerTime of 0 writes nothing, while any other value writes field 7 as a varint.
		if (currentServerTime != 0L)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(currentServerTime, writer);
		}
		var staminaFullTime = obj.StaminaFullTime;
		if (staminaFullTime != 0L)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(staminaFullTime, writer);
		}
		var energyFullTime = obj.EnergyFullTime;
		if (energyFullTime != 0L)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(energyFullTime, writer);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)(object)obj, writer);
	}
	/// <summary>
	/// Reads the transaction response. Single nested messages merge into the existing property
	/// value, while repeated entries are gathered per field with the same do-while pattern as
	/// StoreResponse.
	/// </summary>
	private static Protos.StoreTransactionResponse Read(Protos.StoreTransactionResponse obj, ProtoBuf.ProtoReader reader) {
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch(field) {
				case 1:
				{
					if(obj == null) {
						var created = new Protos.StoreTransactionResponse(); ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					var token = ProtoBuf.ProtoReader.StartSubItem(reader);
					// Passing obj.Inventory lets the nested reader fill an existing instance
					// instead of replacing it. When the property is null, the nested reader
					// receives null and builds its own.
					var inventory = Read(obj.Inventory, reader);
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
					// Only a non-null result replaces the property, so an existing Inventory is
					// never cleared here.
					if (inventory != null)
					{
						obj.Inventory = inventory;
					}
					break;
				}
				case 2:
				{
					if(obj == null) {
						var created = new Protos.StoreTransactionResponse(); ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					var token = ProtoBuf.ProtoReader.StartSubItem(reader);
					var purchasedResult = Read(obj.PurchasedResult, reader);
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
					if (purchasedResult != null)
					{
						obj.PurchasedResult = purchasedResult;
					}
					break;
				}
				case 3:
				{
					if(obj == null) {
						var created = new Protos.StoreTransactionResponse(); ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					var achievements = obj.Achievement;
					if (achievements == null)
					{
						achievements = new System.Collections.Generic.List<Protos.Achievement>();
					}
					var fieldNumber = reader.FieldNumber;
					do
					{
						var token = ProtoBuf.ProtoReader.StartSubItem(reader);
						var achievement = Read((Protos.Achievement)null, reader);
						ProtoBuf.ProtoReader.EndSubItem(token, reader);
						achievements.Add(achievement);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					break;
				}
				case 4:
				{
					if(obj == null) {
						var created = new Protos.StoreTransactionResponse(); ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					var galleryEntries = obj.GalleryEntry;
					if (galleryEntries == null)
					{
						galleryEntries = new System.Collections.Generic.List<Protos.GalleryEntry>();
					}
					var fieldNumber = reader.FieldNumber;
					do
					{
						var token = ProtoBuf.ProtoReader.StartSubItem(reader);
						var galleryEntry = Read((Protos.GalleryEntry)null, reader);
						ProtoBuf.ProtoReader.EndSubItem(token, reader);
						galleryEntries.Add(galleryEntry);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					break;
				}
				case 5:
				{
					if(obj == null) {
						var created = new Protos.StoreTransactionResponse(); ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					obj.AmountSpent = reader.ReadInt32();
					break;
				}
				case 6:
				{
					if(obj == null) {
						var created = new Protos.StoreTransactionResponse(); ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					var token = ProtoBuf.ProtoReader.StartSubItem(reader);
					var store = Read(obj.Store, reader);
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
					if (store != null)
					{
						obj.Store = store;
					}
					break;
				}
				case 7:
				{
					if(obj == null) {
						var created = new Protos.StoreTransactionResponse(); ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					// Read as Int64 to match the WriteInt64 used on the write side for fields 7 to
					// 9.
					obj.CurrentServerTime = reader.ReadInt64();
					break;
				}
				case 8:
				{
					if(obj == null) {
						var created = new Protos.StoreTransactionResponse(); ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					obj.StaminaFullTime = reader.ReadInt64();
					break;
				}
				case 9:
				{
					if(obj == null) {
						var created = new Protos.StoreTransactionResponse(); ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					obj.EnergyFullTime = reader.ReadInt64();
					break;
				}
				default:
				{
					if(obj == null) {
						var created = new Protos.StoreTransactionResponse(); ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					reader.AppendExtensionData((ProtoBuf.IExtensible)(object)obj);
					break;
				}
			}
		}
		if(obj == null) {
			var created = new Protos.StoreTransactionResponse(); ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}
	/// <summary>
	/// Writes a target entry: a unit id string, four signed deltas and repeated runes. The deltas
	/// use SignedVariant (zigzag encoding), so small negative numbers stay short: -1 is sent as 1,
	/// 1 as 2, and -2 as 3.
	/// </summary>
	private static void Write(Protos.Target obj, ProtoBuf.ProtoWriter writer) {
		if(obj.GetType() != (object)typeof(Protos.Target)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Protos.Target), obj.GetType());
		var targetUnitId = obj.TargetUnitId;
		if (targetUnitId != null)
			if (!(targetUnitId == ""))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(targetUnitId, writer);
			}
		var healthDelta = obj.HealthDelta;
		// A zero delta is omitted, so a reader leaves that delta at the new object's own value.
		if (healthDelta != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.SignedVariant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(healthDelta, writer);
		}
		var powerDelta = obj.PowerDelta;
		if (powerDelta != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.SignedVariant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(powerDelta, writer);
		}
		var initiativeDelta = obj.InitiativeDelta;
		if (initiativeDelta != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.SignedVariant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(initiativeDelta, writer);
		}
		var healthFactionDelta = obj.HealthFactionDelta;
		if (healthFactionDelta != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.SignedVariant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(healthFactionDelta, writer);
		}
		var runes = obj.Rune;
		if (runes != null)
			foreach (var rune in runes)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
				var token = ProtoBuf.ProtoWriter.StartSubItem(rune, writer);
				Write(rune, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)(object)obj, writer);
	}
	/// <summary>
	/// Reads a target entry; the four delta fields must be decoded with the same zigzag rule the
	/// writer used.
	/// </summary>
	private static Protos.Target Read(Protos.Target obj, ProtoBuf.ProtoReader reader) {
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch(field) {
				case 1:
				{
					if(obj == null) {
						var created = new Protos.Target(); ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					var targetUnitId = reader.ReadString();
					if (targetUnitId != null)
					{
						obj.TargetUnitId = targetUnitId;
					}
					break;
				}
				case 2:
				{
					if(obj == null) {
						var created = new Protos.Target(); ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					// Hint switches the reader to zigzag decoding for this value. Without it, a
					// sent 1 would be read as 1 instead of -1.
					reader.Hint(ProtoBuf.WireType.SignedVariant);
					obj.HealthDelta = reader.ReadInt32();
					break;
				}
				case 3:
				{
					if(obj == null) {
						var created = new Protos.Target(); ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					reader.Hint(ProtoBuf.WireType.SignedVariant);
					obj.PowerDelta = reader.ReadInt32();
					break;
				}
				case 4:
				{
					if(obj == null) {
						var created = new Protos.Target(); ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					reader.Hint(ProtoBuf.WireType.SignedVariant);
					obj.InitiativeDelta = reader.ReadInt32();
					break;
				}
				case 5:
				{
					if(obj == null) {
						var created = new Protos.Target(); ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					reader.Hint(ProtoBuf.WireType.SignedVariant);
					obj.HealthFactionDelta = reader.ReadInt32();
					break;
				}
				case 6:
				{
					if(obj == null) {
						var created = new Protos.Target(); ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					var runes = obj.Rune;
					if (runes == null)
					{
						runes = new System.Collections.Generic.List<Protos.Rune>();
					}
					var fieldNumber = reader.FieldNumber;
					// Consecutive rune records with the same field number are read in one pass,
					// each into a new Rune.
					do
					{
						var token = ProtoBuf.ProtoReader.StartSubItem(reader);
						var rune = Read((Protos.Rune)null, reader);
						ProtoBuf.ProtoReader.EndSubItem(token, reader);
						runes.Add(rune);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					break;
				}
				default:
				{
					if(obj == null) {
						var created = new Protos.Target(); ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					reader.AppendExtensionData((ProtoBuf.IExtensible)(object)obj);
					break;
				}
			}
		}
		if(obj == null) {
			var created = new Protos.Target(); ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}
	/// <summary>
	/// Writes a tutorial message as five optional strings in fields 1 to 5, each left out when null
	/// or empty, followed by any kept extension data.
	/// </summary>
	private static void Write(Protos.TutorialMessage obj, ProtoBuf.ProtoWriter writer) {
		if(obj.GetType() != (object)typeof(Protos.TutorialMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Protos.TutorialMessage), obj.GetType());
		var id = obj.Id;
		if (id != null)
			if (!(id == ""))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(id, writer);
			}
		var title = obj.Title;
		if (title != null)
			if (!(title == ""))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(title, writer);
			}
		var message = obj.Message;
		if (message != null)
			if (!(message == ""))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(message, writer);
			}
		var submessage = obj.Submessage;
		if (submessage != null)
			if (!(submessage == ""))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(submessage, writer);
			}
		var icon = obj.Icon;
		if (icon != null)
			if (!(icon == ""))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(icon, writer);
			}
		// Extension data goes last, after all known fields, as in each writer above.
		ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)(object)obj, writer);
	}
}
