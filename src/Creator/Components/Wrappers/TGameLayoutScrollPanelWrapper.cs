/*
 * Extends the panel wrapper with scroll directions, scrollbar toggles and preview offsets. The
 * base constructor first makes masked read-only for event pages, and then the scrollbar toggles
 * are shown only when there is no event page. The offsets are preview values stored as floats and
 * displayed as percentages, and each can be set only while its scroll direction is enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using Core;
using GameData;

namespace Creator.Components.Wrappers {
    public class TGameLayoutScrollPanelWrapper : TGameLayoutPanelWrapper {
        public TGameLayoutScrollPanelWrapper(ControlData c, bool isRotated, EventPageData eventPage = null) : base(c, isRotated, eventPage) {
            // Runs after the base constructor, so for an event page masked is already read-only by
            // the time the scrollbar toggles are hidden here.
            SetScrollBarBrowsable(eventPage == null);
        }

        [Category("Panel")]
        public bool horizontal {
            get { return Helpers.GetArg(_control, "horizontal", true); }
            set { Helpers.SetArg(_control, "horizontal", value); }
        }

        [Category("Panel")]
        [Browsable(true)]
        public bool showHorizontalScrollbar {
            get { return Helpers.GetArg(_control, "showHorizontalScrollbar", false); }
            set { Helpers.SetArg(_control, "showHorizontalScrollbar", value); }
        }

        [Category("Panel")]
        public bool vertical {
            get { return Helpers.GetArg(_control, "vertical", true); }
            set { Helpers.SetArg(_control, "vertical", value); }
        }

        [Category("Panel")]
        [Browsable(true)]
        public bool showVerticalScrollbar {
            get { return Helpers.GetArg(_control, "showVerticalScrollbar", false); }
            set { Helpers.SetArg(_control, "showVerticalScrollbar", value); }
        }

        [Category("Preview")]
        [Description("스크롤에 위치에 따른 출력 미리보기용 퍼센트 값(0~100)입니다. 실제 적용되진 않습니다.")]
        public string horizontalOffset {
            // A stored 25 reads back as "25%", and an unset offset reads as "0%".
            get { return Helpers.GetArg(_control, "horizontalOffset", 0.0f).ToString() + "%"; }
            set {
                // While horizontal is false, the new value is ignored and the stored offset is
                // kept.
                if (horizontal) {
                    float offsetValue = 0.0f;
                    TryParseString(value, true, out offsetValue);
                    // Only an upper cap is applied here: "150" is stored as 100.
                    offsetValue = (offsetValue > 100.0f ? 100.0f : offsetValue);
                    Helpers.SetArg(_control, "horizontalOffset", offsetValue);
                }
            }
        }

        [Category("Preview")]
        [Description("스크롤에 위치에 따른 출력 미리보기용 퍼센트 값(0~100)입니다. 실제 적용되진 않습니다.")]
        public string verticalOffset {
            get { return Helpers.GetArg(_control, "verticalOffset", 0.0f).ToString() + "%"; }
            set {
                // Follows the same rule as the horizontal offset, gated by vertical instead.
                if (vertical) {
                    float offsetValue = 0.0f;
                    TryParseString(value, true, out offsetValue);
                    offsetValue = (offsetValue > 100.0f ? 100.0f : offsetValue);
                    Helpers.SetArg(_control, "verticalOffset", offsetValue);
                }
            }
        }

        private void SetScrollBarBrowsable(bool browsable) {
            // Only Panel-category properties are returned, and these include both scrollbar
            // toggles.
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(GetType(), new Attribute[] { new CategoryAttribute("Panel") });
            foreach (string propName in _scrollBarPropertyNames) {
                PropertyDescriptor prop = props[propName];
                if (prop == null)
                    continue;

                BrowsableAttribute attribute = (BrowsableAttribute)prop.Attributes[typeof(BrowsableAttribute)];
                FieldInfo field = attribute.GetType().GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance);
                field?.SetValue(attribute, browsable);
            }
        }

        /// <summary>
        /// Names that SetScrollBarBrowsable toggles together; each is looked up within the Panel
        /// category.
        /// </summary>
        static List<string> _scrollBarPropertyNames = new List<string> { "showHorizontalScrollbar", "showVerticalScrollbar" };
    }
}
