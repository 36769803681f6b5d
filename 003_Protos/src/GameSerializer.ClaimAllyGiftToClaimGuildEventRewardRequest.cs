/*
 * Serializes nine claim-related protobuf messages by pairing a static Write and Read overload for
 * each message type on the GameSerializer type model. Each Write rejects subclasses. It then emits
 * only set fields, in ascending field-number order, wrapping nested messages in StartSubItem and
 * EndSubItem so they are length-prefixed, and finishes with any extension data the object holds.
 * Each Read loops over field headers until the reader returns zero and dispatches on the field
 * number. It creates the target lazily and registers it with NoteObject, and unrecognised fields
 * go into extension data so that a later Write emits them again. Nested and repeated message
 * fields call the matching overload for InventoryDelta, Inventory, Achievement, GalleryEntry or
 * Store, so those overloads must keep the same sub-item discipline.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

// ReSharper disable InconsistentNaming
// ReSharper disable UnusedMember.Local

public sealed partial class GameSerializer : TypeModel
{
		/// <summary>
		/// Writes every element of the Id list as its own field-1 string, so a list holding "a" and
		/// "b" produces two separate tagged entries. A null list and an empty list both produce no
		/// field at all, and the reader cannot tell them apart.
		/// </summary>
		static void Write(Protos.ClaimAllyGiftRequest gift, ProtoBuf.ProtoWriter writer)
		{
			// Only the exact runtime type is accepted, and a derived instance is rejected through
			// ThrowUnexpectedSubtype instead of being written with this base layout; every Write
			// overload in this class starts with the same check.
			if (gift.GetType() != typeof(Protos.ClaimAllyGiftRequest))
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Protos.ClaimAllyGiftRequest), gift.GetType());
			global::System.Collections.Generic.List<string> ids = gift.Id;
			if (ids != null)
			{
				// The List struct enumerator is used directly, so changing the list from elsewhere
				// while it is being written makes MoveNext throw.
				global::System.Collections.Generic.List<string>.Enumerator en = ids.GetEnumerator();
				while (en.MoveNext())
				{
					string id = en.Current;
					// Field 1 with the length-delimited wire type is encoded as the key byte (1 <<
					// 3) | 2 = 10, followed by the string's UTF-8 byte length and its bytes.
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.ProtoWriter.WriteString(id, writer);
				}
			}
			// Extension data is appended after all known fields, so unknown fields captured by the
			// matching Read are sent on unchanged when the message is written again.
			global::ProtoBuf.ProtoWriter.AppendExtensionData(gift, writer);
		}

		/// <summary>
		/// Accepts either an existing instance or null and always returns a non-null instance. The
		/// loop ends when ReadFieldHeader returns 0, which happens at the end of the stream or at
		/// the end of the enclosing sub-item.
		/// </summary>
		static Protos.ClaimAllyGiftRequest Read(Protos.ClaimAllyGiftRequest obj, ProtoBuf.ProtoReader reader)
		{
			int fieldNumber = 0;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
				if (fieldNumber != 1)
				{
					// The instance is created only when the first field needs it, and NoteObject
					// registers it with the reader before any data is stored into it. The same
					// create-then-note block is repeated in every branch of every Read here.
					if (obj == null)
					{
						Protos.ClaimAllyGiftRequest _subObj = new Protos.ClaimAllyGiftRequest();
						global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
						obj = _subObj;
					}
					// Any field number other than 1 is kept as raw extension data instead of being
					// dropped or treated as an error.
					reader.AppendExtensionData(obj);
					continue;
				}
				else
				{
					if (obj == null)
					{
						Protos.ClaimAllyGiftRequest _subObj = new Protos.ClaimAllyGiftRequest();
						global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
						obj = _subObj;
					}
					global::System.Collections.Generic.List<string> ids = obj.Id;
					if (ids == null)
						ids = new global::System.Collections.Generic.List<string>();
					// Remembers the current field number so the do-while can consume consecutive
					// field-1 entries without going back through the outer dispatch.
					// TryReadFieldHeader consumes the next header only when it carries that same
					// number.
					int num = reader.FieldNumber;
					// With "a" and "b" on the wire, the first pass reads "a",
					// TryReadFieldHeader(1) succeeds and "b" is read, and the next check fails.
					// That leaves the following header for the outer ReadFieldHeader.
					do
						ids.Add(reader.ReadString());
					while (reader.TryReadFieldHeader(num));
					continue;
				}
			// Input with no fields still yields a freshly created and noted instance, so callers
			// never receive null.
			if (obj == null)
			{
				Protos.ClaimAllyGiftRequest _subObj = new Protos.ClaimAllyGiftRequest();
				global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
				obj = _subObj;
			}
			return obj;
		}

		/// <summary>
		/// Writes the Award sub-message as field 1 only when it is non-null, then appends extension
		/// data.
		/// </summary>
		static void Write(Protos.ClaimAllyGiftResponse response, ProtoBuf.ProtoWriter writer)
		{
			if (response.GetType() != typeof(Protos.ClaimAllyGiftResponse))
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Protos.ClaimAllyGiftResponse), response.GetType());
			Protos.InventoryDelta award = response.Award;
			if (award != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				// StartSubItem and EndSubItem bracket the nested write so the writer can put a
				// length prefix in front of it. The token must go back to the matching EndSubItem,
				// and nested brackets must close in the reverse order they opened.
				SubItemToken awardToken = global::ProtoBuf.ProtoWriter.StartSubItem(award, writer);
				// Overload resolution on the static type InventoryDelta picks that message's
				// Write, which performs its own exact-type check.
				Write(award, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(awardToken, writer);
			}
			global::ProtoBuf.ProtoWriter.AppendExtensionData(response, writer);
		}

		/// <summary>
		/// Field 1 holds the Award sub-message, and every other field number goes to extension
		/// data.
		/// </summary>
		static Protos.ClaimAllyGiftResponse Read(Protos.ClaimAllyGiftResponse obj, ProtoBuf.ProtoReader reader)
		{
			int fieldNumber = 0;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
				if (fieldNumber != 1)
				{
					if (obj == null)
					{
						Protos.ClaimAllyGiftResponse _subObj = new Protos.ClaimAllyGiftResponse();
						global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
						obj = _subObj;
					}
					reader.AppendExtensionData(obj);
					continue;
				}
				else
				{
					if (obj == null)
					{
						Protos.ClaimAllyGiftResponse _subObj = new Protos.ClaimAllyGiftResponse();
						global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
						obj = _subObj;
					}
					Protos.ClaimAllyGiftResponse target = obj;
					Protos.InventoryDelta award = obj.Award;
					// StartSubItem restricts the reader to the nested message's length prefix. The
					// nested Read's header loop therefore returns 0 at the end of the award
					// instead of running on into this message's remaining fields.
					SubItemToken awardToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// The current Award is passed in, and the property is replaced only when the
					// call returns non-null, so a null result leaves any earlier value in place.
					Protos.InventoryDelta readAward = Read(award, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(awardToken, reader);
					if (readAward != null)
						target.Award = readAward;
					continue;
				}
			if (obj == null)
			{
				Protos.ClaimAllyGiftResponse _subObj = new Protos.ClaimAllyGiftResponse();
				global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
				obj = _subObj;
			}
			return obj;
		}

		/// <summary>
		/// MessageId is skipped when it is null or empty, so both cases put nothing on the wire.
		/// After a round trip, either case leaves MessageId at whatever the new instance starts
		/// with.
		/// </summary>
		static void Write(Protos.ClaimDelayedPurchaseRequest request, ProtoBuf.ProtoWriter writer)
		{
			if (request.GetType() != typeof(Protos.ClaimDelayedPurchaseRequest))
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Protos.ClaimDelayedPurchaseRequest), request.GetType());
			string messageId = request.MessageId;
			if (messageId != null && messageId != "")
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(messageId, writer);
			}
			global::ProtoBuf.ProtoWriter.AppendExtensionData(request, writer);
		}

		/// <summary>
		/// Field 1 is MessageId as a string, and every other field number is kept as extension
		/// data.
		/// </summary>
		static Protos.ClaimDelayedPurchaseRequest Read(Protos.ClaimDelayedPurchaseRequest obj, ProtoBuf.ProtoReader reader)
		{
			int fieldNumber = 0;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
				if (fieldNumber != 1)
				{
					if (obj == null)
					{
						Protos.ClaimDelayedPurchaseRequest _subObj = new Protos.ClaimDelayedPurchaseRequest();
						global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
						obj = _subObj;
					}
					reader.AppendExtensionData(obj);
					continue;
				}
				else
				{
					if (obj == null)
					{
						Protos.ClaimDelayedPurchaseRequest _subObj = new Protos.ClaimDelayedPurchaseRequest();
						global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
						obj = _subObj;
					}
					Protos.ClaimDelayedPurchaseRequest target = obj;
					string messageId = reader.ReadString();
					// The value is assigned only when ReadString returns non-null; if field 1
					// appears more than once, the last occurrence wins.
					if (messageId != null)
						target.MessageId = messageId;
					continue;
				}
			if (obj == null)
			{
				Protos.ClaimDelayedPurchaseRequest _subObj = new Protos.ClaimDelayedPurchaseRequest();
				global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
				obj = _subObj;
			}
			return obj;
		}

		/// <summary>
		/// Emits six fields in order: Inventory (1), PurchasedResult (2), each Achievement (3),
		/// each GalleryEntry (4), AmountSpent as a varint (5) and Store (6). Null sub-messages and
		/// null lists are skipped entirely.
		/// </summary>
		static void Write(Protos.ClaimDelayedPurchaseResponse resp, ProtoBuf.ProtoWriter writer)
		{
			if (resp.GetType() != typeof(Protos.ClaimDelayedPurchaseResponse))
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Protos.ClaimDelayedPurchaseResponse), resp.GetType());
			Protos.Inventory inventory = resp.Inventory;
			if (inventory != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				// Each nested message gets its own token, and that token is closed before the next
				// field starts, so the length prefixes never overlap.
				SubItemToken inventoryToken = global::ProtoBuf.ProtoWriter.StartSubItem(inventory, writer);
				Write(inventory, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(inventoryToken, writer);
			}
			Protos.InventoryDelta purchased = resp.PurchasedResult;
			if (purchased != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
				SubItemToken purchasedToken = global::ProtoBuf.ProtoWriter.StartSubItem(purchased, writer);
				Write(purchased, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(purchasedToken, writer);
			}
			global::System.Collections.Generic.List<Protos.Achievement> achievements = resp.Achievement;
			if (achievements != null)
			{
				// Each Achievement is written as a separate field-3 sub-item rather than as one
				// packed block, and this matches the per-item loop in Read.
				global::System.Collections.Generic.List<Protos.Achievement>.Enumerator en = achievements.GetEnumerator();
				while (en.MoveNext())
				{
					Protos.Achievement achievement = en.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
					SubItemToken achievementToken = global::ProtoBuf.ProtoWriter.StartSubItem(achievement, writer);
					Write(achievement, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(achievementToken, writer);
				}
			}
			global::System.Collections.Generic.List<Protos.GalleryEntry> galleryEntries = resp.GalleryEntry;
			if (galleryEntries != null)
			{
				global::System.Collections.Generic.List<Protos.GalleryEntry>.Enumerator en2 = galleryEntries.GetEnumerator();
				while (en2.MoveNext())
				{
					Protos.GalleryEntry galleryEntry = en2.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
					SubItemToken galleryToken = global::ProtoBuf.ProtoWriter.StartSubItem(galleryEntry, writer);
					Write(galleryEntry, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(galleryToken, writer);
				}
			}
			// A zero AmountSpent is not written, so zero and an absent field read back the same.
			// For example, 250 is written as key byte (5 << 3) | 0 = 40 followed by the varint
			// bytes 0xFA 0x01.
			int amountSpent = resp.AmountSpent;
			if (amountSpent != 0)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(amountSpent, writer);
			}
			Protos.Store store = resp.Store;
			if (store != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
				SubItemToken storeToken = global::ProtoBuf.ProtoWriter.StartSubItem(store, writer);
				Write(store, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(storeToken, writer);
			}
			global::ProtoBuf.ProtoWriter.AppendExtensionData(resp, writer);
		}

		/// <summary>
		/// Dispatches through nested if statements on field numbers 1 to 6. Only a number outside
		/// that range reaches the innermost branch and becomes extension data.
		/// </summary>
		static Protos.ClaimDelayedPurchaseResponse Read(Protos.ClaimDelayedPurchaseResponse obj, ProtoBuf.ProtoReader reader)
		{
			int fieldNumber = 0;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
				if (fieldNumber != 1)
				{
					if (fieldNumber != 2)
					{
						if (fieldNumber != 3)
						{
							if (fieldNumber != 4)
							{
								if (fieldNumber != 5)
								{
									if (fieldNumber != 6)
									{
										if (obj == null)
										{
											Protos.ClaimDelayedPurchaseResponse _subObj = new Protos.ClaimDelayedPurchaseResponse();
											global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
											obj = _subObj;
										}
										reader.AppendExtensionData(obj);
										continue;
									}
									else
									{
										if (obj == null)
										{
											Protos.ClaimDelayedPurchaseResponse _subObj = new Protos.ClaimDelayedPurchaseResponse();
											global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
											obj = _subObj;
										}
										Protos.ClaimDelayedPurchaseResponse storeTarget = obj;
										// Store is merged in the same way as the other singular
										// sub-messages: the current value goes to the nested Read
										// and is replaced only by a non-null result.
										Protos.Store store = obj.Store;
										SubItemToken storeToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
										Protos.Store readStore = Read(store, reader);
										global::ProtoBuf.ProtoReader.EndSubItem(storeToken, reader);
										if (readStore != null)
											storeTarget.Store = readStore;
										continue;
									}
								}
								else
								{
									if (obj == null)
									{
										Protos.ClaimDelayedPurchaseResponse _subObj = new Protos.ClaimDelayedPurchaseResponse();
										global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
										obj = _subObj;
									}
									// AmountSpent is assigned directly from the varint, so a later
									// occurrence overwrites an earlier one, and an explicit zero
									// on the wire does set zero.
									obj.AmountSpent = reader.ReadInt32();
									continue;
								}
							}
							else
							{
								if (obj == null)
								{
									Protos.ClaimDelayedPurchaseResponse _subObj = new Protos.ClaimDelayedPurchaseResponse();
									global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
									obj = _subObj;
								}
								global::System.Collections.Generic.List<Protos.GalleryEntry> galleryEntries = obj.GalleryEntry;
								if (galleryEntries == null)
									galleryEntries = new global::System.Collections.Generic.List<Protos.GalleryEntry>();
								// Consecutive field-4 entries are read in one pass; a field-4
								// entry that reappears after another field re-enters this branch
								// through the outer loop.
								int num = reader.FieldNumber;
								do
								{
									global::System.Collections.Generic.List<Protos.GalleryEntry> galleryList = galleryEntries;
									SubItemToken galleryToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
									// Each repeated entry is read into a new instance by passing
									// default, unlike singular fields, which pass their current
									// value in.
									Protos.GalleryEntry galleryEntry = Read(default(Protos.GalleryEntry), reader);
									global::ProtoBuf.ProtoReader.EndSubItem(galleryToken, reader);
									galleryList.Add(galleryEntry);
								}
								while (reader.TryReadFieldHeader(num));
								continue;
							}
						}
						else
						{
							if (obj == null)
							{
								Protos.ClaimDelayedPurchaseResponse _subObj = new Protos.ClaimDelayedPurchaseResponse();
								global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
								obj = _subObj;
							}
							global::System.Collections.Generic.List<Protos.Achievement> achievements = obj.Achievement;
							if (achievements == null)
								achievements = new global::System.Collections.Generic.List<Protos.Achievement>();
							// The same field-number capture used for gallery entries lets a run of
							// field-3 achievements be read without returning to the dispatch
							// chain.
							int num = reader.FieldNumber;
							do
							{
								global::System.Collections.Generic.List<Protos.Achievement> achievementList = achievements;
								SubItemToken achievementToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
								Protos.Achievement achievement = Read(default(Protos.Achievement), reader);
								global::ProtoBuf.ProtoReader.EndSubItem(achievementToken, reader);
								achievementList.Add(achievement);
							}
							while (reader.TryReadFieldHeader(num));
							continue;
						}
					}
					else
					{
						if (obj == null)
						{
							Protos.ClaimDelayedPurchaseResponse _subObj = new Protos.ClaimDelayedPurchaseResponse();
							global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
							obj = _subObj;
						}
						Protos.ClaimDelayedPurchaseResponse purchasedTarget = obj;
						// PurchasedResult, at field 2, follows the singular sub-message pattern:
						// the existing value goes in and only a non-null result replaces it.
						Protos.InventoryDelta purchased = obj.PurchasedResult;
						SubItemToken purchasedToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						Protos.InventoryDelta readPurchased = Read(purchased, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(purchasedToken, reader);
						if (readPurchased != null)
							purchasedTarget.PurchasedResult = readPurchased;
						continue;
					}
				}
				else
				{
					if (obj == null)
					{
						Protos.ClaimDelayedPurchaseResponse _subObj = new Protos.ClaimDelayedPurchaseResponse();
						global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
						obj = _subObj;
					}
					Protos.ClaimDelayedPurchaseResponse inventoryTarget = obj;
					Protos.Inventory inventory = obj.Inventory;
					SubItemToken inventoryToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// Inventory is read inside its own sub-item bounds, so a malformed nested
					// length fails inside this block rather than corrupting the outer field
					// sequence.
					Protos.Inventory readInventory = Read(inventory, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(inventoryToken, reader);
					if (readInventory != null)
						inventoryTarget.Inventory = readInventory;
					continue;
				}
			if (obj == null)
			{
				Protos.ClaimDelayedPurchaseResponse _subObj = new Protos.ClaimDelayedPurchaseResponse();
				global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
				obj = _subObj;
			}
			return obj;
		}

		/// <summary>
		/// Uses the same layout as the delayed-purchase request: one MessageId string at field 1,
		/// omitted when null or empty, followed by extension data.
		/// </summary>
		static void Write(Protos.ClaimFacebookLinkIncentiveRequest request, ProtoBuf.ProtoWriter writer)
		{
			if (request.GetType() != typeof(Protos.ClaimFacebookLinkIncentiveRequest))
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Protos.ClaimFacebookLinkIncentiveRequest), request.GetType());
			string messageId = request.MessageId;
			if (messageId != null && messageId != "")
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(messageId, writer);
			}
			global::ProtoBuf.ProtoWriter.AppendExtensionData(request, writer);
		}

		/// <summary>
		/// Reads MessageId from field 1 and keeps every other field number as extension data,
		/// returning a new instance when the input is empty.
		/// </summary>
		static Protos.ClaimFacebookLinkIncentiveRequest Read(Protos.ClaimFacebookLinkIncentiveRequest obj, ProtoBuf.ProtoReader reader)
		{
			int fieldNumber = 0;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
				if (fieldNumber != 1)
				{
					if (obj == null)
					{
						Protos.ClaimFacebookLinkIncentiveRequest _subObj = new Protos.ClaimFacebookLinkIncentiveRequest();
						global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
						obj = _subObj;
					}
					reader.AppendExtensionData(obj);
					continue;
				}
				else
				{
					if (obj == null)
					{
						Protos.ClaimFacebookLinkIncentiveRequest _subObj = new Protos.ClaimFacebookLinkIncentiveRequest();
						global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
						obj = _subObj;
					}
					Protos.ClaimFacebookLinkIncentiveRequest target = obj;
					string messageId = reader.ReadString();
					if (messageId != null)
						target.MessageId = messageId;
					continue;
				}
			if (obj == null)
			{
				Protos.ClaimFacebookLinkIncentiveRequest _subObj = new Protos.ClaimFacebookLinkIncentiveRequest();
				global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
				obj = _subObj;
			}
			return obj;
		}

		/// <summary>
		/// Writes Award as field 1 when it is non-null, then each GalleryEntry as its own field-2
		/// sub-item, then extension data.
		/// </summary>
		static void Write(Protos.ClaimFacebookLinkIncentiveResponse response, ProtoBuf.ProtoWriter writer)
		{
			if (response.GetType() != typeof(Protos.ClaimFacebookLinkIncentiveResponse))
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Protos.ClaimFacebookLinkIncentiveResponse), response.GetType());
			Protos.InventoryDelta award = response.Award;
			if (award != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				SubItemToken awardToken = global::ProtoBuf.ProtoWriter.StartSubItem(award, writer);
				Write(award, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(awardToken, writer);
			}
			global::System.Collections.Generic.List<Protos.GalleryEntry> galleryEntries = response.GalleryEntry;
			if (galleryEntries != null)
			{
				global::System.Collections.Generic.List<Protos.GalleryEntry>.Enumerator en = galleryEntries.GetEnumerator();
				while (en.MoveNext())
				{
					Protos.GalleryEntry galleryEntry = en.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
					SubItemToken galleryToken = global::ProtoBuf.ProtoWriter.StartSubItem(galleryEntry, writer);
					Write(galleryEntry, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(galleryToken, writer);
				}
			}
			global::ProtoBuf.ProtoWriter.AppendExtensionData(response, writer);
		}

		/// <summary>
		/// Field 1 is the singular Award, field 2 is the repeated GalleryEntry list, and anything
		/// else goes to extension data.
		/// </summary>
		static Protos.ClaimFacebookLinkIncentiveResponse Read(Protos.ClaimFacebookLinkIncentiveResponse obj, ProtoBuf.ProtoReader reader)
		{
			int fieldNumber = 0;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
				if (fieldNumber != 1)
				{
					if (fieldNumber != 2)
					{
						if (obj == null)
						{
							Protos.ClaimFacebookLinkIncentiveResponse _subObj = new Protos.ClaimFacebookLinkIncentiveResponse();
							global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
							obj = _subObj;
						}
						reader.AppendExtensionData(obj);
						continue;
					}
					else
					{
						if (obj == null)
						{
							Protos.ClaimFacebookLinkIncentiveResponse _subObj = new Protos.ClaimFacebookLinkIncentiveResponse();
							global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
							obj = _subObj;
						}
						global::System.Collections.Generic.List<Protos.GalleryEntry> galleryEntries = obj.GalleryEntry;
						if (galleryEntries == null)
							galleryEntries = new global::System.Collections.Generic.List<Protos.GalleryEntry>();
						// The captured number is 2 here, so TryReadFieldHeader only keeps looping
						// while consecutive headers are gallery entries.
						int num = reader.FieldNumber;
						do
						{
							global::System.Collections.Generic.List<Protos.GalleryEntry> galleryList = galleryEntries;
							SubItemToken galleryToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
							Protos.GalleryEntry galleryEntry = Read(default(Protos.GalleryEntry), reader);
							global::ProtoBuf.ProtoReader.EndSubItem(galleryToken, reader);
							galleryList.Add(galleryEntry);
						}
						while (reader.TryReadFieldHeader(num));
						continue;
					}
				}
				else
				{
					if (obj == null)
					{
						Protos.ClaimFacebookLinkIncentiveResponse _subObj = new Protos.ClaimFacebookLinkIncentiveResponse();
						global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
						obj = _subObj;
					}
					Protos.ClaimFacebookLinkIncentiveResponse target = obj;
					Protos.InventoryDelta award = obj.Award;
					SubItemToken awardToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// The existing Award is handed to the InventoryDelta reader within the
					// sub-item bounds, and the property changes only when a non-null value comes
					// back.
					Protos.InventoryDelta readAward = Read(award, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(awardToken, reader);
					if (readAward != null)
						target.Award = readAward;
					continue;
				}
			if (obj == null)
			{
				Protos.ClaimFacebookLinkIncentiveResponse _subObj = new Protos.ClaimFacebookLinkIncentiveResponse();
				global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
				obj = _subObj;
			}
			return obj;
		}

		/// <summary>
		/// Writes EventId at field 1 only when it is non-null and non-empty, then appends extension
		/// data.
		/// </summary>
		static void Write(Protos.ClaimGameEventRewardRequest request, ProtoBuf.ProtoWriter writer)
		{
			if (request.GetType() != typeof(Protos.ClaimGameEventRewardRequest))
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Protos.ClaimGameEventRewardRequest), request.GetType());
			string eventId = request.EventId;
			if (eventId != null && eventId != "")
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(eventId, writer);
			}
			global::ProtoBuf.ProtoWriter.AppendExtensionData(request, writer);
		}

		/// <summary>
		/// Reads EventId from field 1; a null result from ReadString leaves the property untouched,
		/// and other field numbers become extension data.
		/// </summary>
		static Protos.ClaimGameEventRewardRequest Read(Protos.ClaimGameEventRewardRequest obj, ProtoBuf.ProtoReader reader)
		{
			int fieldNumber = 0;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
				if (fieldNumber != 1)
				{
					if (obj == null)
					{
						Protos.ClaimGameEventRewardRequest _subObj = new Protos.ClaimGameEventRewardRequest();
						global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
						obj = _subObj;
					}
					reader.AppendExtensionData(obj);
					continue;
				}
				else
				{
					if (obj == null)
					{
						Protos.ClaimGameEventRewardRequest _subObj = new Protos.ClaimGameEventRewardRequest();
						global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
						obj = _subObj;
					}
					Protos.ClaimGameEventRewardRequest target = obj;
					string eventId = reader.ReadString();
					if (eventId != null)
						target.EventId = eventId;
					continue;
				}
			if (obj == null)
			{
				Protos.ClaimGameEventRewardRequest _subObj = new Protos.ClaimGameEventRewardRequest();
				global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
				obj = _subObj;
			}
			return obj;
		}

		/// <summary>
		/// Award here is a list, not a single sub-message, so each InventoryDelta is written as its
		/// own field-1 item. Each Achievement follows at field 2 and each GalleryEntry at field 3.
		/// </summary>
		static void Write(Protos.ClaimGameEventRewardResponse response, ProtoBuf.ProtoWriter writer)
		{
			if (response.GetType() != typeof(Protos.ClaimGameEventRewardResponse))
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Protos.ClaimGameEventRewardResponse), response.GetType());
			global::System.Collections.Generic.List<Protos.InventoryDelta> awards = response.Award;
			if (awards != null)
			{
				global::System.Collections.Generic.List<Protos.InventoryDelta>.Enumerator en = awards.GetEnumerator();
				while (en.MoveNext())
				{
					Protos.InventoryDelta award = en.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
					SubItemToken awardToken = global::ProtoBuf.ProtoWriter.StartSubItem(award, writer);
					Write(award, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(awardToken, writer);
				}
			}
			global::System.Collections.Generic.List<Protos.Achievement> achievements = response.Achievement;
			if (achievements != null)
			{
				global::System.Collections.Generic.List<Protos.Achievement>.Enumerator en2 = achievements.GetEnumerator();
				while (en2.MoveNext())
				{
					Protos.Achievement achievement = en2.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
					SubItemToken achievementToken = global::ProtoBuf.ProtoWriter.StartSubItem(achievement, writer);
					Write(achievement, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(achievementToken, writer);
				}
			}
			global::System.Collections.Generic.List<Protos.GalleryEntry> galleryEntries = response.GalleryEntry;
			if (galleryEntries != null)
			{
				global::System.Collections.Generic.List<Protos.GalleryEntry>.Enumerator en3 = galleryEntries.GetEnumerator();
				while (en3.MoveNext())
				{
					Protos.GalleryEntry galleryEntry = en3.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
					SubItemToken galleryToken = global::ProtoBuf.ProtoWriter.StartSubItem(galleryEntry, writer);
					Write(galleryEntry, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(galleryToken, writer);
				}
			}
			global::ProtoBuf.ProtoWriter.AppendExtensionData(response, writer);
		}

		/// <summary>
		/// Dispatches field 1 to the Award list, field 2 to Achievement and field 3 to
		/// GalleryEntry, reading each run of identical field numbers in one do-while.
		/// </summary>
		static Protos.ClaimGameEventRewardResponse Read(Protos.ClaimGameEventRewardResponse obj, ProtoBuf.ProtoReader reader)
		{
			int fieldNumber = 0;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
				if (fieldNumber != 1)
				{
					if (fieldNumber != 2)
					{
						if (fieldNumber != 3)
						{
							if (obj == null)
							{
								Protos.ClaimGameEventRewardResponse _subObj = new Protos.ClaimGameEventRewardResponse();
								global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
								obj = _subObj;
							}
							reader.AppendExtensionData(obj);
							continue;
						}
						else
						{
							if (obj == null)
							{
								Protos.ClaimGameEventRewardResponse _subObj = new Protos.ClaimGameEventRewardResponse();
								global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
								obj = _subObj;
							}
							global::System.Collections.Generic.List<Protos.GalleryEntry> galleryEntries = obj.GalleryEntry;
							if (galleryEntries == null)
								galleryEntries = new global::System.Collections.Generic.List<Protos.GalleryEntry>();
							// A run of three consecutive field-3 headers is consumed in three
							// passes of this loop with a single outer dispatch.
							int num = reader.FieldNumber;
							do
							{
								global::System.Collections.Generic.List<Protos.GalleryEntry> galleryList = galleryEntries;
								SubItemToken galleryToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
								Protos.GalleryEntry galleryEntry = Read(default(Protos.GalleryEntry), reader);
								global::ProtoBuf.ProtoReader.EndSubItem(galleryToken, reader);
								galleryList.Add(galleryEntry);
							}
							while (reader.TryReadFieldHeader(num));
							continue;
						}
					}
					else
					{
						if (obj == null)
						{
							Protos.ClaimGameEventRewardResponse _subObj = new Protos.ClaimGameEventRewardResponse();
							global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
							obj = _subObj;
						}
						global::System.Collections.Generic.List<Protos.Achievement> achievements = obj.Achievement;
						if (achievements == null)
							achievements = new global::System.Collections.Generic.List<Protos.Achievement>();
						int num = reader.FieldNumber;
						do
						{
							global::System.Collections.Generic.List<Protos.Achievement> achievementList = achievements;
							SubItemToken achievementToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
							// A fresh Achievement instance is read for each entry, since default
							// is passed instead of any existing element.
							Protos.Achievement achievement = Read(default(Protos.Achievement), reader);
							global::ProtoBuf.ProtoReader.EndSubItem(achievementToken, reader);
							achievementList.Add(achievement);
						}
						while (reader.TryReadFieldHeader(num));
						continue;
					}
				}
				else
				{
					if (obj == null)
					{
						Protos.ClaimGameEventRewardResponse _subObj = new Protos.ClaimGameEventRewardResponse();
						global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
						obj = _subObj;
					}
					global::System.Collections.Generic.List<Protos.InventoryDelta> awards = obj.Award;
					if (awards == null)
						awards = new global::System.Collections.Generic.List<Protos.InventoryDelta>();
					// The captured field number 1 keeps the loop on award entries only; the first
					// header with a different number ends the run.
					int num = reader.FieldNumber;
					do
					{
						global::System.Collections.Generic.List<Protos.InventoryDelta> awardList = awards;
						SubItemToken awardToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						// Each award is read into a new InventoryDelta instance within its own
						// length-bounded sub-item.
						Protos.InventoryDelta award = Read(default(Protos.InventoryDelta), reader);
						global::ProtoBuf.ProtoReader.EndSubItem(awardToken, reader);
						awardList.Add(award);
					}
					while (reader.TryReadFieldHeader(num));
					continue;
				}
			if (obj == null)
			{
				Protos.ClaimGameEventRewardResponse _subObj = new Protos.ClaimGameEventRewardResponse();
				global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
				obj = _subObj;
			}
			return obj;
		}

		/// <summary>
		/// Writes EventId at field 1 only when it is non-null and non-empty; an empty string and
		/// null are indistinguishable after a round trip.
		/// </summary>
		static void Write(Protos.ClaimGuildEventRewardRequest request, ProtoBuf.ProtoWriter writer)
		{
			if (request.GetType() != typeof(Protos.ClaimGuildEventRewardRequest))
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Protos.ClaimGuildEventRewardRequest), request.GetType());
			string eventId = request.EventId;
			if (eventId != null && eventId != "")
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(eventId, writer);
			}
			global::ProtoBuf.ProtoWriter.AppendExtensionData(request, writer);
		}

		/// <summary>
		/// Reads EventId from field 1 and keeps other field numbers as extension data; the loop
		/// stops when the header read returns 0.
		/// </summary>
		static Protos.ClaimGuildEventRewardRequest Read(Protos.ClaimGuildEventRewardRequest obj, ProtoBuf.ProtoReader reader)
		{
			int fieldNumber = 0;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
				if (fieldNumber != 1)
				{
					if (obj == null)
					{
						Protos.ClaimGuildEventRewardRequest _subObj = new Protos.ClaimGuildEventRewardRequest();
						global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
						obj = _subObj;
					}
					reader.AppendExtensionData(obj);
					continue;
				}
				else
				{
					if (obj == null)
					{
						Protos.ClaimGuildEventRewardRequest _subObj = new Protos.ClaimGuildEventRewardRequest();
						global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
						obj = _subObj;
					}
					Protos.ClaimGuildEventRewardRequest target = obj;
					string eventId = reader.ReadString();
					if (eventId != null)
						target.EventId = eventId;
					continue;
				}
			// As in every other Read here, input with no fields at all still produces a new, noted
			// instance rather than null.
			if (obj == null)
			{
				Protos.ClaimGuildEventRewardRequest _subObj = new Protos.ClaimGuildEventRewardRequest();
				global::ProtoBuf.ProtoReader.NoteObject(_subObj, reader);
				obj = _subObj;
			}
			return obj;
		}
}
