/*
 * Builds the string table's backing data once, in a static constructor. A fixed list of literals,
 * numbered by position, is joined into one UTF-8 byte array, and a cache array of the same length
 * is allocated with every slot empty. The literals include comparison operators, byte-size units,
 * number and date format patterns, key names for event commands and conditions, log and error
 * message templates, chat command tokens and regular expressions. Since each entry is identified
 * by its position, the order of the list is part of its contract.
 */
namespace Localization {
	using System;
	using System.Text;

	internal partial class StringTable {
		/// <summary>
		/// The runtime runs this once, before the first access to any static member of StringTable,
		/// so Utf8Data and CachedStrings are both assigned before other code in the class can read
		/// them.
		/// </summary>
		static StringTable() {
			// The trailing number on each entry is its array position. Inserting or removing an
			// entry shifts every later position and also the byte position of every later entry in
			// Utf8Data, so only appending leaves existing numbers valid. Escapes are resolved by
			// the compiler: entry 39 holds two backslashes, entry 48 a single backspace character,
			// and entry 203's pattern, as a regex, matches one literal backslash followed by V and
			// digits.
			string[] values = {
				"c5f1e8a2b7d94e6f0a3b2c1d9e8f7a6b", // 0
				"9f8e7d6c5b4a3928171605f4e3d2c1b", // 1
				"=", // 2
				"!=", // 3
				">=", // 4
				"<=", // 5
				">", // 6
				"<", // 7
				"B", // 8
				"KB", // 9
				"MB", // 10
				"GB", // 11
				"TB", // 12
				"{0:0.##} {1}", // 13
				"x2", // 14
				"ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789", // 15
				"...", // 16
				"HH:mm", // 17
				"type", // 18
				"limitJobs", // 19
				"allowJobs", // 20
				"<[^>]*>|[\\u0000-\\u001F\\u007F]+", // 21
				"{0:N0}", // 22
				"yyyyMMddHHmm", // 23
				"yyyy.MMdd.HHmm", // 24
				"items", // 25
				"equipment", // 26
				"slots", // 27
				"\r\n", // 28
				".", // 29
				"0", // 30
				"0.0", // 31
				"{0}", // 32
				"\n", // 33
				"", // 34
				"\t", // 35
				"JSONNode", // 36
				"false", // 37
				"true", // 38
				"\\\\", // 39
				"\\\"", // 40
				"\\n", // 41
				"\\r", // 42
				"\\t", // 43
				"\\b", // 44
				"\\f", // 45
				"JSON Parse: Too many closing brackets", // 46
				"\r", // 47
				"\u0008", // 48
				"\u000c", // 49
				"JSON Parse: Quotation marks seems to be messed up.", // 50
				"Can't use compressed functions. You need include the SharpZipLib and uncomment the define at the top of SimpleJSON", // 51
				"Error deserializing JSON. Unknown tag: ", // 52
				"value", // 53
				"Position must be positive.", // 54
				"Length cannot be negative.", // 55
				"buffer", // 56
				"offset", // 57
				"Offset cannot be negative", // 58
				"count", // 59
				"Count cannot be negative", // 60
				"Offset and count exceed the length of buffer.", // 61
				"The stream does not support seeking or set length.", // 62
				"Stream has already closed.", // 63
				"Cannot read from a stream that is open for write.", // 64
				"Read timed out on stream.", // 65
				"The underlying buffer has been released before the stream closed.", // 66
				"Unable to allocate a buffer of {0} byte", // 67
				"Connection closed by the peer", // 68
				"Channel active: {0}", // 69
				" - ", // 70
				"Channel inactive: {0}", // 71
				"[{0}] ", // 72
				"An exception was caught in the pipeline; the channel closes.", // 73
				"Session {0} timed out, disconnect", // 74
				"Handshake: ", // 75
				"Idle: {0}", // 76
				"Received an unknown packet type {0}", // 77
				"Packet too big: {0}", // 78
				"Frame length {0} exceeds the maximum size {1}", // 79
				"Listening on {0}.", // 80
				"Failed to bind the server socket to port {0}", // 81
				"The server is already running; stop it before you restart.", // 82
				"Shutting down the network server and waiting for all the sessions to be closed...", // 83
				"Closed", // 84
				"Graceful shutdown of the event loop groups didn't finish", // 85
				"Network server stopped.", // 86
				"Accepted connection from ", // 87
				"Rejected connection from {0}", // 88
				"Write failed: {0}", // 89
				"Could not flush outbound messages, the channel is not writable.", // 90
				"Send error ", // 91
				"Session {0} is not valid.", // 92
				"Dropped packet (id={0})", // 93
				"Message queue is full, dropping a packet.", // 94
				"Too many connections from {0}; closing session", // 95
				"Invalid checksum received from {0}; packet discarded.", // 96
				"Session {0} logged in as '{1}'", // 97
				"Session {0} logged out ({1})", // 98
				"Heartbeat missed {0} times, the session is closed.", // 99
				"Reconnecting ({0}).", // 100
				"Ping: {0} ms", // 101
				"Received an empty frame; ignored the message", // 102
				"Encode failed ", // 103
				"Failed to serialize the outbound packet of type {0} ({1}).", // 104
				"Error", // 105
				"ProtobufExtensionEncoder", // 106
				"ProtobufDecoder", // 107
				" : ", // 108
				" , ", // 109
				"ProtobufEncoder", // 110
				"\nStacktrace --\n", // 111
				"{0} : {1} \n", // 112
				"Script Text : ", // 113
				"TotalCount: {0}", // 114
				"Average : {0}ms", // 115
				"hp", // 116
				"mp", // 117
				"attack", // 118
				"defense", // 119
				"magicAttack", // 120
				"magicDefense", // 121
				"lucky", // 122
				"agility", // 123
				"custom", // 124
				"addStatType", // 125
				"addStatMethod", // 126
				"addStatBaseType", // 127
				"addStatAmount0", // 128
				"addStatAmount2", // 129
				"varID", // 130
				"varTarget", // 131
				"varTargetInteger", // 132
				"varTargetVarID", // 133
				"varCompare", // 134
				"worldVarID", // 135
				"worldVarTarget", // 136
				"worldVarTargetInteger", // 137
				"worldVarTargetVarID", // 138
				"worldVarCompare", // 139
				"fieldVarID", // 140
				"fieldVarTarget", // 141
				"fieldVarTargetInteger", // 142
				"fieldVarTargetVarID", // 143
				"fieldVarCompare", // 144
				"selfSwitchID", // 145
				"selfSwitchCompare", // 146
				"timerMinute", // 147
				"timerSecond", // 148
				"targetType", // 149
				"timerCompare", // 150
				"heroSubType", // 151
				"heroHasItemID", // 152
				"heroHasItemCount", // 153
				"heroEquipItemID", // 154
				"heroHasSkillID", // 155
				"heroHasSkillLevel", // 156
				"heroHasGoldCompare", // 157
				"heroHasGoldAmount", // 158
				"heroIsJobID", // 159
				"heroHasStatusID", // 160
				"heroTeam", // 161
				"targetTargetID", // 162
				"targetDirection", // 163
				"unit", // 164
				"event", // 165
				"return ", // 166
				"script", // 167
				"playerType", // 168
				"scoreCompareType", // 169
				"compareScoreType", // 170
				"var", // 171
				"compareScoreVarID", // 172
				"player", // 173
				"compareScorePlayerStat", // 174
				"compareScoreScript", // 175
				"itemCount", // 176
				"compareScoreItemID", // 177
				"variableID", // 178
				"variableRangeEnd", // 179
				"variableRangeStart", // 180
				"controlType", // 181
				"valueType", // 182
				"valueInteger", // 183
				"valueVariableID", // 184
				"valueRandomStart", // 185
				"valueRandomEnd", // 186
				"valueItemID", // 187
				"valueActorType", // 188
				"valueEventID", // 189
				"valueEventType", // 190
				"valueOthersType", // 191
				"valueScript", // 192
				"valueWorldVariableID", // 193
				"valueFieldVariableID", // 194
				"targetItemVariableID", // 195
				"targetItemType", // 196
				"valuePetActorType", // 197
				"valueTeamTarget", // 198
				"valueTeamType", // 199
				"lastCommand type={0}", // 200
				"minusPermit", // 201
				"amount", // 202
				"\\\\V([0-9]+)", // 203
				"\\\\WV([0-9]+)", // 204
				"\\\\G", // 205
				"\\\\$", // 206
				"\\\\N", // 207
				"text", // 208
				"selection1", // 209
				"selection2", // 210
				"selection3", // 211
				"selection4", // 212
				"state", // 213
				"includeElse", // 214
				"targetID", // 215
				"x", // 216
				"y", // 217
				"subType", // 218
				"commonEventID", // 219
				"varAmountID", // 220
				"itemID", // 221
				"varCountID", // 222
				"equippedItemExclude", // 223
				"skillID", // 224
				"level", // 225
				"varLevelID", // 226
				"time", // 227
				"monsterID", // 228
				"EVENT", // 229
				"label", // 230
				"bgmID", // 231
				"volume", // 232
				"bgsID", // 233
				"color", // 234
				"!", // 235
				"emoticonID", // 236
				"unitID", // 237
				"imageID", // 238
				"transparency", // 239
				"blendMode", // 240
				"speedX", // 241
				"speedY", // 242
				"xVarID", // 243
				"yVarID", // 244
				"angle", // 245
				"direction", // 246
				"selectChannel", // 247
				"mapID", // 248
				"varMapID", // 249
				"varMapX", // 250
				"varMapY", // 251
				"posX", // 252
				"posY", // 253
				"allPlayers", // 254
				"partyPlayers", // 255
				"client", // 256
				"eventID", // 257
				"jobID", // 258
				"keepSkills", // 259
				"keepEquipSlots", // 260
				"characterID", // 261
				"teamTag", // 262
				"txtLevel", // 263
				"option", // 264
				"controlAddOption", // 265
				"controlRemoveOption", // 266
				"controlReplaceOption", // 267
				"id", // 268
				"capacity", // 269
				"capacityVarID", // 270
				"enable", // 271
				"petCharacterID", // 272
				"petID", // 273
				"checkCharacter", // 274
				"checkJob", // 275
				"checkName", // 276
				"checkEXP", // 277
				"name", // 278
				"targetEXPType", // 279
				"targetEXPValueType", // 280
				"amountEXP", // 281
				"variableEXP", // 282
				"playerStat", // 283
				"gameMoney", // 284
				"exp", // 285
				"playerItemID", // 286
				"skillRangeEnd", // 287
				"skillRangeStart", // 288
				"Have no Skill ", // 289
				"scoreType", // 290
				"{0} 님이 게임에서 나갔습니다.", // 291
				"targetEvent", // 292
				"targetUnitID", // 293
				"You can't use unit variable in command type=", // 294
				"You can't use field variable in command type=", // 295
				"priceType", // 296
				"price", // 297
				"itemType", // 298
				"/", // 299
				"GM_COMMAND\n", // 300
				": ", // 301
				"\nIP: ", // 302
				"/ban", // 303
				"Cannot find the user.", // 304
				" ", // 305
				"Banned with {0:n0} seconds.", // 306
				"/unban", // 307
				"Cannot fine the user.", // 308
				"Unbanned.", // 309
				"/chatban", // 310
				"Chat banned with {0:n0} seconds.", // 311
				"/item", // 312
				"Cannot find the item.", // 313
				"OK!", // 314
				"/gold", // 315
				"/exp", // 316
				"/notice", // 317
				"Notice: {0}", // 318
				"/save", // 319
				"Wait for seconds...", // 320
				"Save OK!", // 321
				"/exception", // 322
				"/kill", // 323
				"/shutdown", // 324
				"/saveall", // 325
				"SaveAll OK!", // 326
				"/noticeall", // 327
				"/reloadscript", // 328
				"/debug", // 329
				"/online", // 330
				"HandleSay => ", // 331
				"[", // 332
				"ChatTarget_0", // 333
				"] ", // 334
				"System_Party_NotJoined", // 335
				"ChatTarget_6", // 336
				"ChatTarget_2", // 337
				" << ", // 338
				"System_TargetPlayer_Offline", // 339
				" >> ", // 340
				"System_LevelUp", // 341
				"JobID OverFlow!", // 342
				"RoomPlayer.Update:Interpreters", // 343
				"Alert_ItemFull", // 344
				"System_AddedItem", // 345
				"System_UsedItem", // 346
				"System_LearnedSkill", // 347
				"게임에서 승리하였습니다!", // 348
				"게임에서 패배하였습니다!", // 349
				"무승부!", // 350
				"addStat", // 351
				"addStatItemLevel", // 352
				"addStatAmount1", // 353
				"addStatAmount3", // 354
				"JoinParty => ", // 355
				"System_PartyJoined", // 356
				"Center_PartyJoined", // 357
				"LeaveParty => ", // 358
				"System_PartyLeft", // 359
				"System_PartyKick", // 360
				"Center_PartyLeft", // 361
				"Center_PartyKick", // 362
				"System_PartyChangedMaster", // 363
				"Center_PartyChangedMaster", // 364
				"(?<!fil)[A-Za-z]:\\\\+[\\S\\s]*?(?=\\\\+bin)", // 365
				"IS_CONTAINER", // 366
				"server.linux.properties", // 367
				"server.properties", // 368
			};
			// string.Concat adds no separators, so the bytes alone do not mark where one entry
			// ends; entries 2 and 3, "=" and "!=", become the three bytes of "=!=". UTF-8 uses one
			// byte per ASCII character but three per Hangul syllable, so for entries such as 291
			// and 348 to 350 the byte length is greater than the character count. Offsets into
			// Utf8Data therefore count bytes, not chars.
			Utf8Data = Encoding.UTF8.GetBytes(string.Concat(values));
			// There is one slot for each entry, 369 in all, matching values.Length, and every slot
			// starts null. The values array is local to this constructor, so once it returns the
			// text survives only in Utf8Data.
			CachedStrings = new string[values.Length];
		}
	}
}
