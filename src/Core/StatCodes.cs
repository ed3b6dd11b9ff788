/*
 * Converts between stat names and integer stat codes, and builds item stat modifiers from event
 * command arguments. Names are compared against entries of Localization.StringTable, so the
 * mapping follows whatever strings that table returns. Eight names map to the fixed codes 0 to 7.
 * A shared prefix followed by a number from 1 to 32 maps to the codes 101 to 132. ReadStatModifier
 * resolves its stat argument through ParseStatName and returns null whenever the stat or the
 * operation type is not recognized.
 */
using System;
using GameData;

namespace Core {
	/// <summary> Numeric codes for stats and their conversion to and from stat names </summary>
	public class StatCodes {

		/// <summary>
		/// Both methods below pair these fixed codes with table strings out of numeric order, so
		/// the two lists of checks must be kept in step.
		/// </summary>
		public const int FixedStat0 = 0; public const int FixedStat1 = 1; public const int FixedStat2 = 2; public const int FixedStat3 = 3; public const int FixedStat4 = 4; public const int FixedStat5 = 5;
		public const int FixedStat6 = 6; public const int FixedStat7 = 7;
		/// <summary>
		/// Indexed codes run consecutively from 101, so IndexedStat33 is 133.
		/// </summary>
		public const int IndexedStat1 = 38 + 63;
		public const int IndexedStat2 = IndexedStat1 + 1; public const int IndexedStat3 = IndexedStat1 + 2; public const int IndexedStat4 = IndexedStat1 + 3; public const int IndexedStat5 = IndexedStat1 + 4; public const int IndexedStat6 = IndexedStat1 + 5;
		public const int IndexedStat7 = IndexedStat1 + 6; public const int IndexedStat8 = IndexedStat1 + 7; public const int IndexedStat9 = IndexedStat1 + 8; public const int IndexedStat10 = IndexedStat1 + 9; public const int IndexedStat11 = IndexedStat1 + 10;
		public const int IndexedStat12 = IndexedStat1 + 11; public const int IndexedStat13 = IndexedStat1 + 12; public const int IndexedStat14 = IndexedStat1 + 13; public const int IndexedStat15 = IndexedStat1 + 14; public const int IndexedStat16 = IndexedStat1 + 15;
		public const int IndexedStat17 = IndexedStat1 + 16; public const int IndexedStat18 = IndexedStat1 + 17; public const int IndexedStat19 = IndexedStat1 + 18; public const int IndexedStat20 = IndexedStat1 + 19; public const int IndexedStat21 = IndexedStat1 + 20;
		public const int IndexedStat22 = IndexedStat1 + 21; public const int IndexedStat23 = IndexedStat1 + 22; public const int IndexedStat24 = IndexedStat1 + 23; public const int IndexedStat25 = IndexedStat1 + 24; public const int IndexedStat26 = IndexedStat1 + 25;
		public const int IndexedStat27 = IndexedStat1 + 26; public const int IndexedStat28 = IndexedStat1 + 27; public const int IndexedStat29 = IndexedStat1 + 28; public const int IndexedStat30 = IndexedStat1 + 29; public const int IndexedStat31 = IndexedStat1 + 30;
		public const int IndexedStat32 = IndexedStat1 + 31; public const int IndexedStat33 = IndexedStat1 + 32;

		/// <summary>
		/// Returns the code for a stat name, or -1 for a null or unrecognized name. The fixed names
		/// are checked first, so a name equal to one of them never reaches the indexed parse.
		/// </summary>
		public static int ParseStatName(string name) {
			if (name == Localization.StringTable.GetString116()) return FixedStat6;
			if (name == Localization.StringTable.GetString117()) return FixedStat7;
			if (name == Localization.StringTable.GetString118()) return FixedStat0;
			if (name == Localization.StringTable.GetString119()) return FixedStat1;
			if (name == Localization.StringTable.GetString120()) return FixedStat2;
			if (name == Localization.StringTable.GetString121()) return FixedStat3;
			if (name == Localization.StringTable.GetString122()) return FixedStat5;
			if (name == Localization.StringTable.GetString123()) return FixedStat4;
			int i;
			// The number is read from the seventh character onward, whatever the prefix length. A
			// suffix of 5 gives 101 + 4 = 105. Non-numeric suffixes and values outside 1 to 32
			// fall through to -1.
			if (name != null && name.StartsWith(Localization.StringTable.GetString124()) && int.TryParse(name.Substring(6), out i) && i >= 1 && i <= 32)
				return IndexedStat1 + (i - 1);
			return -1;
		}

		/// <summary>
		/// Reverses ParseStatName using the same table entry for each fixed code. An unknown code
		/// yields the string from GetString34 rather than null.
		/// </summary>
		public static string FormatStatName(int statId) {
			if (statId == FixedStat6) return Localization.StringTable.GetString116();
			if (statId == FixedStat7) return Localization.StringTable.GetString117();
			if (statId == FixedStat0) return Localization.StringTable.GetString118();
			if (statId == FixedStat1) return Localization.StringTable.GetString119();
			if (statId == FixedStat2) return Localization.StringTable.GetString120();
			if (statId == FixedStat3) return Localization.StringTable.GetString121();
			if (statId == FixedStat5) return Localization.StringTable.GetString122();
			if (statId == FixedStat4) return Localization.StringTable.GetString123();
			// Covers only 101 to 132, for example 105 becomes the prefix followed by 105 - 100 =
			// 5.
			if (statId >= IndexedStat1 && statId < IndexedStat33) return Localization.StringTable.GetString124() + (statId - (IndexedStat1 - 1));
			return Localization.StringTable.GetString34();
		}
	}

	/// <summary> Reads stat modifiers from event command arguments </summary>
	public class StatModifierReader {

		public const int ModifierKind0 = 0; public const int ModifierKind1 = 1; public const int ModifierKind2 = 2; public const int ModifierKind3 = 3; public const int ModifierKind4 = 4;

		/// <summary>
		/// Builds an ItemOption from a command, or returns null if the command is null, its stat
		/// name does not parse, or its operation type is neither 0 nor 2.
		/// </summary>
		public static ItemOption ReadStatModifier(GameMapEventCommand value) {
			if (value == null) return null;
			int statID = StatCodes.ParseStatName(Helpers.GetArg<string>(value, Localization.StringTable.GetString125(), null));
			if (statID < 0) return null;

			// Both arguments default to 0 when absent, so a command without them is read as type 0
			// with a timeframe other than 2.
			int operationType = Helpers.GetArg<int>(value, Localization.StringTable.GetString126(), 0);
			int operationTimeframe = Helpers.GetArg<int>(value, Localization.StringTable.GetString127(), 0);
			if (operationType == 0) {
				int id = 2;
				// Type 0 gives option type 2, or 4 when the timeframe is 2, and takes its value
				// from the argument keyed by GetString128.
				if (operationTimeframe == 2) id = 4;
				return new ItemOption() {
					type = id, statID = statID, value = Helpers.GetArg<float>(value, Localization.StringTable.GetString128(), 0.0f)
				};
			} else if (operationType == 2) {
				int id = 1;
				// Type 2 gives option type 1, or 3 when the timeframe is 2, and reads its value
				// from a different argument key than type 0.
				if (operationTimeframe == 2) id = 3;
				return new ItemOption() {
					type = id, statID = statID, value = Helpers.GetArg<float>(value, Localization.StringTable.GetString129(), 0.0f)
				};
			}
			return null;
		}
	}
}
