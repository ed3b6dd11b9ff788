/*
 * Wraps a panel for the property grid with a color and a masked flag, and makes masked read-only
 * when the panel belongs to an event page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using Core;
using GameData;

namespace Creator.Components.Wrappers {
    public class TGameLayoutPanelWrapper : TGameLayoutControlWrapper {
        public TGameLayoutPanelWrapper(ControlData c, bool isRotated, EventPageData eventPage = null) : base(c, isRotated) {

            SetMaskedReadOnly(eventPage != null);
        }

        [Editor(typeof(TGameAnimationCommandWrapper.MyColorEditor), typeof(UITypeEditor)), Category("Panel")]
        [LocalizedDescription("Layout_Color"), TypeConverter(typeof(TGameAnimationCommandWrapper.MyColorConverter))]
        public Color color {
            // The default 0x63ffffff is white with alpha 0x63.
            get { return Color.FromArgb(Helpers.GetArg(_control, "color", 0x63ffffff)); }
            set { Helpers.SetArg(_control, "color", value.ToArgb()); }
        }

        [Category("Panel")]
        [ReadOnly(false)]
        public bool masked {
            get { return Helpers.GetArg(_control, "masked", true); }
            set { Helpers.SetArg(_control, "masked", value); }
        }

        private void SetMaskedReadOnly(bool readOnly) {
            PropertyDescriptor prop = TypeDescriptor.GetProperties(GetType(), new Attribute[] { new CategoryAttribute("Panel") })["masked"];
            if (prop == null)
                return;

            ReadOnlyAttribute attribute = (ReadOnlyAttribute)prop.Attributes[typeof(ReadOnlyAttribute)];
            // The change is made on the attribute taken from the type's descriptor; if the field
            // is not found, nothing changes.
            FieldInfo field = attribute.GetType().GetField("isReadOnly", BindingFlags.NonPublic | BindingFlags.Instance);
            field?.SetValue(attribute, readOnly);
        }
    }
}
