/*
 * Adds text properties to the base layout wrapper, plus a placeholder for input fields. Each is
 * read and written as a named argument of the wrapped ControlData, with a default when absent.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using GameData;
using Core;

namespace Creator.Components.Wrappers
{
	public class TGameLayoutTextWrapper : TGameLayoutControlWrapper
	{
		[Category("Text")]
		public string text
		{
			get
			{
				return Helpers.GetArg<string>(_control, "text", "");
			}
			set
			{
				Helpers.SetArg(_control, "text", value);
			}
		}

		[Category("Text")]
		public SolsavikAnchorType textAlign
		{
			get
			{
				// Alignment is stored as an int and cast back to SolsavikAnchorType; it is 0 when
				// unset.
				return (SolsavikAnchorType)Helpers.GetArg(_control, "textAlign", 0);
			}
			set
			{
				Helpers.SetArg(_control, "textAlign", (int)value);
			}
		}

		[Category("Text")]
		public int textSize
		{
			get
			{
				return Helpers.GetArg(_control, "textSize", 9);
			}
			set
			{
				// Sizes of zero or less are stored as 0, and the size reads as 9 when unset.
				int num = ((value <= 0) ? 0 : value);
				Helpers.SetArg(_control, "textSize", num);
			}
		}

		[Category("Text")]
		[LocalizedDescription("Layout_Color")]
		[TypeConverter(typeof(TGameAnimationCommandWrapper.MyColorConverter))]
		[Editor(typeof(TGameAnimationCommandWrapper.MyColorEditor), typeof(UITypeEditor))]
		public virtual System.Drawing.Color color
		{
			get
			{
				// Stored as the int from ToArgb and rebuilt with FromArgb, so alpha is preserved.
				return System.Drawing.Color.FromArgb(Helpers.GetArg(_control, "color", -16777216));
			}
			set
			{
				Helpers.SetArg(_control, "color", value.ToArgb());
			}
		}

		public TGameLayoutTextWrapper(ControlData c, bool isRotated)
			: base(c, isRotated)
		{
		}
	}
	/// <summary>
	/// Create gives this wrapper to one type code. It inherits every text property and adds only a
	/// placeholder string, which is empty when unset.
	/// </summary>
	public class TGameLayoutInputFieldWrapper : TGameLayoutTextWrapper
	{
		[Category("Text")]
		public string placeholder
		{
			get
			{
				return Helpers.GetArg<string>(_control, "placeholder", "");
			}
			set
			{
				Helpers.SetArg(_control, "placeholder", value);
			}
		}

		public TGameLayoutInputFieldWrapper(ControlData c, bool isRotated)
			: base(c, isRotated)
		{
		}
	}
}
