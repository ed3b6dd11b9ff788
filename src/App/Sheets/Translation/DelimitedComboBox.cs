/*
 * A combo box whose designer items are 'label^^value' strings. PopulateAs<T> runs only once and
 * turns them into NameData items bound by name and data, with the value converted to T; for
 * example, 'Fast^^2' as int gives label Fast and value 2. Populate uses string values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using GameData;

using Creator.Components;

namespace App.Sheets.Translation
{
    public class DelimitedComboBox : ComboBox
    {
        private bool populated;

        public DelimitedComboBox()
        {

        }

        public void Populate()
        {
            PopulateAs<string>();
        }

        public void PopulateAs<T>()
        {
            if (populated)
            {
                return;
            }

            populated = true;

            var newItems = new List<NameData<T>>();
            foreach(var _item in this.Items)
            {
                var item = _item as string;
                // Each item has to be a string containing '^^'; any text after a second '^^' is
                // dropped.
                var itemSplited = item.Split(new string[] { "^^" }, StringSplitOptions.None);
                newItems.Add(new NameData<T>(itemSplited[0], (T) Convert.ChangeType(itemSplited[1], typeof(T))));
            }
            this.Items.Clear();

            ValueMember = "data";
            DisplayMember = "name";
            DataSource = newItems;
        }
    }
}
