/*
 * Turns slices of one shared UTF-8 byte buffer into strings on demand and keeps each result in a
 * parallel cache, so repeated calls reuse the first decoded string instead of decoding again. Each
 * numbered getter pairs a fixed cache slot with a fixed byte offset and byte length. It checks its
 * slot and calls DecodeString only while that slot is still null. DecodeString reads the bytes,
 * writes the result into the slot and returns it, which is what lets the next call of the same
 * getter skip decoding. Both static arrays must be assigned before the first getter runs; the
 * getters only read Utf8Data and only fill CachedStrings.
 */
namespace Localization {
	using System;
	using System.Runtime.InteropServices;

	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal partial class StringTable {
		/// <summary>
		/// Holds the encoded text of every entry back to back, with no separators or terminators;
		/// entry boundaries exist only as the offset and length pairs in the getters. The last
		/// getter reads bytes 5223 through 5239, so the buffer needs at least 5240 bytes or that
		/// getter's first call throws. A null buffer makes the first uncached lookup throw instead.
		/// Bytes changed after a slot has been cached are never seen by that getter again, because
		/// it stops reading the buffer once its slot is filled.
		/// </summary>
		internal static byte[] Utf8Data;

		/// <summary>
		/// One slot per getter, indexed by the number in the getter's name; null means the entry
		/// has not been decoded yet. The getters use slots 0 through 368, so the array needs at
		/// least 369 elements, or the slot read in the getter throws IndexOutOfRangeException.
		/// Assigning a fresh array drops every cached value and makes each entry decode again on
		/// its next call, while Utf8Data is read afresh at that point.
		/// </summary>
		internal static string[] CachedStrings;

		/// <summary>
		/// Decodes length bytes starting at offset as UTF-8 and memoizes the result in slot index;
		/// the caller must pass its own slot number, or it would fill another getter's slot. The
		/// length counts bytes, not characters, so an entry holding multi-byte characters yields a
		/// string shorter than its length argument. Encoding.UTF8 replaces malformed sequences with
		/// U+FFFD instead of throwing, so an offset that splits a character produces replacement
		/// characters rather than an error.
		/// </summary>
		private static string DecodeString(int index, int offset, int length) {
			// Encoding.GetString throws ArgumentOutOfRangeException when offset or length is
			// negative or when offset plus length runs past the end of Utf8Data. The throw happens
			// before the store below, so the slot stays null and the next call of that getter
			// tries the decode again.
			string value = System.Text.Encoding.UTF8.GetString(Utf8Data, offset, length);
			// Storing before returning is what turns the getter's null check into a cache hit on
			// the next call; without this line every call would decode again. Two threads reaching
			// an empty slot together can both decode and both store; given the same bytes, the two
			// strings have the same content and the later write replaces the earlier one.
			CachedStrings[index] = value;
			return value;
		}

		/// <summary>
		/// Slot 0 covers bytes 0 through 31. Every getter follows one chain rule: its offset is the
		/// previous getter's offset plus the previous length, so 0 + 32 gives GetString1 its start
		/// of 32.
		/// </summary>
		public static String GetString0() {
			// The ?? returns the cached reference as soon as the slot is non-null; only a null
			// slot reaches DecodeString. An entry that decodes to an empty string therefore still
			// counts as cached after its first call.
			return CachedStrings[0] ?? DecodeString(0, 0, 32);
		}

		/// <summary>
		/// 32 + 31 = 63, which is where GetString2 begins. Changing the length of any entry means
		/// shifting the offset of every entry after it by the same amount, or neighbouring entries
		/// overlap or leave gaps.
		/// </summary>
		public static String GetString1() {
			return CachedStrings[1] ?? DecodeString(1, 32, 31);
		}

		/// <summary>
		/// A single byte can only be a one-byte UTF-8 character, so this entry at byte 63 decodes
		/// to a one-character string, or to U+FFFD if that byte cannot stand alone.
		/// </summary>
		public static String GetString2() {
			return CachedStrings[2] ?? DecodeString(2, 63, 1);
		}

		/// <summary>
		/// Entries 3, 4 and 5 are two bytes each, at 64, 66 and 68, ending at 70. Two bytes may
		/// form one two-byte character or two one-byte characters, so the decoded string may have
		/// length 1 or 2.
		/// </summary>
		public static String GetString3() {
			return CachedStrings[3] ?? DecodeString(3, 64, 2);
		}

		public static String GetString4() {
			return CachedStrings[4] ?? DecodeString(4, 66, 2);
		}

		public static String GetString5() {
			return CachedStrings[5] ?? DecodeString(5, 68, 2);
		}

		/// <summary>
		/// Entries 6, 7 and 8 take one byte each at 70, 71 and 72, so GetString9 starts at 73.
		/// </summary>
		public static String GetString6() {
			return CachedStrings[6] ?? DecodeString(6, 70, 1);
		}

		public static String GetString7() {
			return CachedStrings[7] ?? DecodeString(7, 71, 1);
		}

		public static String GetString8() {
			return CachedStrings[8] ?? DecodeString(8, 72, 1);
		}

		/// <summary>
		/// Entries 9 through 12 are two bytes each, starting at 73, 75, 77 and 79; 79 + 2 = 81
		/// hands off to GetString13.
		/// </summary>
		public static String GetString9() {
			return CachedStrings[9] ?? DecodeString(9, 73, 2);
		}

		public static String GetString10() {
			return CachedStrings[10] ?? DecodeString(10, 75, 2);
		}

		public static String GetString11() {
			return CachedStrings[11] ?? DecodeString(11, 77, 2);
		}

		public static String GetString12() {
			return CachedStrings[12] ?? DecodeString(12, 79, 2);
		}

		/// <summary>
		/// Twelve bytes from 81 end at 92, and 81 + 12 = 93 is where GetString14 starts.
		/// </summary>
		public static String GetString13() {
			return CachedStrings[13] ?? DecodeString(13, 81, 12);
		}

		public static String GetString14() {
			return CachedStrings[14] ?? DecodeString(14, 93, 2);
		}

		/// <summary>
		/// Sixty-two bytes from 95 run through 156, so GetString16 starts at 95 + 62 = 157.
		/// </summary>
		public static String GetString15() {
			return CachedStrings[15] ?? DecodeString(15, 95, 62);
		}

		public static String GetString16() {
			return CachedStrings[16] ?? DecodeString(16, 157, 3);
		}

		public static String GetString17() {
			return CachedStrings[17] ?? DecodeString(17, 160, 5);
		}

		public static String GetString18() {
			return CachedStrings[18] ?? DecodeString(18, 165, 4);
		}

		public static String GetString19() {
			return CachedStrings[19] ?? DecodeString(19, 169, 9);
		}

		public static String GetString20() {
			return CachedStrings[20] ?? DecodeString(20, 178, 9);
		}

		/// <summary>
		/// Thirty bytes from 187 reach 216, giving GetString22 its start of 217.
		/// </summary>
		public static String GetString21() {
			return CachedStrings[21] ?? DecodeString(21, 187, 30);
		}

		public static String GetString22() {
			return CachedStrings[22] ?? DecodeString(22, 217, 6);
		}

		public static String GetString23() {
			return CachedStrings[23] ?? DecodeString(23, 223, 12);
		}

		public static String GetString24() {
			return CachedStrings[24] ?? DecodeString(24, 235, 14);
		}

		public static String GetString25() {
			return CachedStrings[25] ?? DecodeString(25, 249, 5);
		}

		public static String GetString26() {
			return CachedStrings[26] ?? DecodeString(26, 254, 9);
		}

		public static String GetString27() {
			return CachedStrings[27] ?? DecodeString(27, 263, 5);
		}

		public static String GetString28() {
			return CachedStrings[28] ?? DecodeString(28, 268, 2);
		}

		public static String GetString29() {
			return CachedStrings[29] ?? DecodeString(29, 270, 1);
		}

		public static String GetString30() {
			return CachedStrings[30] ?? DecodeString(30, 271, 1);
		}

		public static String GetString31() {
			return CachedStrings[31] ?? DecodeString(31, 272, 3);
		}

		public static String GetString32() {
			return CachedStrings[32] ?? DecodeString(32, 275, 3);
		}

		public static String GetString33() {
			return CachedStrings[33] ?? DecodeString(33, 278, 1);
		}

		/// <summary>
		/// A zero length makes DecodeString return an empty, non-null string, so the slot is filled
		/// after the first call and later calls hit the cache. Taking no bytes, it leaves
		/// GetString35 starting at the same offset, 279.
		/// </summary>
		public static String GetString34() {
			return CachedStrings[34] ?? DecodeString(34, 279, 0);
		}

		/// <summary>
		/// Shares its start of 279 with the zero-length entry 34. That is the only repeated offset
		/// among all the getters, and it still obeys the offset-plus-length chain because 279 + 0 =
		/// 279.
		/// </summary>
		public static String GetString35() {
			return CachedStrings[35] ?? DecodeString(35, 279, 1);
		}

		public static String GetString36() {
			return CachedStrings[36] ?? DecodeString(36, 280, 8);
		}

		public static String GetString37() {
			return CachedStrings[37] ?? DecodeString(37, 288, 5);
		}

		public static String GetString38() {
			return CachedStrings[38] ?? DecodeString(38, 293, 4);
		}

		public static String GetString39() {
			return CachedStrings[39] ?? DecodeString(39, 297, 2);
		}

		public static String GetString40() {
			return CachedStrings[40] ?? DecodeString(40, 299, 2);
		}

		public static String GetString41() {
			return CachedStrings[41] ?? DecodeString(41, 301, 2);
		}

		public static String GetString42() {
			return CachedStrings[42] ?? DecodeString(42, 303, 2);
		}

		public static String GetString43() {
			return CachedStrings[43] ?? DecodeString(43, 305, 2);
		}

		public static String GetString44() {
			return CachedStrings[44] ?? DecodeString(44, 307, 2);
		}

		public static String GetString45() {
			return CachedStrings[45] ?? DecodeString(45, 309, 2);
		}

		/// <summary>
		/// Thirty-seven bytes from 311 end at 347, so the three one-byte entries 47, 48 and 49
		/// follow at 348, 349 and 350.
		/// </summary>
		public static String GetString46() {
			return CachedStrings[46] ?? DecodeString(46, 311, 37);
		}

		public static String GetString47() {
			return CachedStrings[47] ?? DecodeString(47, 348, 1);
		}

		public static String GetString48() {
			return CachedStrings[48] ?? DecodeString(48, 349, 1);
		}

		public static String GetString49() {
			return CachedStrings[49] ?? DecodeString(49, 350, 1);
		}

		/// <summary>
		/// Fifty bytes from 351 bring the chain to 401.
		/// </summary>
		public static String GetString50() {
			return CachedStrings[50] ?? DecodeString(50, 351, 50);
		}

		/// <summary>
		/// The longest entry in the table: 114 bytes, 401 through 514. 401 + 114 = 515, which is
		/// where GetString52 begins.
		/// </summary>
		public static String GetString51() {
			return CachedStrings[51] ?? DecodeString(51, 401, 114);
		}

		public static String GetString52() {
			return CachedStrings[52] ?? DecodeString(52, 515, 39);
		}

		public static String GetString53() {
			return CachedStrings[53] ?? DecodeString(53, 554, 5);
		}

		public static String GetString54() {
			return CachedStrings[54] ?? DecodeString(54, 559, 26);
		}

		public static String GetString55() {
			return CachedStrings[55] ?? DecodeString(55, 585, 26);
		}

		public static String GetString56() {
			return CachedStrings[56] ?? DecodeString(56, 611, 6);
		}

		public static String GetString57() {
			return CachedStrings[57] ?? DecodeString(57, 617, 6);
		}

		public static String GetString58() {
			return CachedStrings[58] ?? DecodeString(58, 623, 25);
		}

		public static String GetString59() {
			return CachedStrings[59] ?? DecodeString(59, 648, 5);
		}

		public static String GetString60() {
			return CachedStrings[60] ?? DecodeString(60, 653, 24);
		}

		public static String GetString61() {
			return CachedStrings[61] ?? DecodeString(61, 677, 45);
		}

		public static String GetString62() {
			return CachedStrings[62] ?? DecodeString(62, 722, 50);
		}

		public static String GetString63() {
			return CachedStrings[63] ?? DecodeString(63, 772, 26);
		}

		public static String GetString64() {
			return CachedStrings[64] ?? DecodeString(64, 798, 49);
		}

		public static String GetString65() {
			return CachedStrings[65] ?? DecodeString(65, 847, 25);
		}

		/// <summary>
		/// Sixty-five bytes from 872 end at 936, and GetString67 picks up at 937.
		/// </summary>
		public static String GetString66() {
			return CachedStrings[66] ?? DecodeString(66, 872, 65);
		}

		public static String GetString67() {
			return CachedStrings[67] ?? DecodeString(67, 937, 39);
		}

		public static String GetString68() {
			return CachedStrings[68] ?? DecodeString(68, 976, 29);
		}

		/// <summary>
		/// Nineteen bytes from 1005 end exactly at 1023, so the next entry starts at byte 1024.
		/// </summary>
		public static String GetString69() {
			return CachedStrings[69] ?? DecodeString(69, 1005, 19);
		}

		/// <summary>
		/// Three bytes from 1024 end at 1026; 1024 + 3 = 1027 is GetString71's start.
		/// </summary>
		public static String GetString70() {
			return CachedStrings[70] ?? DecodeString(70, 1024, 3);
		}

		public static String GetString71() {
			return CachedStrings[71] ?? DecodeString(71, 1027, 21);
		}

		public static String GetString72() {
			return CachedStrings[72] ?? DecodeString(72, 1048, 6);
		}

		public static String GetString73() {
			return CachedStrings[73] ?? DecodeString(73, 1054, 60);
		}

		public static String GetString74() {
			return CachedStrings[74] ?? DecodeString(74, 1114, 33);
		}

		public static String GetString75() {
			return CachedStrings[75] ?? DecodeString(75, 1147, 11);
		}

		public static String GetString76() {
			return CachedStrings[76] ?? DecodeString(76, 1158, 9);
		}

		public static String GetString77() {
			return CachedStrings[77] ?? DecodeString(77, 1167, 35);
		}

		public static String GetString78() {
			return CachedStrings[78] ?? DecodeString(78, 1202, 19);
		}

		public static String GetString79() {
			return CachedStrings[79] ?? DecodeString(79, 1221, 45);
		}

		public static String GetString80() {
			return CachedStrings[80] ?? DecodeString(80, 1266, 17);
		}

		public static String GetString81() {
			return CachedStrings[81] ?? DecodeString(81, 1283, 44);
		}

		public static String GetString82() {
			return CachedStrings[82] ?? DecodeString(82, 1327, 58);
		}

		/// <summary>
		/// Eighty-one bytes from 1385 run through 1465, so GetString84 starts at 1466.
		/// </summary>
		public static String GetString83() {
			return CachedStrings[83] ?? DecodeString(83, 1385, 81);
		}

		public static String GetString84() {
			return CachedStrings[84] ?? DecodeString(84, 1466, 6);
		}

		public static String GetString85() {
			return CachedStrings[85] ?? DecodeString(85, 1472, 56);
		}

		public static String GetString86() {
			return CachedStrings[86] ?? DecodeString(86, 1528, 23);
		}

		public static String GetString87() {
			return CachedStrings[87] ?? DecodeString(87, 1551, 25);
		}

		public static String GetString88() {
			return CachedStrings[88] ?? DecodeString(88, 1576, 28);
		}

		public static String GetString89() {
			return CachedStrings[89] ?? DecodeString(89, 1604, 17);
		}

		public static String GetString90() {
			return CachedStrings[90] ?? DecodeString(90, 1621, 63);
		}

		public static String GetString91() {
			return CachedStrings[91] ?? DecodeString(91, 1684, 11);
		}

		public static String GetString92() {
			return CachedStrings[92] ?? DecodeString(92, 1695, 25);
		}

		public static String GetString93() {
			return CachedStrings[93] ?? DecodeString(93, 1720, 23);
		}

		public static String GetString94() {
			return CachedStrings[94] ?? DecodeString(94, 1743, 41);
		}

		public static String GetString95() {
			return CachedStrings[95] ?? DecodeString(95, 1784, 46);
		}

		public static String GetString96() {
			return CachedStrings[96] ?? DecodeString(96, 1830, 53);
		}

		public static String GetString97() {
			return CachedStrings[97] ?? DecodeString(97, 1883, 30);
		}

		public static String GetString98() {
			return CachedStrings[98] ?? DecodeString(98, 1913, 28);
		}

		public static String GetString99() {
			return CachedStrings[99] ?? DecodeString(99, 1941, 50);
		}

		/// <summary>
		/// Slot 100 reads bytes 1991 through 2009; 1991 + 19 = 2010 is the start of GetString101.
		/// </summary>
		public static String GetString100() {
			return CachedStrings[100] ?? DecodeString(100, 1991, 19);
		}

		public static String GetString101() {
			return CachedStrings[101] ?? DecodeString(101, 2010, 12);
		}

		public static String GetString102() {
			return CachedStrings[102] ?? DecodeString(102, 2022, 44);
		}

		public static String GetString103() {
			return CachedStrings[103] ?? DecodeString(103, 2066, 14);
		}

		public static String GetString104() {
			return CachedStrings[104] ?? DecodeString(104, 2080, 58);
		}

		public static String GetString105() {
			return CachedStrings[105] ?? DecodeString(105, 2138, 5);
		}

		public static String GetString106() {
			return CachedStrings[106] ?? DecodeString(106, 2143, 24);
		}

		public static String GetString107() {
			return CachedStrings[107] ?? DecodeString(107, 2167, 15);
		}

		public static String GetString108() {
			return CachedStrings[108] ?? DecodeString(108, 2182, 3);
		}

		public static String GetString109() {
			return CachedStrings[109] ?? DecodeString(109, 2185, 3);
		}

		public static String GetString110() {
			return CachedStrings[110] ?? DecodeString(110, 2188, 15);
		}

		public static String GetString111() {
			return CachedStrings[111] ?? DecodeString(111, 2203, 15);
		}

		public static String GetString112() {
			return CachedStrings[112] ?? DecodeString(112, 2218, 11);
		}

		public static String GetString113() {
			return CachedStrings[113] ?? DecodeString(113, 2229, 14);
		}

		public static String GetString114() {
			return CachedStrings[114] ?? DecodeString(114, 2243, 15);
		}

		public static String GetString115() {
			return CachedStrings[115] ?? DecodeString(115, 2258, 15);
		}

		/// <summary>
		/// Entries 116 and 117 are two bytes each, at 2273 and 2275, so GetString118 starts at
		/// 2277.
		/// </summary>
		public static String GetString116() {
			return CachedStrings[116] ?? DecodeString(116, 2273, 2);
		}

		public static String GetString117() {
			return CachedStrings[117] ?? DecodeString(117, 2275, 2);
		}

		public static String GetString118() {
			return CachedStrings[118] ?? DecodeString(118, 2277, 6);
		}

		public static String GetString119() {
			return CachedStrings[119] ?? DecodeString(119, 2283, 7);
		}

		public static String GetString120() {
			return CachedStrings[120] ?? DecodeString(120, 2290, 11);
		}

		public static String GetString121() {
			return CachedStrings[121] ?? DecodeString(121, 2301, 12);
		}

		public static String GetString122() {
			return CachedStrings[122] ?? DecodeString(122, 2313, 5);
		}

		public static String GetString123() {
			return CachedStrings[123] ?? DecodeString(123, 2318, 7);
		}

		public static String GetString124() {
			return CachedStrings[124] ?? DecodeString(124, 2325, 6);
		}

		public static String GetString125() {
			return CachedStrings[125] ?? DecodeString(125, 2331, 11);
		}

		public static String GetString126() {
			return CachedStrings[126] ?? DecodeString(126, 2342, 13);
		}

		public static String GetString127() {
			return CachedStrings[127] ?? DecodeString(127, 2355, 15);
		}

		public static String GetString128() {
			return CachedStrings[128] ?? DecodeString(128, 2370, 14);
		}

		public static String GetString129() {
			return CachedStrings[129] ?? DecodeString(129, 2384, 14);
		}

		public static String GetString130() {
			return CachedStrings[130] ?? DecodeString(130, 2398, 5);
		}

		public static String GetString131() {
			return CachedStrings[131] ?? DecodeString(131, 2403, 9);
		}

		public static String GetString132() {
			return CachedStrings[132] ?? DecodeString(132, 2412, 16);
		}

		public static String GetString133() {
			return CachedStrings[133] ?? DecodeString(133, 2428, 14);
		}

		public static String GetString134() {
			return CachedStrings[134] ?? DecodeString(134, 2442, 10);
		}

		public static String GetString135() {
			return CachedStrings[135] ?? DecodeString(135, 2452, 10);
		}

		public static String GetString136() {
			return CachedStrings[136] ?? DecodeString(136, 2462, 14);
		}

		public static String GetString137() {
			return CachedStrings[137] ?? DecodeString(137, 2476, 21);
		}

		public static String GetString138() {
			return CachedStrings[138] ?? DecodeString(138, 2497, 19);
		}

		public static String GetString139() {
			return CachedStrings[139] ?? DecodeString(139, 2516, 15);
		}

		public static String GetString140() {
			return CachedStrings[140] ?? DecodeString(140, 2531, 10);
		}

		public static String GetString141() {
			return CachedStrings[141] ?? DecodeString(141, 2541, 14);
		}

		public static String GetString142() {
			return CachedStrings[142] ?? DecodeString(142, 2555, 21);
		}

		public static String GetString143() {
			return CachedStrings[143] ?? DecodeString(143, 2576, 19);
		}

		public static String GetString144() {
			return CachedStrings[144] ?? DecodeString(144, 2595, 15);
		}

		public static String GetString145() {
			return CachedStrings[145] ?? DecodeString(145, 2610, 12);
		}

		public static String GetString146() {
			return CachedStrings[146] ?? DecodeString(146, 2622, 17);
		}

		public static String GetString147() {
			return CachedStrings[147] ?? DecodeString(147, 2639, 11);
		}

		public static String GetString148() {
			return CachedStrings[148] ?? DecodeString(148, 2650, 11);
		}

		public static String GetString149() {
			return CachedStrings[149] ?? DecodeString(149, 2661, 10);
		}

		public static String GetString150() {
			return CachedStrings[150] ?? DecodeString(150, 2671, 12);
		}

		public static String GetString151() {
			return CachedStrings[151] ?? DecodeString(151, 2683, 11);
		}

		public static String GetString152() {
			return CachedStrings[152] ?? DecodeString(152, 2694, 13);
		}

		public static String GetString153() {
			return CachedStrings[153] ?? DecodeString(153, 2707, 16);
		}

		public static String GetString154() {
			return CachedStrings[154] ?? DecodeString(154, 2723, 15);
		}

		public static String GetString155() {
			return CachedStrings[155] ?? DecodeString(155, 2738, 14);
		}

		public static String GetString156() {
			return CachedStrings[156] ?? DecodeString(156, 2752, 17);
		}

		public static String GetString157() {
			return CachedStrings[157] ?? DecodeString(157, 2769, 18);
		}

		public static String GetString158() {
			return CachedStrings[158] ?? DecodeString(158, 2787, 17);
		}

		public static String GetString159() {
			return CachedStrings[159] ?? DecodeString(159, 2804, 11);
		}

		public static String GetString160() {
			return CachedStrings[160] ?? DecodeString(160, 2815, 15);
		}

		public static String GetString161() {
			return CachedStrings[161] ?? DecodeString(161, 2830, 8);
		}

		public static String GetString162() {
			return CachedStrings[162] ?? DecodeString(162, 2838, 14);
		}

		public static String GetString163() {
			return CachedStrings[163] ?? DecodeString(163, 2852, 15);
		}

		public static String GetString164() {
			return CachedStrings[164] ?? DecodeString(164, 2867, 4);
		}

		public static String GetString165() {
			return CachedStrings[165] ?? DecodeString(165, 2871, 5);
		}

		public static String GetString166() {
			return CachedStrings[166] ?? DecodeString(166, 2876, 7);
		}

		public static String GetString167() {
			return CachedStrings[167] ?? DecodeString(167, 2883, 6);
		}

		/// <summary>
		/// Ten bytes from 2889 end at 2898; slot 169 starts at 2899.
		/// </summary>
		public static String GetString168() {
			return CachedStrings[168] ?? DecodeString(168, 2889, 10);
		}

		public static String GetString169() {
			return CachedStrings[169] ?? DecodeString(169, 2899, 16);
		}

		public static String GetString170() {
			return CachedStrings[170] ?? DecodeString(170, 2915, 16);
		}

		public static String GetString171() {
			return CachedStrings[171] ?? DecodeString(171, 2931, 3);
		}

		public static String GetString172() {
			return CachedStrings[172] ?? DecodeString(172, 2934, 17);
		}

		public static String GetString173() {
			return CachedStrings[173] ?? DecodeString(173, 2951, 6);
		}

		public static String GetString174() {
			return CachedStrings[174] ?? DecodeString(174, 2957, 22);
		}

		public static String GetString175() {
			return CachedStrings[175] ?? DecodeString(175, 2979, 18);
		}

		public static String GetString176() {
			return CachedStrings[176] ?? DecodeString(176, 2997, 9);
		}

		public static String GetString177() {
			return CachedStrings[177] ?? DecodeString(177, 3006, 18);
		}

		public static String GetString178() {
			return CachedStrings[178] ?? DecodeString(178, 3024, 10);
		}

		public static String GetString179() {
			return CachedStrings[179] ?? DecodeString(179, 3034, 16);
		}

		public static String GetString180() {
			return CachedStrings[180] ?? DecodeString(180, 3050, 18);
		}

		public static String GetString181() {
			return CachedStrings[181] ?? DecodeString(181, 3068, 11);
		}

		public static String GetString182() {
			return CachedStrings[182] ?? DecodeString(182, 3079, 9);
		}

		public static String GetString183() {
			return CachedStrings[183] ?? DecodeString(183, 3088, 12);
		}

		public static String GetString184() {
			return CachedStrings[184] ?? DecodeString(184, 3100, 15);
		}

		public static String GetString185() {
			return CachedStrings[185] ?? DecodeString(185, 3115, 16);
		}

		public static String GetString186() {
			return CachedStrings[186] ?? DecodeString(186, 3131, 14);
		}

		public static String GetString187() {
			return CachedStrings[187] ?? DecodeString(187, 3145, 11);
		}

		public static String GetString188() {
			return CachedStrings[188] ?? DecodeString(188, 3156, 14);
		}

		public static String GetString189() {
			return CachedStrings[189] ?? DecodeString(189, 3170, 12);
		}

		public static String GetString190() {
			return CachedStrings[190] ?? DecodeString(190, 3182, 14);
		}

		public static String GetString191() {
			return CachedStrings[191] ?? DecodeString(191, 3196, 15);
		}

		public static String GetString192() {
			return CachedStrings[192] ?? DecodeString(192, 3211, 11);
		}

		/// <summary>
		/// Entries 193, 194 and 195 are 20 bytes each, at 3222, 3242 and 3262. Equal lengths only
		/// fix the byte ranges and say nothing about whether the decoded strings match.
		/// </summary>
		public static String GetString193() {
			return CachedStrings[193] ?? DecodeString(193, 3222, 20);
		}

		public static String GetString194() {
			return CachedStrings[194] ?? DecodeString(194, 3242, 20);
		}

		public static String GetString195() {
			return CachedStrings[195] ?? DecodeString(195, 3262, 20);
		}

		public static String GetString196() {
			return CachedStrings[196] ?? DecodeString(196, 3282, 14);
		}

		public static String GetString197() {
			return CachedStrings[197] ?? DecodeString(197, 3296, 17);
		}

		public static String GetString198() {
			return CachedStrings[198] ?? DecodeString(198, 3313, 15);
		}

		public static String GetString199() {
			return CachedStrings[199] ?? DecodeString(199, 3328, 13);
		}

		public static String GetString200() {
			return CachedStrings[200] ?? DecodeString(200, 3341, 20);
		}

		public static String GetString201() {
			return CachedStrings[201] ?? DecodeString(201, 3361, 11);
		}

		public static String GetString202() {
			return CachedStrings[202] ?? DecodeString(202, 3372, 6);
		}

		public static String GetString203() {
			return CachedStrings[203] ?? DecodeString(203, 3378, 11);
		}

		public static String GetString204() {
			return CachedStrings[204] ?? DecodeString(204, 3389, 12);
		}

		/// <summary>
		/// Entries 205, 206 and 207 take three bytes each, at 3401, 3404 and 3407; 3407 + 3 = 3410
		/// starts GetString208.
		/// </summary>
		public static String GetString205() {
			return CachedStrings[205] ?? DecodeString(205, 3401, 3);
		}

		public static String GetString206() {
			return CachedStrings[206] ?? DecodeString(206, 3404, 3);
		}

		public static String GetString207() {
			return CachedStrings[207] ?? DecodeString(207, 3407, 3);
		}

		public static String GetString208() {
			return CachedStrings[208] ?? DecodeString(208, 3410, 4);
		}

		/// <summary>
		/// Entries 209 through 212 take ten bytes each, at 3414, 3424, 3434 and 3444, so
		/// GetString213 begins at 3454.
		/// </summary>
		public static String GetString209() {
			return CachedStrings[209] ?? DecodeString(209, 3414, 10);
		}

		public static String GetString210() {
			return CachedStrings[210] ?? DecodeString(210, 3424, 10);
		}

		public static String GetString211() {
			return CachedStrings[211] ?? DecodeString(211, 3434, 10);
		}

		public static String GetString212() {
			return CachedStrings[212] ?? DecodeString(212, 3444, 10);
		}

		public static String GetString213() {
			return CachedStrings[213] ?? DecodeString(213, 3454, 5);
		}

		public static String GetString214() {
			return CachedStrings[214] ?? DecodeString(214, 3459, 11);
		}

		public static String GetString215() {
			return CachedStrings[215] ?? DecodeString(215, 3470, 8);
		}

		/// <summary>
		/// Entries 216 and 217 are single bytes at 3478 and 3479, handing off to GetString218 at
		/// 3480.
		/// </summary>
		public static String GetString216() {
			return CachedStrings[216] ?? DecodeString(216, 3478, 1);
		}

		public static String GetString217() {
			return CachedStrings[217] ?? DecodeString(217, 3479, 1);
		}

		public static String GetString218() {
			return CachedStrings[218] ?? DecodeString(218, 3480, 7);
		}

		public static String GetString219() {
			return CachedStrings[219] ?? DecodeString(219, 3487, 13);
		}

		public static String GetString220() {
			return CachedStrings[220] ?? DecodeString(220, 3500, 11);
		}

		public static String GetString221() {
			return CachedStrings[221] ?? DecodeString(221, 3511, 6);
		}

		public static String GetString222() {
			return CachedStrings[222] ?? DecodeString(222, 3517, 10);
		}

		public static String GetString223() {
			return CachedStrings[223] ?? DecodeString(223, 3527, 19);
		}

		public static String GetString224() {
			return CachedStrings[224] ?? DecodeString(224, 3546, 7);
		}

		public static String GetString225() {
			return CachedStrings[225] ?? DecodeString(225, 3553, 5);
		}

		public static String GetString226() {
			return CachedStrings[226] ?? DecodeString(226, 3558, 10);
		}

		public static String GetString227() {
			return CachedStrings[227] ?? DecodeString(227, 3568, 4);
		}

		public static String GetString228() {
			return CachedStrings[228] ?? DecodeString(228, 3572, 9);
		}

		public static String GetString229() {
			return CachedStrings[229] ?? DecodeString(229, 3581, 5);
		}

		public static String GetString230() {
			return CachedStrings[230] ?? DecodeString(230, 3586, 5);
		}

		public static String GetString231() {
			return CachedStrings[231] ?? DecodeString(231, 3591, 5);
		}

		public static String GetString232() {
			return CachedStrings[232] ?? DecodeString(232, 3596, 6);
		}

		public static String GetString233() {
			return CachedStrings[233] ?? DecodeString(233, 3602, 5);
		}

		public static String GetString234() {
			return CachedStrings[234] ?? DecodeString(234, 3607, 5);
		}

		/// <summary>
		/// One byte at 3612; GetString236 starts right after, at 3613.
		/// </summary>
		public static String GetString235() {
			return CachedStrings[235] ?? DecodeString(235, 3612, 1);
		}

		public static String GetString236() {
			return CachedStrings[236] ?? DecodeString(236, 3613, 10);
		}

		public static String GetString237() {
			return CachedStrings[237] ?? DecodeString(237, 3623, 6);
		}

		public static String GetString238() {
			return CachedStrings[238] ?? DecodeString(238, 3629, 7);
		}

		public static String GetString239() {
			return CachedStrings[239] ?? DecodeString(239, 3636, 12);
		}

		public static String GetString240() {
			return CachedStrings[240] ?? DecodeString(240, 3648, 9);
		}

		/// <summary>
		/// Entries 241 through 244 take six bytes each, starting at 3657, 3663, 3669 and 3675;
		/// GetString245 follows at 3681.
		/// </summary>
		public static String GetString241() {
			return CachedStrings[241] ?? DecodeString(241, 3657, 6);
		}

		public static String GetString242() {
			return CachedStrings[242] ?? DecodeString(242, 3663, 6);
		}

		public static String GetString243() {
			return CachedStrings[243] ?? DecodeString(243, 3669, 6);
		}

		public static String GetString244() {
			return CachedStrings[244] ?? DecodeString(244, 3675, 6);
		}

		public static String GetString245() {
			return CachedStrings[245] ?? DecodeString(245, 3681, 5);
		}

		public static String GetString246() {
			return CachedStrings[246] ?? DecodeString(246, 3686, 9);
		}

		public static String GetString247() {
			return CachedStrings[247] ?? DecodeString(247, 3695, 13);
		}

		public static String GetString248() {
			return CachedStrings[248] ?? DecodeString(248, 3708, 5);
		}

		public static String GetString249() {
			return CachedStrings[249] ?? DecodeString(249, 3713, 8);
		}

		public static String GetString250() {
			return CachedStrings[250] ?? DecodeString(250, 3721, 7);
		}

		public static String GetString251() {
			return CachedStrings[251] ?? DecodeString(251, 3728, 7);
		}

		public static String GetString252() {
			return CachedStrings[252] ?? DecodeString(252, 3735, 4);
		}

		public static String GetString253() {
			return CachedStrings[253] ?? DecodeString(253, 3739, 4);
		}

		public static String GetString254() {
			return CachedStrings[254] ?? DecodeString(254, 3743, 10);
		}

		public static String GetString255() {
			return CachedStrings[255] ?? DecodeString(255, 3753, 12);
		}

		public static String GetString256() {
			return CachedStrings[256] ?? DecodeString(256, 3765, 6);
		}

		public static String GetString257() {
			return CachedStrings[257] ?? DecodeString(257, 3771, 7);
		}

		public static String GetString258() {
			return CachedStrings[258] ?? DecodeString(258, 3778, 5);
		}

		public static String GetString259() {
			return CachedStrings[259] ?? DecodeString(259, 3783, 10);
		}

		public static String GetString260() {
			return CachedStrings[260] ?? DecodeString(260, 3793, 14);
		}

		public static String GetString261() {
			return CachedStrings[261] ?? DecodeString(261, 3807, 11);
		}

		public static String GetString262() {
			return CachedStrings[262] ?? DecodeString(262, 3818, 7);
		}

		public static String GetString263() {
			return CachedStrings[263] ?? DecodeString(263, 3825, 8);
		}

		public static String GetString264() {
			return CachedStrings[264] ?? DecodeString(264, 3833, 6);
		}

		public static String GetString265() {
			return CachedStrings[265] ?? DecodeString(265, 3839, 16);
		}

		public static String GetString266() {
			return CachedStrings[266] ?? DecodeString(266, 3855, 19);
		}

		public static String GetString267() {
			return CachedStrings[267] ?? DecodeString(267, 3874, 20);
		}

		/// <summary>
		/// Two bytes at 3894; 3894 + 2 = 3896 starts GetString269.
		/// </summary>
		public static String GetString268() {
			return CachedStrings[268] ?? DecodeString(268, 3894, 2);
		}

		public static String GetString269() {
			return CachedStrings[269] ?? DecodeString(269, 3896, 8);
		}

		public static String GetString270() {
			return CachedStrings[270] ?? DecodeString(270, 3904, 13);
		}

		public static String GetString271() {
			return CachedStrings[271] ?? DecodeString(271, 3917, 6);
		}

		public static String GetString272() {
			return CachedStrings[272] ?? DecodeString(272, 3923, 14);
		}

		public static String GetString273() {
			return CachedStrings[273] ?? DecodeString(273, 3937, 5);
		}

		public static String GetString274() {
			return CachedStrings[274] ?? DecodeString(274, 3942, 14);
		}

		public static String GetString275() {
			return CachedStrings[275] ?? DecodeString(275, 3956, 8);
		}

		public static String GetString276() {
			return CachedStrings[276] ?? DecodeString(276, 3964, 9);
		}

		public static String GetString277() {
			return CachedStrings[277] ?? DecodeString(277, 3973, 8);
		}

		public static String GetString278() {
			return CachedStrings[278] ?? DecodeString(278, 3981, 4);
		}

		public static String GetString279() {
			return CachedStrings[279] ?? DecodeString(279, 3985, 13);
		}

		public static String GetString280() {
			return CachedStrings[280] ?? DecodeString(280, 3998, 18);
		}

		public static String GetString281() {
			return CachedStrings[281] ?? DecodeString(281, 4016, 9);
		}

		public static String GetString282() {
			return CachedStrings[282] ?? DecodeString(282, 4025, 11);
		}

		public static String GetString283() {
			return CachedStrings[283] ?? DecodeString(283, 4036, 10);
		}

		public static String GetString284() {
			return CachedStrings[284] ?? DecodeString(284, 4046, 9);
		}

		public static String GetString285() {
			return CachedStrings[285] ?? DecodeString(285, 4055, 3);
		}

		public static String GetString286() {
			return CachedStrings[286] ?? DecodeString(286, 4058, 12);
		}

		public static String GetString287() {
			return CachedStrings[287] ?? DecodeString(287, 4070, 13);
		}

		public static String GetString288() {
			return CachedStrings[288] ?? DecodeString(288, 4083, 15);
		}

		public static String GetString289() {
			return CachedStrings[289] ?? DecodeString(289, 4098, 14);
		}

		public static String GetString290() {
			return CachedStrings[290] ?? DecodeString(290, 4112, 9);
		}

		/// <summary>
		/// Forty bytes from 4121 run through 4160, so GetString292 begins at 4161.
		/// </summary>
		public static String GetString291() {
			return CachedStrings[291] ?? DecodeString(291, 4121, 40);
		}

		public static String GetString292() {
			return CachedStrings[292] ?? DecodeString(292, 4161, 11);
		}

		public static String GetString293() {
			return CachedStrings[293] ?? DecodeString(293, 4172, 12);
		}

		/// <summary>
		/// Forty-four bytes from 4184 end at 4227, and entry 295 takes the next 45 bytes from 4228,
		/// so slot 296 starts at 4273.
		/// </summary>
		public static String GetString294() {
			return CachedStrings[294] ?? DecodeString(294, 4184, 44);
		}

		public static String GetString295() {
			return CachedStrings[295] ?? DecodeString(295, 4228, 45);
		}

		public static String GetString296() {
			return CachedStrings[296] ?? DecodeString(296, 4273, 9);
		}

		public static String GetString297() {
			return CachedStrings[297] ?? DecodeString(297, 4282, 5);
		}

		public static String GetString298() {
			return CachedStrings[298] ?? DecodeString(298, 4287, 8);
		}

		/// <summary>
		/// A single byte at 4295; GetString300 starts at 4296.
		/// </summary>
		public static String GetString299() {
			return CachedStrings[299] ?? DecodeString(299, 4295, 1);
		}

		public static String GetString300() {
			return CachedStrings[300] ?? DecodeString(300, 4296, 11);
		}

		public static String GetString301() {
			return CachedStrings[301] ?? DecodeString(301, 4307, 2);
		}

		public static String GetString302() {
			return CachedStrings[302] ?? DecodeString(302, 4309, 5);
		}

		public static String GetString303() {
			return CachedStrings[303] ?? DecodeString(303, 4314, 4);
		}

		public static String GetString304() {
			return CachedStrings[304] ?? DecodeString(304, 4318, 21);
		}

		/// <summary>
		/// One byte at 4339, so GetString306 starts at 4340.
		/// </summary>
		public static String GetString305() {
			return CachedStrings[305] ?? DecodeString(305, 4339, 1);
		}

		public static String GetString306() {
			return CachedStrings[306] ?? DecodeString(306, 4340, 27);
		}

		public static String GetString307() {
			return CachedStrings[307] ?? DecodeString(307, 4367, 6);
		}

		public static String GetString308() {
			return CachedStrings[308] ?? DecodeString(308, 4373, 21);
		}

		public static String GetString309() {
			return CachedStrings[309] ?? DecodeString(309, 4394, 9);
		}

		public static String GetString310() {
			return CachedStrings[310] ?? DecodeString(310, 4403, 8);
		}

		public static String GetString311() {
			return CachedStrings[311] ?? DecodeString(311, 4411, 32);
		}

		public static String GetString312() {
			return CachedStrings[312] ?? DecodeString(312, 4443, 5);
		}

		public static String GetString313() {
			return CachedStrings[313] ?? DecodeString(313, 4448, 21);
		}

		public static String GetString314() {
			return CachedStrings[314] ?? DecodeString(314, 4469, 3);
		}

		public static String GetString315() {
			return CachedStrings[315] ?? DecodeString(315, 4472, 5);
		}

		public static String GetString316() {
			return CachedStrings[316] ?? DecodeString(316, 4477, 4);
		}

		public static String GetString317() {
			return CachedStrings[317] ?? DecodeString(317, 4481, 7);
		}

		public static String GetString318() {
			return CachedStrings[318] ?? DecodeString(318, 4488, 11);
		}

		public static String GetString319() {
			return CachedStrings[319] ?? DecodeString(319, 4499, 5);
		}

		public static String GetString320() {
			return CachedStrings[320] ?? DecodeString(320, 4504, 19);
		}

		public static String GetString321() {
			return CachedStrings[321] ?? DecodeString(321, 4523, 8);
		}

		public static String GetString322() {
			return CachedStrings[322] ?? DecodeString(322, 4531, 10);
		}

		public static String GetString323() {
			return CachedStrings[323] ?? DecodeString(323, 4541, 5);
		}

		public static String GetString324() {
			return CachedStrings[324] ?? DecodeString(324, 4546, 9);
		}

		public static String GetString325() {
			return CachedStrings[325] ?? DecodeString(325, 4555, 8);
		}

		public static String GetString326() {
			return CachedStrings[326] ?? DecodeString(326, 4563, 11);
		}

		public static String GetString327() {
			return CachedStrings[327] ?? DecodeString(327, 4574, 10);
		}

		public static String GetString328() {
			return CachedStrings[328] ?? DecodeString(328, 4584, 13);
		}

		public static String GetString329() {
			return CachedStrings[329] ?? DecodeString(329, 4597, 6);
		}

		public static String GetString330() {
			return CachedStrings[330] ?? DecodeString(330, 4603, 7);
		}

		public static String GetString331() {
			return CachedStrings[331] ?? DecodeString(331, 4610, 13);
		}

		/// <summary>
		/// One byte at 4623; the next entry starts at 4624.
		/// </summary>
		public static String GetString332() {
			return CachedStrings[332] ?? DecodeString(332, 4623, 1);
		}

		public static String GetString333() {
			return CachedStrings[333] ?? DecodeString(333, 4624, 12);
		}

		public static String GetString334() {
			return CachedStrings[334] ?? DecodeString(334, 4636, 2);
		}

		public static String GetString335() {
			return CachedStrings[335] ?? DecodeString(335, 4638, 22);
		}

		public static String GetString336() {
			return CachedStrings[336] ?? DecodeString(336, 4660, 12);
		}

		public static String GetString337() {
			return CachedStrings[337] ?? DecodeString(337, 4672, 12);
		}

		public static String GetString338() {
			return CachedStrings[338] ?? DecodeString(338, 4684, 4);
		}

		public static String GetString339() {
			return CachedStrings[339] ?? DecodeString(339, 4688, 27);
		}

		public static String GetString340() {
			return CachedStrings[340] ?? DecodeString(340, 4715, 4);
		}

		public static String GetString341() {
			return CachedStrings[341] ?? DecodeString(341, 4719, 14);
		}

		public static String GetString342() {
			return CachedStrings[342] ?? DecodeString(342, 4733, 15);
		}

		public static String GetString343() {
			return CachedStrings[343] ?? DecodeString(343, 4748, 30);
		}

		public static String GetString344() {
			return CachedStrings[344] ?? DecodeString(344, 4778, 14);
		}

		public static String GetString345() {
			return CachedStrings[345] ?? DecodeString(345, 4792, 16);
		}

		public static String GetString346() {
			return CachedStrings[346] ?? DecodeString(346, 4808, 15);
		}

		public static String GetString347() {
			return CachedStrings[347] ?? DecodeString(347, 4823, 19);
		}

		/// <summary>
		/// Entries 348 and 349 are 35 bytes each, at 4842 and 4877; 4877 + 35 = 4912 is where
		/// GetString350 begins.
		/// </summary>
		public static String GetString348() {
			return CachedStrings[348] ?? DecodeString(348, 4842, 35);
		}

		public static String GetString349() {
			return CachedStrings[349] ?? DecodeString(349, 4877, 35);
		}

		public static String GetString350() {
			return CachedStrings[350] ?? DecodeString(350, 4912, 10);
		}

		public static String GetString351() {
			return CachedStrings[351] ?? DecodeString(351, 4922, 7);
		}

		public static String GetString352() {
			return CachedStrings[352] ?? DecodeString(352, 4929, 16);
		}

		public static String GetString353() {
			return CachedStrings[353] ?? DecodeString(353, 4945, 14);
		}

		public static String GetString354() {
			return CachedStrings[354] ?? DecodeString(354, 4959, 14);
		}

		public static String GetString355() {
			return CachedStrings[355] ?? DecodeString(355, 4973, 13);
		}

		public static String GetString356() {
			return CachedStrings[356] ?? DecodeString(356, 4986, 18);
		}

		public static String GetString357() {
			return CachedStrings[357] ?? DecodeString(357, 5004, 18);
		}

		public static String GetString358() {
			return CachedStrings[358] ?? DecodeString(358, 5022, 14);
		}

		public static String GetString359() {
			return CachedStrings[359] ?? DecodeString(359, 5036, 16);
		}

		/// <summary>
		/// Entries 359 through 362 are 16 bytes each, at 5036, 5052, 5068 and 5084, leaving
		/// GetString363 at 5100.
		/// </summary>
		public static String GetString360() {
			return CachedStrings[360] ?? DecodeString(360, 5052, 16);
		}

		public static String GetString361() {
			return CachedStrings[361] ?? DecodeString(361, 5068, 16);
		}

		public static String GetString362() {
			return CachedStrings[362] ?? DecodeString(362, 5084, 16);
		}

		/// <summary>
		/// Entries 363 and 364 are 25 bytes each, at 5100 and 5125; entry 365 then takes 38 bytes
		/// from 5150 to reach 5188.
		/// </summary>
		public static String GetString363() {
			return CachedStrings[363] ?? DecodeString(363, 5100, 25);
		}

		public static String GetString364() {
			return CachedStrings[364] ?? DecodeString(364, 5125, 25);
		}

		public static String GetString365() {
			return CachedStrings[365] ?? DecodeString(365, 5150, 38);
		}

		public static String GetString366() {
			return CachedStrings[366] ?? DecodeString(366, 5188, 12);
		}

		public static String GetString367() {
			return CachedStrings[367] ?? DecodeString(367, 5200, 23);
		}

		/// <summary>
		/// Last entry: 17 bytes from 5223, so 5223 + 17 = 5240 is the smallest Utf8Data length
		/// these getters accept, and slot 368 sets the smallest CachedStrings length at 369. A new
		/// entry appended after this one would start at byte 5240, use slot 369, and need both
		/// arrays to grow by that much.
		/// </summary>
		public static String GetString368() {
			return CachedStrings[368] ?? DecodeString(368, 5223, 17);
		}
	}
}
