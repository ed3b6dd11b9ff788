/*
 * Exposes a layout control's data to a Windows Forms property grid: each wrapper property reads or
 * writes either a field of the wrapped ControlData or one of its named arguments through Helpers,
 * and Create picks a subclass from the control's numeric type. Position and size come in two sets:
 * the plain fields, and argument-backed "_rotated" copies that fall back to the plain values until
 * they are set. The constructor and the specifyRotated setter rewrite the Browsable attributes of
 * these properties, so the grid shows one set at a time. Coordinate strings ending in "%" are
 * split by TryParseString into a number plus a percent flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms.Design;
using App.Sheets.Translation;
using GameData;
using Core;

namespace Creator.Components.Wrappers
{
	public class TGameLayoutControlWrapper
	{
		/// <summary>
		/// Modal editor for image properties: it opens the picture dialog and returns the key of
		/// the picked entry. It keeps the old value when there is no editor service or the dialog
		/// returns no pair.
		/// </summary>
		protected class ImageEditor : UITypeEditor
		{
			public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
			{
				return UITypeEditorEditStyle.Modal;
			}

			public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
			{
				if ((IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService)) != null)
				{
					KeyValuePair<string, Rectangle>? keyValuePair = new SetImageDialog().ShowFor("Pictures", null, null);
					if (keyValuePair.HasValue)
					{
						return keyValuePair.Value.Key;
					}
					return value;
				}
				return value;
			}
		}

		/// <summary>
		/// Puts the current text in a throwaway event command as its "script" argument, with
		/// "client" set to "True", so the script dialog can edit it. The edited "script" argument
		/// becomes the new value; a null result keeps the old one.
		/// </summary>
		protected class ScriptEditor : UITypeEditor
		{
			public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
			{
				return UITypeEditorEditStyle.Modal;
			}

			public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
			{
				if ((IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService)) != null)
				{
					GameMapEventCommand command = new GameMapEventCommand();
					Helpers.SetArg(command, "script", value.ToString());
					Helpers.SetArg(command, "client", "True");
					GameMapEventCommand result = new EventCommandDialog_Script().Edit(command, true);
					if (result != null)
					{
						return Helpers.GetArg(result, "script", "");
					}
					return value;
				}
				return value;
			}
		}

		/// <summary>
		/// The item picker starts from the current value when that value is a string; a null pick
		/// keeps the old value.
		/// </summary>
		protected class ItemEditor : UITypeEditor
		{
			public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
			{
				return UITypeEditorEditStyle.Modal;
			}

			public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
			{
				if ((IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService)) != null)
				{
					string text = new ItemPickerDialog().PickItem(value as string);
					if (text != null)
					{
						return text;
					}
					return value;
				}
				return value;
			}
		}

		/// <summary>
		/// The object every property reads and writes. Edits land in it directly, and GetControl
		/// hands this same reference back.
		/// </summary>
		protected ControlData _control;

		/// <summary>
		/// Set once by the constructor. It decides whether specifyRotated is shown and, with it,
		/// which rect set SetRectPropertiesBrowsable exposes.
		/// </summary>
		protected bool _isRotated;

		/// <summary>
		/// Every position and size property, plain and rotated, whose visibility
		/// SetRectPropertiesBrowsable recomputes.
		/// </summary>
		private static List<string> rectPropertyNames = new List<string>
		{
			"anchor", "pivotX", "pivotY", "x", "y", "width", "height", "anchor_rotated", "pivotX_rotated", "pivotY_rotated",
			"x_rotated", "y_rotated", "width_rotated", "height_rotated"
		};

		/// <summary>
		/// The members of rectPropertyNames that belong to the rotated set; the visibility rule
		/// treats these differently from the plain ones.
		/// </summary>
		private static List<string> rectSpecifyRotatedPropertyNames = new List<string>
		{
			"anchor_rotated", "pivotX_rotated", "pivotY_rotated", "x_rotated", "y_rotated", "width_rotated", "height_rotated"
		};

		/// <summary>
		/// Reads the "calculatedWidth" and "calculatedHeight" arguments, or 0 when they are absent;
		/// subclasses use the height as a pixel default.
		/// </summary>
		protected float controlWidth => Helpers.GetArg<float>(_control, "calculatedWidth", 0f);

		protected float controlHeight => Helpers.GetArg<float>(_control, "calculatedHeight", 0f);

		[Category("\t\tControl")]
		public virtual string name
		{
			get
			{
				return _control.id;
			}
			set
			{
				_control.id = value;
			}
		}

		[Category("\t\tControl")]
		public SolsavikControlType type => (SolsavikControlType)_control.type;

		[Category("\t\tControl")]
		[LocalizedDescription("Layout_ShowOnTop")]
		public virtual bool showOnTop
		{
			get
			{
				return _control.showOnTop;
			}
			set
			{
				_control.showOnTop = value;
			}
		}

		[Category("\tPosition & Size")]
		[Browsable(true)]
		public bool specifyRotated
		{
			get
			{
				return _control.specifyRotated;
			}
			// Storing the flag alone would leave the grid on the old set; re-running the
			// visibility rule swaps the rotated and plain fields at once.
			set
			{
				_control.specifyRotated = value;
				SetRectPropertiesBrowsable(value);
			}
		}

		[Category("\tPosition & Size")]
		[Browsable(true)]
		public SolsavikAnchorType anchor
		{
			get
			{
				return (SolsavikAnchorType)_control.anchor;
			}
			set
			{
				_control.anchor = (uint)value;
			}
		}

		[Category("\tPosition & Size")]
		[Browsable(true)]
		public float pivotX
		{
			get
			{
				return _control.pivotX;
			}
			set
			{
				_control.pivotX = value;
			}
		}

		[Category("\tPosition & Size")]
		[Browsable(true)]
		public float pivotY
		{
			get
			{
				return _control.pivotY;
			}
			set
			{
				_control.pivotY = value;
			}
		}

		[Category("\tPosition & Size")]
		[Browsable(true)]
		[LocalizedDescription("Layout_Percent_Usable")]
		public string x
		{
			// A percent value renders with a trailing "%", for example x 50 with isXPercent set
			// gives "50%", so the setter can parse the same text back.
			get
			{
				if (_control.isXPercent)
				{
					return _control.x + "%";
				}
				return _control.x.ToString();
			}
			set
			{
				// The percent flag comes only from a "%" suffix. "40%" stores 40 with isXPercent
				// true, "40" stores 40 with it false, and text that doesn't parse stores 0.
				float fValue = 0f;
				_control.isXPercent = TryParseString(value, isSize: false, out fValue);
				_control.x = fValue;
			}
		}

		[Category("\tPosition & Size")]
		[Browsable(true)]
		[LocalizedDescription("Layout_Percent_Usable")]
		public string y
		{
			get
			{
				if (_control.isYPercent)
				{
					return _control.y + "%";
				}
				return _control.y.ToString();
			}
			set
			{
				float fValue = 0f;
				_control.isYPercent = TryParseString(value, isSize: false, out fValue);
				_control.y = fValue;
			}
		}

		[Category("\tPosition & Size")]
		[LocalizedDescription("Layout_Percent_Usable")]
		[Browsable(true)]
		public string width
		{
			get
			{
				if (_control.isWidthPercent)
				{
					return _control.width + "%";
				}
				return _control.width.ToString();
			}
			set
			{
				float fValue = 0f;
				// isSize is true here, so a negative percentage such as "-10%" is stored as 0,
				// while a negative pixel value such as "-10" is kept.
				_control.isWidthPercent = TryParseString(value, isSize: true, out fValue);
				_control.width = fValue;
			}
		}

		[Category("\tPosition & Size")]
		[LocalizedDescription("Layout_Percent_Usable")]
		[Browsable(true)]
		public string height
		{
			get
			{
				if (_control.isHeightPercent)
				{
					return _control.height + "%";
				}
				return _control.height.ToString();
			}
			set
			{
				float fValue = 0f;
				_control.isHeightPercent = TryParseString(value, isSize: true, out fValue);
				_control.height = fValue;
			}
		}

		[Category("\tPosition & Size")]
		[Browsable(false)]
		public SolsavikAnchorType anchor_rotated
		{
			get
			{
				// Falls back to the plain anchor when no rotated value is stored. It also falls
				// back when the stored number is not a defined SolsavikAnchorType member.
				uint num = (uint)anchor;
				uint num2 = Helpers.GetArg<uint>(_control, "anchor_rotated", num);
				if (Enum.IsDefined(typeof(SolsavikAnchorType), (int)num2))
				{
					return (SolsavikAnchorType)num2;
				}
				return anchor;
			}
			set
			{
				Helpers.SetArg(_control, "anchor_rotated", (uint)value);
			}
		}

		[Category("\tPosition & Size")]
		[Browsable(false)]
		public float pivotX_rotated
		{
			get
			{
				// Until a rotated pivot is written, the plain pivot is returned.
				return Helpers.GetArg<float>(_control, "pivotX_rotated", _control.pivotX);
			}
			set
			{
				Helpers.SetArg(_control, "pivotX_rotated", value);
			}
		}

		[Category("\tPosition & Size")]
		[Browsable(false)]
		public float pivotY_rotated
		{
			get
			{
				return Helpers.GetArg<float>(_control, "pivotY_rotated", _control.pivotY);
			}
			set
			{
				Helpers.SetArg(_control, "pivotY_rotated", value);
			}
		}

		[Category("\tPosition & Size")]
		[Browsable(false)]
		[LocalizedDescription("Layout_Percent_Usable")]
		public string x_rotated
		{
			get
			{
				// The percent flag and the number are separate arguments. With neither stored, the
				// plain x is shown without "%" even when isXPercent is true: plain "50%" reads
				// here as "50".
				if (Helpers.GetArg(_control, "isXPercent_rotated", false))
				{
					return Helpers.GetArg<float>(_control, "x_rotated", _control.x) + "%";
				}
				return Helpers.GetArg<float>(_control, "x_rotated", _control.x).ToString();
			}
			set
			{
				float fValue = 0f;
				bool val = TryParseString(value, isSize: false, out fValue);
				Helpers.SetArg(_control, "isXPercent_rotated", val);
				Helpers.SetArg(_control, "x_rotated", fValue);
			}
		}

		[Category("\tPosition & Size")]
		[LocalizedDescription("Layout_Percent_Usable")]
		[Browsable(false)]
		public string y_rotated
		{
			get
			{
				if (Helpers.GetArg(_control, "isYPercent_rotated", false))
				{
					return Helpers.GetArg<float>(_control, "y_rotated", _control.y) + "%";
				}
				return Helpers.GetArg<float>(_control, "y_rotated", _control.y).ToString();
			}
			set
			{
				float fValue = 0f;
				bool val = TryParseString(value, isSize: false, out fValue);
				Helpers.SetArg(_control, "isYPercent_rotated", val);
				Helpers.SetArg(_control, "y_rotated", fValue);
			}
		}

		[Category("\tPosition & Size")]
		[LocalizedDescription("Layout_Percent_Usable")]
		[Browsable(false)]
		public string width_rotated
		{
			get
			{
				if (Helpers.GetArg(_control, "isWidthPercent_rotated", false))
				{
					return Helpers.GetArg<float>(_control, "width_rotated", _control.width) + "%";
				}
				return Helpers.GetArg<float>(_control, "width_rotated", _control.width).ToString();
			}
			set
			{
				float fValue = 0f;
				// Unlike width, this setter parses with isSize false, so a negative percentage is
				// stored as given.
				bool val = TryParseString(value, isSize: false, out fValue);
				Helpers.SetArg(_control, "isWidthPercent_rotated", val);
				Helpers.SetArg(_control, "width_rotated", fValue);
			}
		}

		[LocalizedDescription("Layout_Percent_Usable")]
		[Browsable(false)]
		[Category("\tPosition & Size")]
		public string height_rotated
		{
			get
			{
				if (Helpers.GetArg(_control, "isHeightPercent_rotated", false))
				{
					return Helpers.GetArg<float>(_control, "height_rotated", _control.height) + "%";
				}
				return Helpers.GetArg<float>(_control, "height_rotated", _control.height).ToString();
			}
			set
			{
				float fValue = 0f;
				bool val = TryParseString(value, isSize: false, out fValue);
				Helpers.SetArg(_control, "isHeightPercent_rotated", val);
				Helpers.SetArg(_control, "height_rotated", fValue);
			}
		}

		/// <summary>
		/// The wrapper keeps the caller's ControlData rather than a copy. isRotated selects which
		/// rect set is editable when specifyRotated is on.
		/// </summary>
		public TGameLayoutControlWrapper(ControlData obj, bool isRotated = false)
		{
			_control = obj;
			_isRotated = isRotated;
			// Shows the specifyRotated row only for rotated wrappers. It does this by overwriting
			// the private browsable field of the BrowsableAttribute that the type descriptor
			// returns; if that field is not found, the attribute stays as declared.
			PropertyDescriptor propertyDescriptor = TypeDescriptor.GetProperties(GetType())["specifyRotated"];
			if (propertyDescriptor != null)
			{
				object obj2 = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
				FieldInfo field = obj2.GetType().GetField("browsable", BindingFlags.Instance | BindingFlags.NonPublic);
				if (field != null)
				{
					field.SetValue(obj2, _isRotated);
				}
			}
			// Must run after _isRotated is assigned, because the visibility rule reads it.
			SetRectPropertiesBrowsable(specifyRotated);
		}

		public ControlData GetControl()
		{
			return _control;
		}

		/// <summary>
		/// Rewrites Browsable on each rect property found in the "\tPosition &amp; Size" category,
		/// using the same reflection step as the constructor. Properties missing from the
		/// descriptor collection are skipped.
		/// </summary>
		private void SetRectPropertiesBrowsable(bool specifyRotated)
		{
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(GetType(), new Attribute[1]
			{
				new CategoryAttribute("\tPosition & Size")
			});
			foreach (string rectPropertyName in TGameLayoutControlWrapper.rectPropertyNames)
			{
				if (!TGameLayoutControlWrapper.rectPropertyNames.Contains(rectPropertyName))
				{
					continue;
				}
				PropertyDescriptor propertyDescriptor = properties[rectPropertyName];
				if (propertyDescriptor != null)
				{
					bool flag = TGameLayoutControlWrapper.rectSpecifyRotatedPropertyNames.Contains(rectPropertyName);
					object obj = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];
					FieldInfo field = obj.GetType().GetField("browsable", BindingFlags.Instance | BindingFlags.NonPublic);
					if (field != null)
					{
						// With specifyRotated on, a property shows only when its rotated-ness
						// matches _isRotated: a rotated wrapper shows x_rotated but hides x, and a
						// plain wrapper does the reverse. With specifyRotated off, only the plain
						// set shows.
						field.SetValue(obj, specifyRotated && !(_isRotated ^ flag) || (!specifyRotated && !flag));
					}
				}
			}
		}

		/// <summary>
		/// Maps the stored type code to a wrapper subclass. Any code not listed gets the base
		/// wrapper, which has only the shared control and rect properties.
		/// </summary>
		internal static TGameLayoutControlWrapper Create(ControlData c, bool isRotated, EventPageData eventPage = null, ControlData itemCell = null, List<ControlData> itemCells = null)
		{
			switch (c.type)
			{
			case 100:
			case 101:
			case 110:
			case 111:
				return new TGameLayoutDefaultImageWrapper(c, isRotated);
			case 120:
				return new TGameLayoutQuickSlotWrapper(c, isRotated);
			case 3:
				return new TGameLayoutImageWrapper(c, isRotated);
			case 1:
				return new TGameLayoutTextWrapper(c, isRotated);
			case 4:
				return new TGameLayoutInputFieldWrapper(c, isRotated);
			case 2:
				return new TGameLayoutButtonWrapper(c, isRotated);
			// eventPage goes only to the panel, scroll panel, item cell and item label wrappers;
			// itemCell goes only to the item label and item box wrappers.
			case 0:
				return new TGameLayoutPanelWrapper(c, isRotated, eventPage);
			case 5:
				return new TGameLayoutScrollPanelWrapper(c, isRotated, eventPage);
			case 6:
				return new TGameLayoutSliderWrapper(c, isRotated);
			case 7:
				return new TGameLayoutMinimapWrapper(c, isRotated);
			case 200:
				return new TGameLayoutItemCellWrapper(c, isRotated, eventPage);
			case 202:
				return new TGameLayoutItemLabelWrapper(c, isRotated, eventPage, itemCell);
			case 201:
				return new TGameLayoutItemBoxWrapper(c, isRotated, itemCell);
			case 203:
				return new TGameLayoutLevelLabelWrapper(c, isRotated);
			case 204:
				return new TGameLayoutPeriodLabelWrapper(c, isRotated);
			default:
				return new TGameLayoutControlWrapper(c, isRotated);
			}
		}

		/// <summary>
		/// Depth-first search of the control tree for an id equal to name, case-sensitive. It stops
		/// at the first match, and an empty list returns false.
		/// </summary>
		public static bool CheckControlNameDuplicated(List<ControlData> controls, string name)
		{
			foreach (ControlData control in controls)
			{
				if (control.id == name)
				{
					return true;
				}
				// Children are searched before the next sibling, and only when the list is
				// non-empty.
				if (control.children != null && control.children.Count > 0 && CheckControlNameDuplicated(control.children, name))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns whether the text ended with "%" and puts the number in fValue. Null input gives
		/// false with fValue 0.
		/// </summary>
		protected bool TryParseString(string valString, bool isSize, out float fValue)
		{
			bool result = false;
			string text = valString;
			fValue = 0f;
			if (text == null)
			{
				return false;
			}
			if (text.EndsWith("%"))
			{
				result = true;
				text = text.Substring(0, text.Length - 1);
			}
			// A failed parse leaves fValue at 0, so "abc%" yields 0 while the percent flag stays
			// true.
			float.TryParse(text, out fValue);
			if (result && isSize)
			{
				// Only percentage sizes are floored at 0: "-20%" becomes 0, but "-20" or a
				// negative percentage with isSize false passes through.
				fValue = ((fValue < 0f) ? 0f : fValue);
			}
			return result;
		}
	}
}
