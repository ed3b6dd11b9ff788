/*
 * Adapts one EventPageData for an attribute-driven property editor. Title and activated map
 * straight to fields on the page, while badge, start date, duration and item label format are
 * keyed args read and written through Helpers.GetArg and Helpers.SetArg.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using Core;
using GameData;
using Localization;

namespace Creator.Components.Wrappers {
    public class TGameEventPageWrapper {
        public enum BadgeType {
            None,
            New,
            RewardAvailable
        }

        private EventPageData _page;

        /// <summary>
        /// For each of the three named properties, sets the non-public browsable field of its
        /// BrowsableAttribute to the inverse of isSuperPage, which hides those three on a super
        /// page; if that field is not found, the step is skipped.
        /// </summary>
        public TGameEventPageWrapper(EventPageData page, bool isSuperPage) {
            _page = page;
            foreach (string propName in new[] { "startDate", "duration", "itemLabelFormat" }) {
                PropertyDescriptor prop = TypeDescriptor.GetProperties(GetType())[propName];
                BrowsableAttribute attribute = (BrowsableAttribute)prop.Attributes[typeof(BrowsableAttribute)];
                FieldInfo field = attribute.GetType().GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance);
                field?.SetValue(attribute, !isSuperPage);
            }
        }

        [Category("Page")]
        public string title {
            get { return _page.title; }
            set { _page.title = value; }
        }

        [Category("Page")]
        public bool activated {
            get { return _page.activated; }
            set { _page.activated = value; }
        }

        [Category("Page")]
        public BadgeType badge {
            // A missing arg reads as 0, which is None.
            get { return (BadgeType)Helpers.GetArg<int>(_page, StringTable.BadgeKey(), 0); }
            set { Helpers.SetArg<int>(_page, StringTable.BadgeKey(), (int)value); }
        }

        [Category("Period"), Browsable(true)]
        public DateTime startDate {
            get {
                DateTime date;
                // A missing or unparsable arg falls back to today at midnight. A parsed value has
                // unspecified kind, which ToLocalTime treats as UTC.
                return DateTime.TryParse(Helpers.GetArg<string>(_page, StringTable.StartDateKey(), null), out date) ? date.ToLocalTime() : DateTime.Now.Date;
            }
            // Stored as UTC text to the second, so local 09:30 at UTC+2 becomes 07:30:00.
            set { Helpers.SetArg<string>(_page, StringTable.StartDateKey(), value.ToUniversalTime().ToString("yyyy-MM-dd HH:mm:ss")); }
        }

        [Category("Period"), Browsable(true)]
        public int duration {
            get { return Helpers.GetArg<int>(_page, StringTable.DurationKey(), 1); }
            // Never stores less than 1, so 0 or -3 become 1.
            set { Helpers.SetArg<int>(_page, StringTable.DurationKey(), Math.Max(1, value)); }
        }

        [Category("Item"), Browsable(true)]
        public string itemLabelFormat {
            get { return Helpers.GetArg<string>(_page, StringTable.ItemLabelFormatKey(), StringTable.DefaultItemLabelFormat()); }
            set {
                try {
                    // A trial format with one argument rejects text such as "{1}" by throwing
                    // FormatException, and the new value is then dropped without notice.
                    string.Format(value, 0);
                    Helpers.SetArg<string>(_page, StringTable.ItemLabelFormatKey(), value);
                } catch (FormatException) {
                }
            }
        }
    }
}
