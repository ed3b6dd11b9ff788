/*
 * Adapts one animation command for a property grid: each public property reads and writes fields
 * of the wrapped command, display names come from localized attributes, and nested converter and
 * editor classes supply pickers. Colours are stored as packed ARGB uints; the start and end colour
 * properties edit only the RGB bits while separate alpha properties edit the top byte, so neither
 * overwrites the other. Paired X and Y fields appear as one PointF with a text form such as "1.5,
 * 2" in a culture whose list separator is a comma. The action-name and id pickers take their
 * choices from the project and from the image resource of the wrapped animation.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Actions;
using GameData;

namespace Creator.Components.Wrappers
{
	public class TGameAnimationCommandWrapper
	{
		/// <summary>
		/// Turns off the standard-values list, so the grid offers no drop-down of named colours and
		/// the colour is picked through MyColorEditor.
		/// </summary>
		public class MyColorConverter : ColorConverter
		{
			public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
			{
				return false;
			}
		}

		public class MyColorEditor : UITypeEditor
		{
			public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
			{
				return UITypeEditorEditStyle.Modal;
			}

			public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
			{
				// Non-colour values start the dialog from white.
				Color color = value is Color ? (Color)value : Color.White;
				// The dialog gets the colour with alpha forced to 255; the result puts the
				// original alpha back, so picking a colour keeps the alpha. E.g. value (128, 10,
				// 20, 30) and picked red return (128, 255, 0, 0).
				using (ColorDialog dialog = new ColorDialog { Color = Color.FromArgb(255, color), FullOpen = true })
				{
					if (dialog.ShowDialog() == DialogResult.OK)
					{
						return Color.FromArgb(color.A, dialog.Color);
					}
				}
				// Cancel returns the value unchanged.
				return value;
			}

			public override bool GetPaintValueSupported(ITypeDescriptorContext context)
			{
				return true;
			}

			public override void PaintValue(PaintValueEventArgs e)
			{
				if (e.Value is Color)
				{
					// The swatch is drawn opaque, so a low-alpha colour is still visible.
					using (SolidBrush brush = new SolidBrush(Color.FromArgb(255, (Color)e.Value)))
					{
						e.Graphics.FillRectangle(brush, e.Bounds);
					}
				}
			}
		}

		/// <summary>
		/// Converts PointF to and from text using the culture's list separator, and lets the grid
		/// expand it into X and Y.
		/// </summary>
		public class PointFConverter : ExpandableObjectConverter
		{
			public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
			{
				return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
			}

			public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
			{
				string text = value as string;
				if (text == null)
				{
					return base.ConvertFrom(context, culture, value);
				}
				culture = culture ?? CultureInfo.CurrentCulture;
				// Splits on the first character of the list separator; e.g. with ',' the text "3,
				// -1.5" gives "3" and " -1.5", trimmed and parsed to (3, -1.5). Fewer than two
				// parts or a non-number throws, and parts beyond two are ignored.
				string[] parts = text.Split(culture.TextInfo.ListSeparator[0]);
				return new PointF(float.Parse(parts[0].Trim(), culture), float.Parse(parts[1].Trim(), culture));
			}

			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == typeof(string) && value is PointF)
				{
					culture = culture ?? CultureInfo.CurrentCulture;
					PointF point = (PointF)value;
					// Writes X, the full list separator and a space, then Y; the parser trims, so
					// this text reads back to the same point.
					return point.X.ToString(culture) + culture.TextInfo.ListSeparator + " " + point.Y.ToString(culture);
				}
				return base.ConvertTo(context, culture, value, destinationType);
			}

			public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
			{
				return true;
			}

			public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
			{
				// Rebuilds the point from the grid's sub-property values when X or Y is edited
				// separately; the values are cast to float.
				return new PointF((float)propertyValues["X"], (float)propertyValues["Y"]);
			}
		}

		/// <summary>
		/// Offers the action names of the wrapped animation's image resource as a drop-down;
		/// StringConverter leaves these values non-exclusive, so other text can still be typed.
		/// </summary>
		public class ActionNameConverter : StringConverter
		{
			public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
			{
				return true;
			}

			public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
			{
				TGameAnimationCommandWrapper wrapper = context?.Instance as TGameAnimationCommandWrapper;
				// No wrapper or no matching resource yields an empty list.
				ImageAsset image = wrapper == null ? null : Project.instance.GetResource(wrapper._animation.imageID);
				return new StandardValuesCollection(image == null ? new string[0] : image.Data.actions.Select(action => action.name).ToArray());
			}
		}

		public class IdConverter : Int32Converter
		{
			public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
			{
				return true;
			}

			public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
			{
				TGameAnimationCommandWrapper wrapper = context?.Instance as TGameAnimationCommandWrapper;
				// Chooses the list size by property name: common events for playCommonEventID,
				// animations for any other property using this converter.
				int count = wrapper == null ? 0 : context.PropertyDescriptor.Name == IsPlayCommonEventID ? wrapper._project.commonEvents.Count : wrapper._project.animations.Count;
				// Values run from -1 to count - 1; e.g. 3 animations give -1, 0, 1, 2.
				return new StandardValuesCollection(Enumerable.Range(-1, count + 1).ToArray());
			}
		}

		/// <summary>
		/// Property names as strings, equal to the names of the wrapper's properties; IdConverter
		/// compares one of them with the property being edited.
		/// </summary>
		public const string IsActionName = "actionName";
		public const string IsPlaySE = "playSE";
		public const string IsStartColor = "startColor";
		public const string IsStartAlpha = "startAlpha";
		public const string IsEndColor = "endColor";
		public const string IsEndAlpha = "endAlpha";
		public const string IsMoveSpeed = "moveSpeed";
		public const string IsGravity = "gravity";
		public const string IsStartDirOffset = "startDirOffset";
		public const string IsStartOffset = "startOffset";
		public const string IsRandomOffset = "randomOffset";
		public const string IsCollisionOffset = "collisionOffset";
		public const string IsCollisionRadius = "collisionRadius";
		public const string IsDeleteOnCollision = "deleteOnCollision";
		public const string IsMaxCollisions = "maxCollisions";
		public const string IsCollisionAnimationId = "collisionAnimationID";
		public const string IsCollisionWall = "collisionWall";
		public const string IsRotationToDir = "rotationToDir";
		public const string IsRotationByFront = "rotationByFront";
		public const string IsPlayCommonEventID = "playCommonEventID";
		public const string IsLifetime = "lifetime";
		public const string IsStartScale = "startScale";
		public const string IsEndScale = "endScale";
		public const string IsIncludeSelf = "includeSelf";
		public const string IsIncludeSameTeam = "includeSameTeam";
		public const string IsIncludeEnemy = "includeEnemy";
		public const string IsFollowUnit = "followUnit";
		public const string IsSortingBack = "sortingBack";
		public const string IsTargetFlashColor = "targetFlashColor";
		public const string IsTargetFlashTime = "targetFlashTime";

		/// <summary>
		/// Each setter writes to _command; _animation is read by ActionNameConverter and _project
		/// by IdConverter.
		/// </summary>
		private readonly GameProject _project;
		private readonly Animation _animation;
		private readonly AnimationCommand _command;

		public TGameAnimationCommandWrapper(GameProject project, Animation animation, AnimationCommand command)
		{
			_project = project;
			_animation = animation;
			_command = command;
		}

		/// <summary>
		/// The raw packed ARGB values, alpha included, unlike the colour properties.
		/// </summary>
		public uint GetStartColor()
		{
			return _command.startColor;
		}

		public uint GetEndColor()
		{
			return _command.endColor;
		}

		public uint GetTargetFlashColor()
		{
			return _command.targetFlashColor;
		}

		[Browsable(true)]
		[LocalizedDisplayName("Animation_Time")]
		public float time
		{
			get { return _command.Time; }
			set { _command.Time = value; }
		}

		[Browsable(true)]
		[LocalizedDisplayName("Animation_ActionName")]
		[TypeConverter(typeof(ActionNameConverter))]
		public string actionName
		{
			get { return _command.actionName; }
			set { _command.actionName = value; }
		}

		[Browsable(true)]
		[LocalizedDisplayName("Animation_PlaySE")]
		public string playSE
		{
			get { return _command.soundID; }
			set { _command.soundID = value; }
		}

		[Browsable(true)]
		[LocalizedDisplayName("Animation_StartColor")]
		[TypeConverter(typeof(MyColorConverter))]
		[Editor(typeof(MyColorEditor), typeof(UITypeEditor))]
		public Color startColor
		{
			// Shows the stored colour as opaque; e.g. stored 0x80FF0000 reads as opaque red, the
			// 0x80 alpha being edited through startAlpha.
			get { return Color.FromArgb((int)(_command.startColor | 0xFF000000u)); }
			// Keeps the stored alpha byte and takes only the low 24 RGB bits of the new colour.
			set { _command.startColor = (_command.startColor & 0xFF000000u) | ((uint)value.ToArgb() & 0xFFFFFFu); }
		}

		[Browsable(true)]
		[LocalizedDisplayName("Animation_StartAlpha")]
		public int startAlpha
		{
			// Alpha is the top byte: 0x80FF0000 >> 24 = 128.
			get { return (int)(_command.startColor >> 24); }
			// Input is clamped to 0..255, so 300 stores 255 and -5 stores 0, leaving the RGB bits
			// as they were.
			set { _command.startColor = (_command.startColor & 0xFFFFFFu) | ((uint)Math.Max(0, Math.Min(255, value)) << 24); }
		}

		[Browsable(true)]
		[LocalizedDisplayName("Animation_EndColor")]
		[TypeConverter(typeof(MyColorConverter))]
		[Editor(typeof(MyColorEditor), typeof(UITypeEditor))]
		public Color endColor
		{
			// Same split as startColor: RGB is edited here, alpha in endAlpha.
			get { return Color.FromArgb((int)(_command.endColor | 0xFF000000u)); }
			set { _command.endColor = (_command.endColor & 0xFF000000u) | ((uint)value.ToArgb() & 0xFFFFFFu); }
		}

		[Browsable(true)]
		[LocalizedDisplayName("Animation_EndAlpha")]
		public int endAlpha
		{
			get { return (int)(_command.endColor >> 24); }
			// Clamped like startAlpha; e.g. 64 with stored 0xFF00FF00 gives 0x4000FF00.
			set { _command.endColor = (_command.endColor & 0xFFFFFFu) | ((uint)Math.Max(0, Math.Min(255, value)) << 24); }
		}

		[Browsable(true)]
		[LocalizedDisplayName("Animation_MoveSpeed")]
		[TypeConverter(typeof(PointFConverter))]
		public PointF moveSpeed
		{
			// The X and Y fields are combined into one PointF for the grid, and setting the point
			// writes both fields; the other PointF properties below follow the same pattern.
			get { return new PointF(_command.moveSpeedX, _command.moveSpeedY); }
			set { _command.moveSpeedX = value.X; _command.moveSpeedY = value.Y; }
		}

		[Browsable(true)]
		[LocalizedDisplayName("Animation_Gravity")]
		[TypeConverter(typeof(PointFConverter))]
		public PointF gravity
		{
			get { return new PointF(_command.gravityX, _command.gravityY); }
			set { _command.gravityX = value.X; _command.gravityY = value.Y; }
		}

		[Browsable(true)]
		[LocalizedDisplayName("Animation_StartDirOffset")]
		[TypeConverter(typeof(PointFConverter))]
		public PointF startDirOffset
		{
			get { return new PointF(_command.startDirOffsetX, _command.startDirOffsetY); }
			set { _command.startDirOffsetX = value.X; _command.startDirOffsetY = value.Y; }
		}

		[Browsable(true)]
		[LocalizedDisplayName("Animation_StartOffset")]
		[TypeConverter(typeof(PointFConverter))]
		public PointF startOffset
		{
			get { return new PointF(_command.startOffsetX, _command.startOffsetY); }
			set { _command.startOffsetX = value.X; _command.startOffsetY = value.Y; }
		}

		[Browsable(true)]
		[LocalizedDisplayName("Animation_RandomOffset")]
		[TypeConverter(typeof(PointFConverter))]
		public PointF randomOffset
		{
			get { return new PointF(_command.randomOffsetX, _command.randomOffsetY); }
			set { _command.randomOffsetX = value.X; _command.randomOffsetY = value.Y; }
		}

		[Browsable(true)]
		[LocalizedDisplayName("Animation_CollisionOffset")]
		[TypeConverter(typeof(PointFConverter))]
		public PointF collisionOffset
		{
			get { return new PointF(_command.collisionOffsetX, _command.collisionOffsetY); }
			set { _command.collisionOffsetX = value.X; _command.collisionOffsetY = value.Y; }
		}

		[Browsable(true)]
		[LocalizedDisplayName("Animation_CollisionRadius")]
		[LocalizedDescription("Animation_CollisionRadius_Description")]
		public float collisionRadius
		{
			// Stored and returned as given, with no range check.
			get { return _command.collisionRadius; }
			set { _command.collisionRadius = value; }
		}

		[Browsable(true)]
		[LocalizedDisplayName("Animation_DeleteOnCollision")]
		public bool deleteOnCollision
		{
			get { return _command.deleteOnCollision; }
			set { _command.deleteOnCollision = value; }
		}

		[Browsable(true)]
		[LocalizedDisplayName("Animation_MaxCollisions")]
		public int maxCollisions
		{
			get { return _command.maxCollisions; }
			// Stored as given, with no clamping.
			set { _command.maxCollisions = value; }
		}

		[Browsable(true)]
		[LocalizedDisplayName("Animation_CollisionAnimationID")]
		[TypeConverter(typeof(IdConverter))]
		public int collisionAnimationID
		{
			// IdConverter lists animation indexes from -1 upward for this property.
			get { return _command.collisionAnimationID; }
			set { _command.collisionAnimationID = value; }
		}

		[Browsable(true)]
		[LocalizedDisplayName("Animation_CollisionWall")]
		public bool collisionWall
		{
			get { return _command.collisionWall; }
			set { _command.collisionWall = value; }
		}

		[Browsable(true)]
		[LocalizedDisplayName("Animation_RotationToDir")]
		public bool rotationToDir
		{
			get { return _command.rotationToDir; }
			set { _command.rotationToDir = value; }
		}

		[Browsable(true)]
		[LocalizedDisplayName("Animation_RotationByFront")]
		public float rotationByFront
		{
			get { return _command.rotationByFront; }
			set { _command.rotationByFront = value; }
		}

		[Browsable(true)]
		[LocalizedDisplayName("Animation_PlayCommonEventID")]
		[TypeConverter(typeof(IdConverter))]
		public int playCommonEventID
		{
			// IdConverter sizes this list from the project's common events, because the property
			// name equals IsPlayCommonEventID.
			get { return _command.playCommonEventID; }
			set { _command.playCommonEventID = value; }
		}

		[Browsable(true)]
		[LocalizedDisplayName("Animation_Lifetime")]
		public float lifetime
		{
			get { return _command.lifetime; }
			set { _command.lifetime = value; }
		}

		[Browsable(true)]
		[LocalizedDisplayName("Animation_StartScale")]
		[TypeConverter(typeof(PointFConverter))]
		public PointF startScale
		{
			// Like the other pairs, X and Y scales are written together whenever the point
			// changes.
			get { return new PointF(_command.startScaleX, _command.startScaleY); }
			set { _command.startScaleX = value.X; _command.startScaleY = value.Y; }
		}

		[Browsable(true)]
		[LocalizedDisplayName("Animation_EndScale")]
		[TypeConverter(typeof(PointFConverter))]
		public PointF endScale
		{
			get { return new PointF(_command.endScaleX, _command.endScaleY); }
			set { _command.endScaleX = value.X; _command.endScaleY = value.Y; }
		}

		[Browsable(true)]
		[LocalizedDisplayName("Animation_IncludeSelf")]
		public bool includeSelf
		{
			get { return _command.includeSelf; }
			set { _command.includeSelf = value; }
		}

		[Browsable(true)]
		[LocalizedDisplayName("Animation_IncludeSameTeam")]
		public bool includeSameTeam
		{
			get { return _command.includeSameTeam; }
			set { _command.includeSameTeam = value; }
		}

		[Browsable(true)]
		[LocalizedDisplayName("Animation_IncludeEnemy")]
		public bool includeEnemy
		{
			get { return _command.includeEnemy; }
			set { _command.includeEnemy = value; }
		}

		[Browsable(true)]
		[LocalizedDisplayName("Animation_FollowUnit")]
		public bool followUnit
		{
			get { return _command.followUnit; }
			set { _command.followUnit = value; }
		}

		[Browsable(true)]
		[LocalizedDisplayName("Animation_SortingBack")]
		public bool sortingBack
		{
			get { return _command.sortingBack; }
			set { _command.sortingBack = value; }
		}

		[Browsable(true)]
		[LocalizedDisplayName("Animation_DirectionSync")]
		public bool directionSync
		{
			get { return _command.directionSync; }
			set { _command.directionSync = value; }
		}

		[Browsable(true)]
		[LocalizedDisplayName("Animation_TargetFlashColor")]
		[TypeConverter(typeof(MyColorConverter))]
		[Editor(typeof(MyColorEditor), typeof(UITypeEditor))]
		public Color targetFlashColor
		{
			// Unlike the start and end colours, the flash colour is read and written as full ARGB,
			// alpha included, while MyColorEditor keeps that alpha when a new colour is picked.
			get { return Color.FromArgb((int)_command.targetFlashColor); }
			set { _command.targetFlashColor = (uint)value.ToArgb(); }
		}

		[Browsable(true)]
		[LocalizedDisplayName("Animation_TargetFlashTime")]
		public float targetFlashTime
		{
			get { return _command.targetFlashTime; }
			set { _command.targetFlashTime = value; }
		}
	}
}
