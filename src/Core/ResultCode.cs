/*
 * Wraps one integer result code and names the values a code can take. Success is any code of zero
 * or more, so the negative constants are failure codes while 0, 1 and 2 all pass.
 */
namespace Core
{
	public class ResultCode
	{
		public int GetCode()
		{
			return this.code;
		}

		public ResultCode(int code)
		{
			this.code = code;
		}

		/// <summary>
		/// Example: IsSuccess(0) and IsSuccess(2) are true, IsSuccess(-1) is false. This overload
		/// lets callers test a raw code without creating an instance.
		/// </summary>
		public static bool IsSuccess(int code)
		{
			return code >= 0;
		}

		/// <summary>
		/// Reads result.code directly, so a null argument throws NullReferenceException rather than
		/// returning false.
		/// </summary>
		public static bool IsSuccess(ResultCode result)
		{
			return result.code >= 0;
		}

		/// <summary>
		/// Constants are named only by their value. The run from -62 to 2 has no constant for -7.
		/// </summary>
		public const int CodeMinus62 = -62;

		public const int CodeMinus61 = -61;

		public const int CodeMinus60 = -60;

		public const int CodeMinus59 = -59;

		public const int CodeMinus58 = -58;

		public const int CodeMinus57 = -57;

		public const int CodeMinus56 = -56;

		public const int CodeMinus55 = -55;

		public const int CodeMinus54 = -54;

		public const int CodeMinus53 = -53;

		public const int CodeMinus52 = -52;

		public const int CodeMinus51 = -51;

		public const int CodeMinus50 = -50;

		public const int CodeMinus49 = -49;

		public const int CodeMinus48 = -48;

		public const int CodeMinus47 = -47;

		public const int CodeMinus46 = -46;

		public const int CodeMinus45 = -45;

		public const int CodeMinus44 = -44;

		public const int CodeMinus43 = -43;

		public const int CodeMinus42 = -42;

		public const int CodeMinus41 = -41;

		public const int CodeMinus40 = -40;

		public const int CodeMinus39 = -39;

		public const int CodeMinus38 = -38;

		public const int CodeMinus37 = -37;

		public const int CodeMinus36 = -36;

		public const int CodeMinus35 = -35;

		public const int CodeMinus34 = -34;

		public const int CodeMinus33 = -33;

		public const int CodeMinus32 = -32;

		public const int CodeMinus31 = -31;

		public const int CodeMinus30 = -30;

		public const int CodeMinus29 = -29;

		public const int CodeMinus28 = -28;

		public const int CodeMinus27 = -27;

		public const int CodeMinus26 = -26;

		public const int CodeMinus25 = -25;

		public const int CodeMinus24 = -24;

		public const int CodeMinus23 = -23;

		public const int CodeMinus22 = -22;

		public const int CodeMinus21 = -21;

		public const int CodeMinus20 = -20;

		public const int CodeMinus19 = -19;

		public const int CodeMinus18 = -18;

		public const int CodeMinus17 = -17;

		public const int CodeMinus16 = -16;

		public const int CodeMinus15 = -15;

		public const int CodeMinus14 = -14;

		public const int CodeMinus13 = -13;

		public const int CodeMinus12 = -12;

		public const int CodeMinus11 = -11;

		public const int CodeMinus10 = -10;

		public const int CodeMinus9 = -9;

		public const int CodeMinus8 = -8;

		public const int CodeMinus6 = -6;

		public const int CodeMinus5 = -5;

		public const int CodeMinus4 = -4;

		public const int CodeMinus3 = -3;

		public const int CodeMinus2 = -2;

		public const int CodeMinus1 = -1;

		/// <summary>
		/// The success boundary: this constant and the two positive ones pass IsSuccess.
		/// </summary>
		public const int CodeZero = 0;

		public const int CodeOne = 1;

		public const int CodeTwo = 2;

		/// <summary>
		/// Set only by the constructor; GetCode returns it unchanged.
		/// </summary>
		private int code;
	}
}
