/*
 * Wraps the label attached to an item cell and exposes the cell's neededLevel, so editing it
 * through the label changes the same argument the item cell wrapper uses. As with the item cell,
 * neededLevel is browsable only when the event page's type is LevelReward, as set by
 * _labelDictionary.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Core;
using GameData;

namespace Creator.Components.Wrappers {
    public class TGameLayoutItemLabelWrapper : TGameLayoutControlWrapper {
        public TGameLayoutItemLabelWrapper(ControlData c, bool isRotated, EventPageData eventPage, ControlData itemcell) : base(c, isRotated) {
            _itemCell = itemcell;
            
            SetRectPropertiesBrowsable((NekoEventPageType)eventPage.type);
        }

        [Category("Item")]
        [Browsable(false)]
        public int neededLevel {
            // Reads and writes the item cell passed to the constructor, not the label's own
            // control; an unset value reads as 1.
            get { return Helpers.GetArg(_itemCell, "neededLevel", 1); }
            set { Helpers.SetArg(_itemCell, "neededLevel", value); }
        }

        private void SetRectPropertiesBrowsable(NekoEventPageType type) {
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(GetType(), new Attribute[] { new CategoryAttribute("Item") });
            foreach (string propName in _labelNames) {
                PropertyDescriptor prop = props[propName];
                if (prop == null)
                    continue;

                BrowsableAttribute attribute = (BrowsableAttribute)prop.Attributes[typeof(BrowsableAttribute)];
                FieldInfo field = attribute.GetType().GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance);
                // For a page type with no dictionary entry, the property is hidden.
                field?.SetValue(attribute, _labelDictionary.ContainsKey(type) && _labelDictionary[type].Contains(prop.Name));
            }
        }

        static List<string> _labelNames = new List<string> { "neededLevel" };
        static Dictionary<NekoEventPageType, List<string>> _labelDictionary = new Dictionary<NekoEventPageType, List<string>> {
            {
                NekoEventPageType.LevelReward, new List<string> { "neededLevel" }
            }
        };

        private ControlData _itemCell;
    }
}
