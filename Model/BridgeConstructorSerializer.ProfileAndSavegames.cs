/*
 * Converts profile and savegame data to and from the protocol buffer wire format using
 * protobuf-net's ProtoWriter and ProtoReader, with a Write and Read overload for each type. Each
 * Write emits only fields that are non-null or non-zero, tagging each one with its field number
 * and wire type. Nested objects and list items are framed by StartSubItem and EndSubItem and
 * passed to the overload for their own type. Each Read loops over field headers until
 * ReadFieldHeader returns zero or less, creates its object on first need, registers it through
 * NoteObject, and skips unknown field numbers. Reads merge into a passed-in object rather than
 * replacing it, so field numbers must agree between each Write and its Read.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.UnityDataTypes;
public sealed partial class BridgeConstructorSerializer : TypeModel {
	/// <summary>
	/// Reads a level package, where field 1 is the package string and field 2 is the unlocked flag.
	/// Fields may arrive in any order, and a later occurrence of the same field overwrites an
	/// earlier one.
	/// </summary>
	private static global::SerializedLevelPackage Read(global::SerializedLevelPackage obj, ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			if (fieldNumber != 1) {
				if (fieldNumber != 2) {
					// Creation waits until the first field so that an instance passed in by the
					// caller is filled in place. NoteObject registers a new instance with the
					// reader before any data is read into it.
					if (obj == null) {
						global::SerializedLevelPackage tmp = new global::SerializedLevelPackage();
						ProtoReader.NoteObject(tmp, reader);
						obj = tmp;
					}
					// Unknown field numbers are consumed and ignored, so data that carries extra
					// fields still loads.
					reader.SkipField();
					continue;
				}
				if (obj == null) {
					global::SerializedLevelPackage tmp = new global::SerializedLevelPackage();
					ProtoReader.NoteObject(tmp, reader);
					obj = tmp;
				}
				bool isUnlocked = reader.ReadBoolean();
				obj.isUnlocked = isUnlocked;
				continue;
			}
			if (obj == null) {
				global::SerializedLevelPackage tmp = new global::SerializedLevelPackage();
				ProtoReader.NoteObject(tmp, reader);
				obj = tmp;
			}
			string package = reader.ReadString();
			// A null string leaves the existing package value unchanged instead of clearing it.
			if (package != null) obj.package = package;
		}
		// With an empty stream and no incoming object the loop never runs, so a new default
		// package is returned rather than null.
		if (obj == null) {
			global::SerializedLevelPackage tmp = new global::SerializedLevelPackage();
			ProtoReader.NoteObject(tmp, reader);
			obj = tmp;
		}
		return obj;
	}
	/// <summary>
	/// Writes a profile as a flat sequence of tagged fields. Each list writes one field header per
	/// element, so three level packages produce three separate field-1 entries. Null lists and null
	/// members write nothing, and field numbers 7 and 11 are not used.
	/// </summary>
	private static void Write(SerializedProfile obj, ProtoWriter writer) {
		// Only the exact SerializedProfile type is accepted. A derived instance is passed to
		// ThrowUnexpectedSubtype before anything is written.
		if(obj.GetType() != typeof(SerializedProfile)) ThrowUnexpectedSubtype(typeof(SerializedProfile), obj.GetType());
		#pragma warning disable 0168
		SubItemToken writeToken;
		#pragma warning restore 0168
		List<global::SerializedLevelPackage> levelPackages = obj.serializedLevelPackages;
		if (levelPackages != null) {
			foreach (var levelPackage in levelPackages) {
				// Each package is written as a length-delimited sub-message, which is why
				// WireType.String is used for object fields as well as for text.
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				// StartSubItem and EndSubItem must bracket the nested Write so that the writer can
				// record the sub-message's length around its content.
				writeToken = ProtoWriter.StartSubItem(levelPackage, writer);
				Write(levelPackage, writer);
				ProtoWriter.EndSubItem(writeToken, writer);
			}
		}
		List<global::SerializedLevel> levels = obj.serializedLevels;
		if (levels != null) {
			foreach (var level in levels) {
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				writeToken = ProtoWriter.StartSubItem(level, writer);
				Write(level, writer);
				ProtoWriter.EndSubItem(writeToken, writer);
			}
		}
		// The members under fields 3 to 6 are each written as one nested sub-message through the
		// Write overload for their own type.
		var tmp5 = obj.coins;
		if (tmp5 != null) {
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			writeToken = ProtoWriter.StartSubItem(tmp5, writer);
			Write(tmp5, writer);
			ProtoWriter.EndSubItem(writeToken, writer);
		}
		var tmp7 = obj.coinPackagesPurchased;
		if (tmp7 != null) {
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			writeToken = ProtoWriter.StartSubItem(tmp7, writer);
			Write(tmp7, writer);
			ProtoWriter.EndSubItem(writeToken, writer);
		}
		var tmp9 = obj.coinsPurchased;
		if (tmp9 != null) {
			ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			writeToken = ProtoWriter.StartSubItem(tmp9, writer);
			Write(tmp9, writer);
			ProtoWriter.EndSubItem(writeToken, writer);
		}
		var tmp11 = obj.isFullVersion;
		if (tmp11 != null) {
			ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
			writeToken = ProtoWriter.StartSubItem(tmp11, writer);
			Write(tmp11, writer);
			ProtoWriter.EndSubItem(writeToken, writer);
		}
		var statistics = obj.statistics;
		if (statistics != null) {
			ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
			writeToken = ProtoWriter.StartSubItem(statistics, writer);
			Write(statistics, writer);
			ProtoWriter.EndSubItem(writeToken, writer);
		}
		List<global::SerializedTutorialState> tutorialStates = obj.tutorialStates;
		if (tutorialStates != null) {
			foreach (var tutorialState in tutorialStates) {
				ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
				writeToken = ProtoWriter.StartSubItem(tutorialState, writer);
				Write(tutorialState, writer);
				ProtoWriter.EndSubItem(writeToken, writer);
			}
		}
		var tmp17 = obj.offerwallReceivedCount;
		if (tmp17 != null) {
			ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
			writeToken = ProtoWriter.StartSubItem(tmp17, writer);
			Write(tmp17, writer);
			ProtoWriter.EndSubItem(writeToken, writer);
		}
		// Each dictionary entry becomes its own field-12 sub-message holding the key-value pair,
		// written in the dictionary's enumeration order. An empty dictionary writes nothing.
		Dictionary<string, HackerSafeInt> tmp19 = obj.totalOfferwallCoins;
		if (tmp19 != null) {
			foreach (var tmp18 in tmp19) {
				ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
				// The entry is a struct value rather than an object reference, so null is passed
				// as the sub-item object.
				writeToken = ProtoWriter.StartSubItem(null, writer);
				Write(tmp18, writer);
				ProtoWriter.EndSubItem(writeToken, writer);
			}
		}
		var ratingButtonClicked = obj.ratingButtonClicked;
		if (ratingButtonClicked != null) {
			ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
			writeToken = ProtoWriter.StartSubItem(ratingButtonClicked, writer);
			Write(ratingButtonClicked, writer);
			ProtoWriter.EndSubItem(writeToken, writer);
		}
	}
	/// <summary>
	/// Reads a profile by testing each field header through the nested number checks. The innermost
	/// branch skips any number other than 1–6, 8–10, 12 and 13. Repeated fields append to
	/// collections that already exist, so reading into a populated profile adds to its lists and
	/// dictionary.
	/// </summary>
	private static global::SerializedProfile Read(global::SerializedProfile obj, ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			if (fieldNumber != 1) {
				if (fieldNumber != 2) {
					if (fieldNumber != 3) {
						if (fieldNumber != 4) {
							if (fieldNumber != 5) {
								if (fieldNumber != 6) {
									if (fieldNumber != 8) {
										if (fieldNumber != 9) {
											if (fieldNumber != 10) {
												if (fieldNumber != 12) {
													if (fieldNumber != 13) {
														if (obj == null) {
															global::SerializedProfile tmp = new global::SerializedProfile();
															ProtoReader.NoteObject(tmp, reader);
															obj = tmp;
														}
														reader.SkipField();
														continue;
													}
													if (obj == null) {
														global::SerializedProfile tmp = new global::SerializedProfile();
														ProtoReader.NoteObject(tmp, reader);
														obj = tmp;
													}
													// Passing the current value lets the nested Read
													// fill the existing instance. A non-null result
													// replaces the member, so an existing instance is
													// never cleared.
													var current13 = obj.ratingButtonClicked;
													#pragma warning disable 0168
													SubItemToken token13;
													#pragma warning restore 0168
													token13 = ProtoReader.StartSubItem(reader);
													var ratingButtonClicked = Read(current13, reader);
													ProtoReader.EndSubItem(token13, reader);
													if (ratingButtonClicked != null) obj.ratingButtonClicked = ratingButtonClicked;
													continue;
												}
												if (obj == null) {
													global::SerializedProfile tmp = new global::SerializedProfile();
													ProtoReader.NoteObject(tmp, reader);
													obj = tmp;
												}
												// tmp17 keeps the original reference so the code can
												// later tell whether a new dictionary had to be
												// created.
												Dictionary<string, HackerSafeInt> current12 = obj.totalOfferwallCoins;
												Dictionary<string, HackerSafeInt> tmp17 = current12;
												if (current12 == null) {
													current12 = new Dictionary<string, HackerSafeInt>();
												}
												int fieldNumber12 = reader.FieldNumber;
												// Consecutive field-12 entries are read in one pass.
												// After each entry, TryReadFieldHeader looks for
												// another header with the same number and stops at
												// the first different one, which is left for the
												// outer loop.
												do {
													Dictionary<string, HackerSafeInt> dict = current12;
													#pragma warning disable 0168
													SubItemToken token12;
													#pragma warning restore 0168
													KeyValuePair<string, HackerSafeInt> newItem = default(KeyValuePair<string, HackerSafeInt>); var tmp18 = newItem;
													token12 = ProtoReader.StartSubItem(reader);
													var tmp16 = Read(tmp18, reader);
													ProtoReader.EndSubItem(token12, reader);
													// Dictionary.Add throws on a key that is already
													// present. A stream that repeats a key, or that
													// holds a key the existing dictionary already has,
													// therefore fails the read.
													dict.Add(tmp16.Key, tmp16.Value);
												} while (reader.TryReadFieldHeader(fieldNumber12));
												// An existing dictionary was filled in place and
												// needs no reassignment. Only a newly created
												// dictionary is stored back on the profile.
												tmp17 = tmp17 == current12 ? null : current12;
												if (tmp17 != null) obj.totalOfferwallCoins = tmp17;
												continue;
											}
											if (obj == null) {
												global::SerializedProfile tmp = new global::SerializedProfile();
												ProtoReader.NoteObject(tmp, reader);
												obj = tmp;
											}
											var current10 = obj.offerwallReceivedCount;
											#pragma warning disable 0168
											SubItemToken token10;
											#pragma warning restore 0168
											token10 = ProtoReader.StartSubItem(reader);
											var offerwallReceivedCount = Read(current10, reader);
											ProtoReader.EndSubItem(token10, reader);
											if (offerwallReceivedCount != null) obj.offerwallReceivedCount = offerwallReceivedCount;
											continue;
										}
										if (obj == null) {
											global::SerializedProfile tmp = new global::SerializedProfile();
											ProtoReader.NoteObject(tmp, reader);
											obj = tmp;
										}
										// Tutorial states use the same append-then-assign pattern
										// as the dictionary, with one list item per consecutive
										// field-9 entry.
										List<global::SerializedTutorialState> current9 = obj.tutorialStates;
										List<global::SerializedTutorialState> tmp13 = current9;
										if (current9 == null) {
											current9 = new List<global::SerializedTutorialState>();
										}
										int fieldNumber9 = reader.FieldNumber;
										do {
											List<global::SerializedTutorialState> list = current9;
											#pragma warning disable 0168
											SubItemToken token9;
											#pragma warning restore 0168
											token9 = ProtoReader.StartSubItem(reader);
											// Each tutorial state is read into a new object
											// because the target passed in is null, so list items
											// never merge with existing elements.
											var tmp12 = Read((global::SerializedTutorialState)null, reader);
											ProtoReader.EndSubItem(token9, reader);
											list.Add(tmp12);
										} while (reader.TryReadFieldHeader(fieldNumber9));
										tmp13 = tmp13 == current9 ? null : current9;
										if (tmp13 != null) obj.tutorialStates = tmp13;
										continue;
									}
									if (obj == null) {
										global::SerializedProfile tmp = new global::SerializedProfile();
										ProtoReader.NoteObject(tmp, reader);
										obj = tmp;
									}
									var current8 = obj.statistics;
									#pragma warning disable 0168
									SubItemToken token8;
									#pragma warning restore 0168
									token8 = ProtoReader.StartSubItem(reader);
									var statistics = Read(current8, reader);
									ProtoReader.EndSubItem(token8, reader);
									if (statistics != null) obj.statistics = statistics;
									continue;
								}
								if (obj == null) {
									global::SerializedProfile tmp = new global::SerializedProfile();
									ProtoReader.NoteObject(tmp, reader);
									obj = tmp;
								}
								// Fields 6, 5 and 4 follow the same merge pattern as field 3. The
								// current member is passed in and is replaced only by a non-null
								// result.
								var current6 = obj.isFullVersion;
								SubItemToken token6;
								token6 = ProtoReader.StartSubItem(reader);
								var tmp8 = Read(current6, reader);
								ProtoReader.EndSubItem(token6, reader);
								var tmp7 = tmp8;
								if (tmp7 != null) obj.isFullVersion = tmp7;
								continue;
							}
							if (obj == null) {
								global::SerializedProfile tmp = new global::SerializedProfile();
								ProtoReader.NoteObject(tmp, reader);
								obj = tmp;
							}
							var current5 = obj.coinsPurchased;
							#pragma warning disable 0168
							SubItemToken token5;
							#pragma warning restore 0168
							token5 = ProtoReader.StartSubItem(reader);
							var tmp6 = Read(current5, reader);
							ProtoReader.EndSubItem(token5, reader);
							var tmp5 = tmp6;
							if (tmp5 != null) obj.coinsPurchased = tmp5;
							continue;
						}
						if (obj == null) {
							global::SerializedProfile tmp = new global::SerializedProfile();
							ProtoReader.NoteObject(tmp, reader);
							obj = tmp;
						}
						var current4 = obj.coinPackagesPurchased;
						#pragma warning disable 0168
						SubItemToken token4;
						#pragma warning restore 0168
						token4 = ProtoReader.StartSubItem(reader);
						var tmp4 = Read(current4, reader);
						ProtoReader.EndSubItem(token4, reader);
						var tmp3 = tmp4;
						if (tmp3 != null) obj.coinPackagesPurchased = tmp3;
						continue;
					}
					if (obj == null) {
						global::SerializedProfile tmp = new global::SerializedProfile();
						ProtoReader.NoteObject(tmp, reader);
						obj = tmp;
					}
					var current3 = obj.coins;
					#pragma warning disable 0168
					SubItemToken token3;
					#pragma warning restore 0168
					token3 = ProtoReader.StartSubItem(reader);
					var coins = Read(current3, reader);
					ProtoReader.EndSubItem(token3, reader);
					if (coins != null) obj.coins = coins;
					continue;
				}
				if (obj == null) {
					global::SerializedProfile tmp = new global::SerializedProfile();
					ProtoReader.NoteObject(tmp, reader);
					obj = tmp;
				}
				// Suppose levels A and B are followed by field 3 and then level C. The first pass
				// creates a list holding A and B and assigns it to the profile. The second pass
				// finds that list already on the profile and appends C in place, giving A, B, C.
				List<global::SerializedLevel> current2 = obj.serializedLevels;
				List<global::SerializedLevel> result2 = current2;
				if (current2 == null) {
					current2 = new List<global::SerializedLevel>();
				}
				int fieldNumber2 = reader.FieldNumber;
				do {
					List<global::SerializedLevel> list = current2;
					#pragma warning disable 0168
					SubItemToken token2;
					#pragma warning restore 0168
					token2 = ProtoReader.StartSubItem(reader);
					var tmp2 = Read((global::SerializedLevel)null, reader);
					ProtoReader.EndSubItem(token2, reader);
					list.Add(tmp2);
				} while (reader.TryReadFieldHeader(fieldNumber2));
				// The comparison is true only when the member already held a list, which was then
				// filled directly.
				result2 = result2 == current2 ? null : current2;
				if (result2 != null) obj.serializedLevels = result2;
				continue;
			}
			if (obj == null) {
				global::SerializedProfile tmp = new global::SerializedProfile();
				ProtoReader.NoteObject(tmp, reader);
				obj = tmp;
			}
			// Field 1 is handled in the outermost branch but is the first field Write emits. Its
			// level packages are read into new objects and appended in stream order.
			List<global::SerializedLevelPackage> current1 = obj.serializedLevelPackages;
			List<global::SerializedLevelPackage> result1 = current1;
			if (current1 == null) {
				current1 = new List<global::SerializedLevelPackage>();
			}
			int fieldNumber1 = reader.FieldNumber;
			do {
				List<global::SerializedLevelPackage> list = current1;
				#pragma warning disable 0168
				SubItemToken token1;
				#pragma warning restore 0168
				token1 = ProtoReader.StartSubItem(reader);
				var item = Read((global::SerializedLevelPackage)null, reader);
				ProtoReader.EndSubItem(token1, reader);
				list.Add(item);
			} while (reader.TryReadFieldHeader(fieldNumber1));
			result1 = result1 == current1 ? null : current1;
			if (result1 != null) obj.serializedLevelPackages = result1;
		}
		// An empty stream yields a new profile whose members keep the values the constructor gives
		// them.
		if (obj == null) {
			global::SerializedProfile tmp = new global::SerializedProfile();
			ProtoReader.NoteObject(tmp, reader);
			obj = tmp;
		}
		return obj;
	}
	/// <summary>
	/// The header holds only a version enum. The zero value is not written, Version1 is written as
	/// the integer 1, and any other value reaches ThrowEnumException.
	/// </summary>
	private static void Write(SerializedProfileHeader obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(SerializedProfileHeader)) ThrowUnexpectedSubtype(typeof(SerializedProfileHeader), obj.GetType());
		var tmp0 = obj.version;
		if (tmp0 != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			switch (tmp0) {
				case global::SerializedProfileHeader.Version.Version1:
					ProtoWriter.WriteInt32(1, writer);
					break;
				default:
					#pragma warning disable 0168
					ProtoWriter.ThrowEnumException(writer, tmp0); // throws
					#pragma warning restore 0168
					break;
			}
		}
	}
	/// <summary>
	/// tmp0 is declared outside the loop and receives each decoded version. Only the integer 1 is
	/// accepted, so a stored 2 goes to reader.ThrowEnumException instead of producing an unnamed
	/// enum value.
	/// </summary>
	private static global::SerializedProfileHeader Read(global::SerializedProfileHeader obj, ProtoReader reader) {
		global::SerializedProfileHeader.Version tmp0 = default;
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			if (fieldNumber != 1) {
				if (obj == null) {
					global::SerializedProfileHeader tmp = new global::SerializedProfileHeader();
					ProtoReader.NoteObject(tmp, reader);
					obj = tmp;
				}
				reader.SkipField();
				continue;
			}
			if (obj == null) {
				global::SerializedProfileHeader tmp1 = new global::SerializedProfileHeader();
				ProtoReader.NoteObject(tmp1, reader);
				obj = tmp1;
			}
			// If field 1 never appears, obj.version is not assigned and keeps the value the object
			// started with.
			int tmp2 = reader.ReadInt32();
			switch (tmp2) {
				case 1: tmp0 = global::SerializedProfileHeader.Version.Version1; break;
				default: reader.ThrowEnumException(typeof(global::SerializedProfileHeader.Version), tmp2); break;
			}
			obj.version = tmp0;
		}
		if (obj == null) {
			global::SerializedProfileHeader tmp = new global::SerializedProfileHeader();
			ProtoReader.NoteObject(tmp, reader);
			obj = tmp;
		}
		return obj;
	}
	/// <summary>
	/// Writes a replay savegame: id and name as strings, the last-write ticks as a 64-bit varint,
	/// the scoring result, the score, and two nested position objects under fields 6 and 7. Null
	/// strings, zero ticks and a zero score are left out.
	/// </summary>
	private static void Write(SerializedReplaySavegame obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(SerializedReplaySavegame)) ThrowUnexpectedSubtype(typeof(SerializedReplaySavegame), obj.GetType());
		var id = obj.id;
		if (id != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(id, writer);
		}
		var name = obj.name;
		if (name != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(name, writer);
		}
		var ticks = obj.lastWriteTimeTicks;
		if (ticks != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt64(ticks, writer);
		}
		var scoringResult = obj.scoringResult;
		// Any enum member whose underlying value is zero is left out and is read back as the
		// default. The others are mapped explicitly; for example, ScoreFail is written as varint
		// 2.
		if (scoringResult != 0) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			switch (scoringResult) {
				case global::ScoringResult.ScorePending:
					ProtoWriter.WriteInt32(0, writer);
					break;
				case global::ScoringResult.ScoreSuccess:
					ProtoWriter.WriteInt32(1, writer);
					break;
				case global::ScoringResult.ScoreFail:
					ProtoWriter.WriteInt32(2, writer);
					break;
				default:
					#pragma warning disable 0168
					ProtoWriter.ThrowEnumException(writer, scoringResult); // throws
					#pragma warning restore 0168
					break;
			}
		}
		var score = obj.score;
		if (score != 0) {
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(score, writer);
		}
		// The minimum and maximum positions are each written as a nested sub-message through the
		// overload for their type.
		var positionMin = obj.positionMin;
		if (positionMin != null) {
			ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
			#pragma warning disable 0168
			SubItemToken writeToken;
			#pragma warning restore 0168
			writeToken = ProtoWriter.StartSubItem(positionMin, writer);
			Write(positionMin, writer);
			ProtoWriter.EndSubItem(writeToken, writer);
		}
		var positionMax = obj.positionMax;
		if (positionMax != null) {
			ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
			#pragma warning disable 0168
			SubItemToken writeToken;
			#pragma warning restore 0168
			writeToken = ProtoWriter.StartSubItem(positionMax, writer);
			Write(positionMax, writer);
			ProtoWriter.EndSubItem(writeToken, writer);
		}
	}
	/// <summary>
	/// Reads a replay savegame. The scoringResult local holds the most recently decoded enum value
	/// before it is copied onto the object.
	/// </summary>
	private static global::SerializedReplaySavegame Read(global::SerializedReplaySavegame obj, ProtoReader reader) {
		global::ScoringResult scoringResult = default;
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			if (fieldNumber != 1) {
				if (fieldNumber != 2) {
					if (fieldNumber != 3) {
						if (fieldNumber != 4) {
							if (fieldNumber != 5) {
								if (fieldNumber != 6) {
									if (fieldNumber != 7) {
										if (obj == null) {
											global::SerializedReplaySavegame tmp = new global::SerializedReplaySavegame();
											ProtoReader.NoteObject(tmp, reader);
											obj = tmp;
										}
										reader.SkipField();
										continue;
									}
									if (obj == null) {
										global::SerializedReplaySavegame tmp = new global::SerializedReplaySavegame();
										ProtoReader.NoteObject(tmp, reader);
										obj = tmp;
									}
									var current7 = obj.positionMax;
									#pragma warning disable 0168
									SubItemToken token7;
									#pragma warning restore 0168
									token7 = ProtoReader.StartSubItem(reader);
									var positionMax = Read(current7, reader);
									ProtoReader.EndSubItem(token7, reader);
									if (positionMax != null) obj.positionMax = positionMax;
									continue;
								}
								if (obj == null) {
									global::SerializedReplaySavegame tmp = new global::SerializedReplaySavegame();
									ProtoReader.NoteObject(tmp, reader);
									obj = tmp;
								}
								var current6 = obj.positionMin;
								#pragma warning disable 0168
								SubItemToken token6;
								#pragma warning restore 0168
								token6 = ProtoReader.StartSubItem(reader);
								var positionMin = Read(current6, reader);
								ProtoReader.EndSubItem(token6, reader);
								if (positionMin != null) obj.positionMin = positionMin;
								continue;
							}
							if (obj == null) {
								global::SerializedReplaySavegame tmp = new global::SerializedReplaySavegame();
								ProtoReader.NoteObject(tmp, reader);
								obj = tmp;
							}
							var score = reader.ReadInt32();
							obj.score = score;
							continue;
						}
						if (obj == null) {
							global::SerializedReplaySavegame tmp = new global::SerializedReplaySavegame();
							ProtoReader.NoteObject(tmp, reader);
							obj = tmp;
						}
						// This reverses the write mapping: 0, 1 and 2 become ScorePending,
						// ScoreSuccess and ScoreFail. Any other integer, such as 3, goes to
						// ThrowEnumException, so such data cannot be loaded.
						int scoringValue = reader.ReadInt32();
						switch (scoringValue) {
							case 0: scoringResult = global::ScoringResult.ScorePending; break;
							case 1: scoringResult = global::ScoringResult.ScoreSuccess; break;
							case 2: scoringResult = global::ScoringResult.ScoreFail; break;
							default: reader.ThrowEnumException(typeof(global::ScoringResult), scoringValue); break;
						}
						obj.scoringResult = scoringResult;
						continue;
					}
					if (obj == null) {
						global::SerializedReplaySavegame tmp = new global::SerializedReplaySavegame();
						ProtoReader.NoteObject(tmp, reader);
						obj = tmp;
					}
					// The ticks are read back as a full 64-bit value, so whatever was written from
					// lastWriteTimeTicks is restored unchanged.
					var ticks = reader.ReadInt64();
					obj.lastWriteTimeTicks = ticks;
					continue;
				}
				if (obj == null) {
					global::SerializedReplaySavegame tmp = new global::SerializedReplaySavegame();
					ProtoReader.NoteObject(tmp, reader);
					obj = tmp;
				}
				string name = reader.ReadString();
				if (name != null) obj.name = name;
				continue;
			}
			if (obj == null) {
				global::SerializedReplaySavegame tmp = new global::SerializedReplaySavegame();
				ProtoReader.NoteObject(tmp, reader);
				obj = tmp;
			}
			string id = reader.ReadString();
			if (id != null) obj.id = id;
		}
		if (obj == null) {
			global::SerializedReplaySavegame tmp = new global::SerializedReplaySavegame();
			ProtoReader.NoteObject(tmp, reader);
			obj = tmp;
		}
		return obj;
	}
	/// <summary>
	/// Writes statistics: five counters as int32 varints under fields 1 to 5, and the air time
	/// under field 6. A counter of zero and a zero TimeSpan are left out.
	/// </summary>
	private static void Write(SerializedStatistics obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(SerializedStatistics)) ThrowUnexpectedSubtype(typeof(SerializedStatistics), obj.GetType());
		var flips = obj.flips;
		if (flips != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(flips, writer);
		}
		var pickupDestructions = obj.pickupDestructions;
		if (pickupDestructions != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(pickupDestructions, writer);
		}
		var collectedGreenStars = obj.collectedGreenStars;
		if (collectedGreenStars != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(collectedGreenStars, writer);
		}
		var destructionScore = obj.destructionScore;
		if (destructionScore != 0) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(destructionScore, writer);
		}
		var redExplosiveBarrelsDestroyed = obj.redExplosiveBarrelsDestroyed;
		if (redExplosiveBarrelsDestroyed != 0) {
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(redExplosiveBarrelsDestroyed, writer);
		}
		var airTime = obj.airTime;
		if (airTime != default(TimeSpan)) {
			ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
			// BclHelpers encodes a TimeSpan as its own nested message, which is why field 6 uses
			// WireType.String rather than Variant.
			BclHelpers.WriteTimeSpan(airTime, writer);
		}
	}
	/// <summary>
	/// Each field present overwrites its member. Fields that are absent leave whatever the target
	/// already holds, so reading into existing statistics changes only the fields found in the
	/// stream.
	/// </summary>
	private static global::SerializedStatistics Read(global::SerializedStatistics obj, ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			if (fieldNumber != 1) {
				if (fieldNumber != 2) {
					if (fieldNumber != 3) {
						if (fieldNumber != 4) {
							if (fieldNumber != 5) {
								if (fieldNumber != 6) {
									if (obj == null) {
										global::SerializedStatistics tmp = new global::SerializedStatistics();
										ProtoReader.NoteObject(tmp, reader);
										obj = tmp;
									}
									reader.SkipField();
									continue;
								}
								if (obj == null) {
									global::SerializedStatistics tmp = new global::SerializedStatistics();
									ProtoReader.NoteObject(tmp, reader);
									obj = tmp;
								}
								// ReadTimeSpan reads the nested message that WriteTimeSpan
								// produced, so field 6 must keep its length-delimited wire type on
								// both sides.
								var airTime = BclHelpers.ReadTimeSpan(reader);
								obj.airTime = airTime;
								continue;
							}
							if (obj == null) {
								global::SerializedStatistics tmp = new global::SerializedStatistics();
								ProtoReader.NoteObject(tmp, reader);
								obj = tmp;
							}
							var redExplosiveBarrelsDestroyed = reader.ReadInt32();
							obj.redExplosiveBarrelsDestroyed = redExplosiveBarrelsDestroyed;
							continue;
						}
						if (obj == null) {
							global::SerializedStatistics tmp = new global::SerializedStatistics();
							ProtoReader.NoteObject(tmp, reader);
							obj = tmp;
						}
						var destructionScore = reader.ReadInt32();
						obj.destructionScore = destructionScore;
						continue;
					}
					if (obj == null) {
						global::SerializedStatistics tmp = new global::SerializedStatistics();
						ProtoReader.NoteObject(tmp, reader);
						obj = tmp;
					}
					var collectedGreenStars = reader.ReadInt32();
					obj.collectedGreenStars = collectedGreenStars;
					continue;
				}
				if (obj == null) {
					global::SerializedStatistics tmp = new global::SerializedStatistics();
					ProtoReader.NoteObject(tmp, reader);
					obj = tmp;
				}
				var pickupDestructions = reader.ReadInt32();
				obj.pickupDestructions = pickupDestructions;
				continue;
			}
			if (obj == null) {
				global::SerializedStatistics tmp = new global::SerializedStatistics();
				ProtoReader.NoteObject(tmp, reader);
				obj = tmp;
			}
			var flips = reader.ReadInt32();
			obj.flips = flips;
		}
		if (obj == null) {
			global::SerializedStatistics tmp = new global::SerializedStatistics();
			ProtoReader.NoteObject(tmp, reader);
			obj = tmp;
		}
		return obj;
	}
	/// <summary>
	/// Writes a tutorial state, with the level id under field 1 and the finished flag under field 2
	/// only when it is true. A false flag writes nothing and relies on the reader's default.
	/// </summary>
	private static void Write(SerializedTutorialState obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(SerializedTutorialState)) ThrowUnexpectedSubtype(typeof(SerializedTutorialState), obj.GetType());
		var tmp0 = obj.levelId;
		if (tmp0 != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(tmp0, writer);
		}
		var tmp2 = obj.isTutorialFinished;
		if (tmp2) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(tmp2, writer);
		}
	}
}
