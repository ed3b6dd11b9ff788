/*
 * Wraps an item box for the property grid and keeps its item selection and count on a separate
 * item-cell control rather than on the wrapped control. item shows the selection as a three-digit
 * ID plus name. Accepting a parsed ID makes itemCount browsable, and a rejected value hides it.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using Actions;
using Core;
using GameData;
using network;

namespace Creator.Components.Wrappers {
    public class TGameLayoutItemBoxWrapper : TGameLayoutControlWrapper {
        public TGameLayoutItemBoxWrapper(ControlData c, bool isRotated, ControlData itmeCell) : base(c, isRotated) {
            // Must be assigned before the browsable check below, because item reads from it.
            _itemCell = itmeCell;

            SetItemCountBrowsable(!string.IsNullOrEmpty(item));
        }

        [Editor(typeof(TGameLayoutControlWrapper.ItemEditor), typeof(UITypeEditor)), Category("Item")]
        public string item {
            get {
                int itemID = Helpers.GetArg(_itemCell, "itemID", -1);
                if (itemID < 0) {
                    return "";
                }

                // An ID with no matching project item is removed from the cell, so later reads see
                // no item.
                TGameItem item = Helpers.GetOrDefault(Project.instance.ProjectData.items, itemID, (TGameItem)null);
                if (item == null) {
                    Helpers.RemoveArg(_itemCell, "itemID");
                    return "";
                }

                // For ID 7 named "Sword" this gives "007:Sword"; an empty name gives "007:-".
                return itemID.ToString("D3") + ":" + ((item.name != null && item.name.Length > 0) ? item.name : "-");
            }
            set {
                string[] idName = value.Split(':');
                // Only the text before the first colon is parsed, so "12:anything" stores 12; text
                // without a leading number leaves itemID unchanged and hides itemCount.
                if (idName == null || idName.Length < 1 || !int.TryParse(idName[0], out int result)) {
                    SetItemCountBrowsable(false);
                    return;
                }

                Helpers.SetArg(_itemCell, "itemID", result);
                SetItemCountBrowsable(true);
            }
        }

        [Browsable(false), Category("Item")]
        public int itemCount {
            get {
                // With no item selected the count argument is dropped and 0 is returned; otherwise
                // an unset count reads as 1.
                if (string.IsNullOrEmpty(item)) {
                    Helpers.RemoveArg(_itemCell, "itemCount");
                    return 0;
                }

                return Helpers.GetArg(_itemCell, "itemCount", 1);
            }
            set {
                if (string.IsNullOrEmpty(item)) {
                    Helpers.RemoveArg(_itemCell, "itemCount");
                    return;
                }

                Helpers.SetArg(_itemCell, "itemCount", value);
            }
        }

        private void SetItemCountBrowsable(bool browsable) {
            PropertyDescriptor prop = TypeDescriptor.GetProperties(GetType(), new Attribute[] { new CategoryAttribute("Item") })["itemCount"];
            if (prop == null)
                return;

            BrowsableAttribute attribute = (BrowsableAttribute)prop.Attributes[typeof(BrowsableAttribute)];
            FieldInfo field = attribute.GetType().GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance);
            field?.SetValue(attribute, browsable);
        }

        private ControlData _itemCell;
    }
}
