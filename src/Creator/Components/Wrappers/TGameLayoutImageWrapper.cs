/*
 * Adds image, quick-slot, minimap and slider properties to the base layout wrapper, each stored as
 * a named argument of the wrapped ControlData. Every image property keeps two arguments in step:
 * an ID holding the chosen resource name, and a "folder/file" path built from the resource's file
 * location. Both arguments are removed when the project has no such resource. The slider keeps its
 * min, max and value consistent on each write, and its top and bottom background margins are
 * capped against each other through GetMaxBackgroundSize. The minimap clamps its opacity and
 * stores its colors as ARGB integers.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using Actions;
using GameData;
using Core;

namespace Creator.Components.Wrappers
{
	/// <summary>
	/// Create uses this wrapper for four fixed type codes. Here name and showOnTop are redeclared
	/// getter-only and marked ReadOnly, so the grid does not let them be edited.
	/// </summary>
	public class TGameLayoutDefaultImageWrapper : TGameLayoutControlWrapper
	{
		[Category("\t\tControl")]
		[ReadOnly(true)]
		public override string name => _control.id;

		[Category("\t\tControl")]
		[ReadOnly(true)]
		public override bool showOnTop => _control.showOnTop;

		[Editor(typeof(ImageEditor), typeof(UITypeEditor))]
		[Category("Image")]
		public string image
		{
			get
			{
				// Returns the second '/'-separated segment of the stored path, which for a path
				// written by the setter is the file name. A path with no '/' gives an empty
				// string.
				string[] array = Helpers.GetArg<string>(_control, "imagePath", "").Split('/');
				if (array.Length > 1)
				{
					return array[1];
				}
				return "";
			}
			set
			{
				string text = value;
				// The resource lookup picks the branch. An asset at …/dir/a.png stores imageID as
				// the given name and imagePath as "dir/a.png"; an unknown name removes both, so
				// they never disagree.
				ImageAsset imageAsset = Project.instance.GetResource(value);
				if (imageAsset != null)
				{
					string fileName = Path.GetFileName(imageAsset.FilePath);
					string fileName2 = Path.GetFileName(Path.GetDirectoryName(imageAsset.FilePath));
					Helpers.SetArg(_control, "imageID", text);
					Helpers.SetArg(_control, "imagePath", fileName2 + "/" + fileName);
				}
				else
				{
					Helpers.RemoveArg(_control, "imageID");
					Helpers.RemoveArg(_control, "imagePath");
				}
			}
		}

		public TGameLayoutDefaultImageWrapper(ControlData c, bool isRotated)
			: base(c, isRotated)
		{
		}
	}
	public class TGameLayoutQuickSlotWrapper : TGameLayoutDefaultImageWrapper
	{
		[Category("QuickSlot")]
		public float cooltimeOpacity
		{
			get
			{
				// Defaults to 1 when unset; the setter stores any value without a range check.
				return Helpers.GetArg(_control, "cooltimeOpacity", 1f);
			}
			set
			{
				Helpers.SetArg(_control, "cooltimeOpacity", value);
			}
		}

		public TGameLayoutQuickSlotWrapper(ControlData c, bool isRotated)
			: base(c, isRotated)
		{
		}
	}
	public class TGameLayoutMinimapWrapper : TGameLayoutControlWrapper
	{
		[Category("MiniMap")]
		[LocalizedDescription("Layout_MiniMap_Opacity")]
		public long mapOpacity
		{
			get
			{
				// Defaults to 255. The setter clamps writes into 0..255, so 300 stores 255 and -5
				// stores 0.
				return Helpers.GetArg(_control, "mapOpacity", 255);
			}
			set
			{
				if (value > 255)
				{
					Helpers.SetArg(_control, "mapOpacity", 255);
				}
				else if (value < 0)
				{
					Helpers.SetArg(_control, "mapOpacity", 0);
				}
				else
				{
					Helpers.SetArg(_control, "mapOpacity", value);
				}
			}
		}

		[Category("MiniMap")]
		[LocalizedDescription("Layout_Color")]
		[TypeConverter(typeof(TGameAnimationCommandWrapper.MyColorConverter))]
		[Editor(typeof(TGameAnimationCommandWrapper.MyColorEditor), typeof(UITypeEditor))]
		public System.Drawing.Color backgroundColor
		{
			get
			{
				// Stored as the int from Color.ToArgb and rebuilt with FromArgb, so alpha survives
				// the round trip.
				return System.Drawing.Color.FromArgb(Helpers.GetArg(_control, "backgroundColor", -11184811));
			}
			set
			{
				Helpers.SetArg(_control, "backgroundColor", value.ToArgb());
			}
		}

		[Category("MiniMap")]
		[LocalizedDescription("Layout_Color")]
		[TypeConverter(typeof(TGameAnimationCommandWrapper.MyColorConverter))]
		[Editor(typeof(TGameAnimationCommandWrapper.MyColorEditor), typeof(UITypeEditor))]
		public System.Drawing.Color cursorColor
		{
			get
			{
				return System.Drawing.Color.FromArgb(Helpers.GetArg(_control, "cursorColor", -1028016));
			}
			set
			{
				Helpers.SetArg(_control, "cursorColor", value.ToArgb());
			}
		}

		[Category("MiniMap")]
		public bool mapFittable
		{
			get
			{
				return Helpers.GetArg(_control, "mapFittable", false);
			}
			set
			{
				Helpers.SetArg(_control, "mapFittable", value);
			}
		}

		public TGameLayoutMinimapWrapper(ControlData c, bool isRotated)
			: base(c, isRotated)
		{
		}
	}
	public class TGameLayoutImageWrapper : TGameLayoutControlWrapper
	{
		/// <summary>
		/// Uses the same ID and path pairing, on the same argument names, as the default image
		/// wrapper's image property.
		/// </summary>
		[Editor(typeof(ImageEditor), typeof(UITypeEditor))]
		[Category("Image")]
		public string image
		{
			get
			{
				string[] array = Helpers.GetArg<string>(_control, "imagePath", "").Split('/');
				if (array.Length > 1)
				{
					return array[1];
				}
				return "";
			}
			set
			{
				string text = value;
				ImageAsset imageAsset = Project.instance.GetResource(value);
				if (imageAsset != null)
				{
					string fileName = Path.GetFileName(imageAsset.FilePath);
					string fileName2 = Path.GetFileName(Path.GetDirectoryName(imageAsset.FilePath));
					Helpers.SetArg(_control, "imageID", text);
					Helpers.SetArg(_control, "imagePath", fileName2 + "/" + fileName);
				}
				else
				{
					Helpers.RemoveArg(_control, "imageID");
					Helpers.RemoveArg(_control, "imagePath");
				}
			}
		}

		public TGameLayoutImageWrapper(ControlData c, bool isRotated)
			: base(c, isRotated)
		{
		}
	}
	public class TGameLayoutSliderWrapper : TGameLayoutControlWrapper
	{
		[Category("Slider")]
		[LocalizedDescription("Layout_Slider_MinAmount")]
		public float minAmount
		{
			get
			{
				return Helpers.GetArg(_control, "minAmount", 0f);
			}
			set
			{
				// Keeps min strictly below max. With max 1, writing 5 stores 0.
				if (value >= maxAmount)
				{
					Helpers.SetArg(_control, "minAmount", maxAmount - 1f);
				}
				else
				{
					Helpers.SetArg(_control, "minAmount", value);
				}
			}
		}

		[Category("Slider")]
		[LocalizedDescription("Layout_Slider_MaxAmount")]
		public float maxAmount
		{
			get
			{
				return Helpers.GetArg(_control, "maxAmount", 1f);
			}
			set
			{
				// Keeps max strictly above min. With min 0, writing -3 stores 1.
				if (value <= minAmount)
				{
					Helpers.SetArg(_control, "maxAmount", minAmount + 1f);
				}
				else
				{
					Helpers.SetArg(_control, "maxAmount", value);
				}
			}
		}

		[Category("Slider")]
		[LocalizedDescription("Layout_Slider_Value")]
		public float value
		{
			get
			{
				// When unset, the value reads as the current minimum.
				return Helpers.GetArg(_control, "value", minAmount);
			}
			set
			{
				// An out-of-range write resets the value to min rather than clamping it. With
				// range 0..10, writing 15 stores 0.
				if (value < minAmount || value > maxAmount)
				{
					Helpers.SetArg(_control, "value", minAmount);
				}
				else
				{
					Helpers.SetArg(_control, "value", value);
				}
			}
		}

		[Editor(typeof(ImageEditor), typeof(UITypeEditor))]
		[Category("Slider")]
		public string backgroundImage
		{
			get
			{
				string[] array = Helpers.GetArg<string>(_control, "backgroundImagePath", "").Split('/');
				if (array.Length > 1)
				{
					return array[1];
				}
				return "";
			}
			set
			{
				string text = value;
				// Same ID and path pairing as image, under the background argument names.
				ImageAsset imageAsset = Project.instance.GetResource(text);
				if (imageAsset != null)
				{
					string fileName = Path.GetFileName(imageAsset.FilePath);
					string fileName2 = Path.GetFileName(Path.GetDirectoryName(imageAsset.FilePath));
					Helpers.SetArg(_control, "backgroundImageID", text);
					Helpers.SetArg(_control, "backgroundImagePath", fileName2 + "/" + fileName);
				}
				else
				{
					Helpers.RemoveArg(_control, "backgroundImageID");
					Helpers.RemoveArg(_control, "backgroundImagePath");
				}
			}
		}

		[LocalizedDescription("Layout_Percent_Usable")]
		[Category("Slider")]
		public string backgroundTop
		{
			get
			{
				// When unset, reads as 25 in percent mode, or a quarter of the calculated height
				// in pixel mode.
				if (Helpers.GetArg(_control, "isBackgroundTopPercent", false))
				{
					return Helpers.GetArg(_control, "backgroundTop", 25f) + "%";
				}
				return Helpers.GetArg(_control, "backgroundTop", controlHeight / 4f).ToString();
			}
			set
			{
				float fValue = 0f;
				bool flag = TryParseString(value, isSize: false, out fValue);
				// The cap is computed in the unit of the new text, so "90%" against a 30% bottom
				// margin is stored as 70.
				float maxBackgroundSize = GetMaxBackgroundSize(isTop: true, flag);
				if (fValue > maxBackgroundSize)
				{
					fValue = maxBackgroundSize;
				}
				Helpers.SetArg(_control, "isBackgroundTopPercent", flag);
				Helpers.SetArg(_control, "backgroundTop", fValue);
			}
		}

		[LocalizedDescription("Layout_Percent_Usable")]
		[Category("Slider")]
		public string backgroundBottom
		{
			get
			{
				if (Helpers.GetArg(_control, "isBackgroundBottomPercent", false))
				{
					return Helpers.GetArg(_control, "backgroundBottom", 25f) + "%";
				}
				return Helpers.GetArg(_control, "backgroundBottom", controlHeight / 4f).ToString();
			}
			set
			{
				float fValue = 0f;
				bool flag = TryParseString(value, isSize: false, out fValue);
				float maxBackgroundSize = GetMaxBackgroundSize(isTop: false, flag);
				if (fValue > maxBackgroundSize)
				{
					fValue = maxBackgroundSize;
				}
				Helpers.SetArg(_control, "isBackgroundBottomPercent", flag);
				Helpers.SetArg(_control, "backgroundBottom", fValue);
			}
		}

		[Editor(typeof(ImageEditor), typeof(UITypeEditor))]
		[Category("Slider")]
		public string fillImage
		{
			get
			{
				string[] array = Helpers.GetArg<string>(_control, "fillImagePath", "").Split('/');
				if (array.Length > 1)
				{
					return array[1];
				}
				return "";
			}
			set
			{
				string text = value;
				// Same ID and path pairing as image, under the fill argument names.
				ImageAsset imageAsset = Project.instance.GetResource(text);
				if (imageAsset != null)
				{
					string fileName = Path.GetFileName(imageAsset.FilePath);
					string fileName2 = Path.GetFileName(Path.GetDirectoryName(imageAsset.FilePath));
					Helpers.SetArg(_control, "fillImageID", text);
					Helpers.SetArg(_control, "fillImagePath", fileName2 + "/" + fileName);
				}
				else
				{
					Helpers.RemoveArg(_control, "fillImageID");
					Helpers.RemoveArg(_control, "fillImagePath");
				}
			}
		}

		[Category("Slider")]
		public bool handleActive
		{
			get
			{
				// The handle counts as active until it is explicitly turned off.
				return Helpers.GetArg(_control, "handleActive", true);
			}
			set
			{
				Helpers.SetArg(_control, "handleActive", value);
			}
		}

		[Category("Slider")]
		[Editor(typeof(ImageEditor), typeof(UITypeEditor))]
		public string handleImage
		{
			get
			{
				string[] array = Helpers.GetArg<string>(_control, "handleImagePath", "").Split('/');
				if (array.Length > 1)
				{
					return array[1];
				}
				return "";
			}
			set
			{
				string text = value;
				ImageAsset imageAsset = Project.instance.GetResource(text);
				if (imageAsset != null)
				{
					string fileName = Path.GetFileName(imageAsset.FilePath);
					string fileName2 = Path.GetFileName(Path.GetDirectoryName(imageAsset.FilePath));
					Helpers.SetArg(_control, "handleImageID", text);
					Helpers.SetArg(_control, "handleImagePath", fileName2 + "/" + fileName);
				}
				else
				{
					Helpers.RemoveArg(_control, "handleImageID");
					Helpers.RemoveArg(_control, "handleImagePath");
				}
			}
		}

		[Category("Slider")]
		[LocalizedDescription("Layout_Percent_Usable")]
		public string handleWidth
		{
			get
			{
				// When unset, reads as 12.5 in percent mode, or the full calculated height in
				// pixel mode.
				if (Helpers.GetArg(_control, "isHandleWidthPercent", false))
				{
					return Helpers.GetArg(_control, "handleWidth", 12.5f) + "%";
				}
				return Helpers.GetArg(_control, "handleWidth", controlHeight).ToString();
			}
			set
			{
				float fValue = 0f;
				bool val = TryParseString(value, isSize: false, out fValue);
				Helpers.SetArg(_control, "isHandleWidthPercent", val);
				Helpers.SetArg(_control, "handleWidth", fValue);
			}
		}

		public TGameLayoutSliderWrapper(ControlData c, bool isRotated)
			: base(c, isRotated)
		{
		}

		/// <summary>
		/// Returns the room left for one background margin once the opposite margin is subtracted
		/// from _control.height. It reads the other margin in whichever unit that margin is stored
		/// in and converts it to both percent and pixels.
		/// </summary>
		private float GetMaxBackgroundSize(bool isTop, bool isPercent)
		{
			string propertyName = (isTop ? "isBackgroundBottomPercent" : "isBackgroundTopPercent");
			string propertyName2 = (isTop ? "backgroundBottom" : "backgroundTop");
			float num = 0f;
			float num2 = 0f;
			if (Helpers.GetArg(_control, propertyName, false))
			{
				num = Helpers.GetArg(_control, propertyName2, 25f);
				// With height 200 and the other margin stored as 30%, num is 30 and num2 is 60.
				num2 = _control.height * num / 100f;
			}
			else
			{
				num2 = Helpers.GetArg(_control, propertyName2, _control.height / 4f);
				// A pixel margin of 50 on height 200 converts to num 25.
				num = num2 * 100f / _control.height;
			}
			// Percent results stay within 0..100 and pixel results within 0..height. The example
			// with height 200 and a 30% other margin gives a cap of 70 or 140.
			if (isPercent)
			{
				if (100f - num < 0f)
				{
					return 0f;
				}
				if (100f - num > 100f)
				{
					return 100f;
				}
				return 100f - num;
			}
			if (_control.height - num2 < 0f)
			{
				return 0f;
			}
			if (_control.height - num2 > _control.height)
			{
				return _control.height;
			}
			return _control.height - num2;
		}
	}
}
