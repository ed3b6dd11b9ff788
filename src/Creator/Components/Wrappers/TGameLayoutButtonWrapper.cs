/*
 * Exposes a layout button's settings to the property grid by reading and writing named arguments
 * on the wrapped control through Helpers.GetArg and SetArg. onClickType chooses the click action,
 * and SetOnClickContentBrowsable shows only the content property that matches it, both at
 * construction and whenever the type is set. closureScript and eventName both store into the same
 * onClickContent argument, so switching the type keeps the text and changes only which property
 * presents it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using Core;
using GameData;

namespace Creator.Components.Wrappers {
    public class TGameLayoutButtonWrapper : TGameLayoutTextWrapper {
        public enum OnClickType {
            Closure,
            FireEvent
        }
        /// <summary>
        /// Maps each click type to the name of the property that edits its content; every property
        /// named here is hidden unless it matches the current type.
        /// </summary>
        private static Dictionary<OnClickType, string> clickProperties = new Dictionary<OnClickType, string> {
            { OnClickType.Closure, "closureScript" },
            { OnClickType.FireEvent, "eventName" },
        };

        public TGameLayoutButtonWrapper(ControlData c, bool isRotated) : base(c, isRotated) {
            SetOnClickContentBrowsable(onClickType);
        }

        [LocalizedDescription("Layout_Color"), Editor(typeof(TGameAnimationCommandWrapper.MyColorEditor), typeof(UITypeEditor)), TypeConverter(typeof(TGameAnimationCommandWrapper.MyColorConverter)), Category("Button")]
        public override Color color {
            // The default int.MaxValue is 0x7FFFFFFF, which FromArgb reads as alpha 127 with full
            // red, green and blue.
            get { return Color.FromArgb(Helpers.GetArg(_control, "color", int.MaxValue)); }
            set { Helpers.SetArg(_control, "color", value.ToArgb()); }
        }

        [Category("Button")]
        public OnClickType onClickType {
            get {
                int value = Helpers.GetArg(_control, "onClickType", 0);
                // A stored number outside the enum, such as 5, is written back as 0 and reported
                // as Closure.
                if (!Enum.IsDefined(typeof(OnClickType), value)) {
                    Helpers.SetArg(_control, "onClickType", 0);
                    return OnClickType.Closure;
                }

                return (OnClickType)value;
            }
            set {
                Helpers.SetArg(_control, "onClickType", (int)value);
                SetOnClickContentBrowsable(value);
            }
        }

        [Editor(typeof(TGameLayoutControlWrapper.ScriptEditor), typeof(UITypeEditor)), Category("Button")]
        [Browsable(true)]
        [Description("Client Script to be executed when user clicks this button.")]
        public string closureScript {
            get { return Helpers.GetArg(_control, "onClickContent", ""); }
            set { Helpers.SetArg(_control, "onClickContent", value); }
        }

        [Category("Button")]
        [Browsable(false)]
        [Description("Event(Topic) Name to send server to receive.")]
        public string eventName {
            get { return Helpers.GetArg(_control, "onClickContent", ""); }
            set { Helpers.SetArg(_control, "onClickContent", value); }
        }

        [LocalizedDescription("Layout_Color"), Editor(typeof(TGameAnimationCommandWrapper.MyColorEditor), typeof(UITypeEditor)), TypeConverter(typeof(TGameAnimationCommandWrapper.MyColorConverter)), Category("Text")]
        public Color textColor {
            // unchecked lets a literal above int.MaxValue become a negative int, which FromArgb
            // reads as opaque black.
            get { return Color.FromArgb(Helpers.GetArg(_control, "textColor", unchecked((int)0xff000000))); }
            set { Helpers.SetArg(_control, "textColor", value.ToArgb()); }
        }

        private void SetOnClickContentBrowsable(OnClickType type) {
            // Only properties tagged with the Button category are returned, so each name in
            // clickProperties must carry that category to be found.
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(GetType(), new Attribute[] { new CategoryAttribute("Button") });
            foreach (string key in clickProperties.Values) {
                PropertyDescriptor prop = props[key];
                if (prop == null)
                    continue;

                bool browsable = clickProperties.ContainsKey(type) && key == clickProperties[type];

                // The flag is written into a private field of the attribute instance taken from
                // the type's descriptor, not from this object; if that field is not found, nothing
                // changes.
                BrowsableAttribute attribute = (BrowsableAttribute)prop.Attributes[typeof(BrowsableAttribute)];
                FieldInfo field = attribute.GetType().GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance);
                field?.SetValue(attribute, browsable);
            }
        }
    }
}
