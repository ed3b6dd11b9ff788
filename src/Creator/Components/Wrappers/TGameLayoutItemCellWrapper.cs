/*
 * Wraps one item cell of an event page's layout for the property grid. The constructor finds the
 * sibling cells by walking from the page's first ShapeRoot to its first Shape and then its first
 * ShapeStack. It keeps that stack's ItemComponent children so that index can report this cell's
 * position. Item selection and count behave as in the item box but are stored on the wrapped
 * control itself, and neededLevel is shown only for page types listed in _labelDictionary.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using Actions;
using Core;
using GameData;
using network;

namespace Creator.Components.Wrappers {
    public class TGameLayoutItemCellWrapper : TGameLayoutControlWrapper {
        public TGameLayoutItemCellWrapper(ControlData c, bool isRotated, EventPageData eventPage) : base(c, isRotated) {
            ControlData shapeRoot = eventPage?.controls.FirstOrDefault((ControlData p) => p.type == (int)LayoutControlType.ShapeRoot);
            ControlData shape = shapeRoot?.children.FirstOrDefault((ControlData sP) => sP.type == (int)LayoutControlType.Shape);
            ControlData shapeStack = shape?.children.FirstOrDefault((ControlData sPC) => sPC.type == (int)LayoutControlType.ShapeStack);
            // If any level of the walk is missing, _itemCells stays null and index reports -1.
            _itemCells = shapeStack?.children.Where((ControlData i) => i.type == (int)LayoutControlType.ItemComponent).ToList();

            SetItemCountBrowsable(!string.IsNullOrEmpty(item));
            // Converts the page's int type to NekoEventPageType to decide which Item-category
            // properties are browsable.
            SetRectPropertiesBrowsable((NekoEventPageType)eventPage.type);
        }

        [Category("Item")]
        public int index {
            // IndexOf also gives -1 when this control is not among the collected cells.
            get { return _itemCells == null ? -1 : _itemCells.IndexOf(_control); }
        }

        [Category("Item")]
        [Browsable(false)]
        public int neededLevel {
            get { return Helpers.GetArg(_control, "neededLevel", 1); }
            set { Helpers.SetArg(_control, "neededLevel", value); }
        }

        [Editor(typeof(TGameLayoutControlWrapper.ItemEditor), typeof(UITypeEditor)), Category("Item")]
        public string item {
            get {
                int itemID = Helpers.GetArg(_control, "itemID", -1);
                if (itemID < 0) {
                    return "";
                }

                // An ID missing from the project items is erased from the control, so the cell
                // then reads as empty.
                TGameItem item = Helpers.GetOrDefault(Project.instance.ProjectData.items, itemID, (TGameItem)null);
                if (item == null) {
                    Helpers.RemoveArg(_control, "itemID");
                    return "";
                }

                // For ID 42 named "Potion" this yields "042:Potion"; a blank name becomes "-".
                return itemID.ToString("D3") + ":" + ((item.name != null && item.name.Length > 0) ? item.name : "-");
            }
            set {
                string[] idName = value.Split(':');
                // Only the text before the first colon has to parse as an int; on failure the
                // stored ID is kept and itemCount is hidden.
                if (idName == null || idName.Length < 1 || !int.TryParse(idName[0], out int result)) {
                    SetItemCountBrowsable(false);
                    return;
                }

                Helpers.SetArg(_control, "itemID", result);
                SetItemCountBrowsable(true);
            }
        }

        [Browsable(false), Category("Item")]
        public int itemCount {
            get {
                // Reading item here may itself clear a stale itemID, after which the count
                // argument is removed as well.
                if (string.IsNullOrEmpty(item)) {
                    Helpers.RemoveArg(_control, "itemCount");
                    return 0;
                }

                return Helpers.GetArg(_control, "itemCount", 1);
            }
            set {
                if (string.IsNullOrEmpty(item)) {
                    Helpers.RemoveArg(_control, "itemCount");
                    return;
                }

                Helpers.SetArg(_control, "itemCount", value);
            }
        }

        private void SetItemCountBrowsable(bool browsable) {
            // The lookup finds itemCount only because that property is tagged with the Item
            // category.
            PropertyDescriptor prop = TypeDescriptor.GetProperties(GetType(), new Attribute[] { new CategoryAttribute("Item") })["itemCount"];
            if (prop == null)
                return;

            // The visibility flag is set by reflection on the attribute instance from the type's
            // descriptor; if the private field is absent, the call is skipped.
            BrowsableAttribute attribute = (BrowsableAttribute)prop.Attributes[typeof(BrowsableAttribute)];
            FieldInfo field = attribute.GetType().GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance);
            field?.SetValue(attribute, browsable);
        }

        private void SetRectPropertiesBrowsable(NekoEventPageType type) {
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(GetType(), new Attribute[] { new CategoryAttribute("Item") });
            foreach (string propName in _labelNames) {
                PropertyDescriptor prop = props[propName];
                if (prop == null)
                    continue;

                BrowsableAttribute attribute = (BrowsableAttribute)prop.Attributes[typeof(BrowsableAttribute)];
                FieldInfo field = attribute.GetType().GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance);
                // A property is browsable only when the page type has an entry listing its name:
                // for LevelReward neededLevel shows, and for every other type it is hidden.
                field?.SetValue(attribute, _labelDictionary.ContainsKey(type) && _labelDictionary[type].Contains(prop.Name));
            }
        }

        /// <summary>
        /// Properties whose visibility depends on the page type; each must also carry the Item
        /// category to be found.
        /// </summary>
        static List<string> _labelNames = new List<string> { "neededLevel" };
        static Dictionary<NekoEventPageType, List<string>> _labelDictionary = new Dictionary<NekoEventPageType, List<string>> {
            {
                NekoEventPageType.LevelReward, new List<string> { "neededLevel" }
            }
        };

        private List<ControlData> _itemCells;
    }
}
