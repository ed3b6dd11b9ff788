/*
 * Property-grid wrappers for labels. The base label adds visibility and a background color, and
 * two subclasses add a format string for level text and for period text. Each format setter tests
 * the new string by formatting sample arguments and stores the default instead when that throws
 * FormatException.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using Core;
using GameData;

namespace Creator.Components.Wrappers {
    public class TGameLayoutLabelWrapper : TGameLayoutControlWrapper {
        public TGameLayoutLabelWrapper(ControlData c, bool isRotated) : base(c, isRotated) {
        }

        [Category("Label")]
        public bool visible {
            get { return Helpers.GetArg(_control, "visible", true); }
            set { Helpers.SetArg(_control, "visible", value); }
        }

        [Editor(typeof(TGameAnimationCommandWrapper.MyColorEditor), typeof(UITypeEditor)), Category("Label")]
        [LocalizedDescription("Layout_Color"), TypeConverter(typeof(TGameAnimationCommandWrapper.MyColorConverter))]
        public Color backgroundColor {
            // The default 0xff262626 is opaque, with red, green and blue each 0x26.
            get { return Color.FromArgb(Helpers.GetArg(_control, "backgroundColor", unchecked((int)0xff262626))); }
            set { Helpers.SetArg(_control, "backgroundColor", value.ToArgb()); }
        }
    }

    public class TGameLayoutLevelLabelWrapper : TGameLayoutLabelWrapper {
        public TGameLayoutLevelLabelWrapper(ControlData c, bool isRotated) : base(c, isRotated) {
        }

        [Category("Label")]
        public string labelFormat {
            get { return Helpers.GetArg(_control, "labelFormat", "Lv.{0}"); }
            set {
                try {
                    // Formatting with one argument throws for a format that references {1} or
                    // higher, such as "Lv.{1}", which then falls back to "Lv.{0}".
                    String.Format(value, 0);
                    Helpers.SetArg(_control, "labelFormat", value);
                } catch (FormatException) {
                    Helpers.SetArg(_control, "labelFormat", "Lv.{0}");
                }
            }
        }
    }

    public class TGameLayoutPeriodLabelWrapper : TGameLayoutLabelWrapper {
        public TGameLayoutPeriodLabelWrapper(ControlData c, bool isRotated) : base(c, isRotated) {
        }

        [Category("Label")]
        public string labelFormat {
            get { return Helpers.GetArg(_control, "labelFormat", "{0} ~ {1}"); }
            set {
                try {
                    // Two sample arguments allow {0} and {1}; a format that uses {2} throws and is
                    // replaced by "{0} ~ {1}".
                    String.Format(value, "a", "a");
                    Helpers.SetArg(_control, "labelFormat", value);
                } catch (FormatException) {
                    Helpers.SetArg(_control, "labelFormat", "{0} ~ {1}");
                }
            }
        }

        [Category("Label")]
        public bool visible {
            get { return Helpers.GetArg(_control, "visible", true); }
            set { Helpers.SetArg(_control, "visible", value); }
        }
    }
}
