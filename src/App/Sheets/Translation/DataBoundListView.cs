/*
 * A single-column, single-selection list view filled from the first table of a DataSet and kept in
 * step with that table's CurrencyManager. Setting DataMember rebuilds the items, one per row
 * showing that column, so DataSource must be set before it; setting DataSource alone changes
 * nothing on screen. Selecting an item moves the currency position, and a position change selects
 * the item at that index. Clicking a column header toggles the DataView sort between ascending and
 * descending.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlTypes;
using System.Windows.Forms;

namespace App.Sheets.Translation
{
    public class DataBoundListView : ListView
    {
        private System.ComponentModel.Container components;
        private CurrencyManager currencyManager;
        private DataView dataView;
        private object dataSource;
        private string dataMember;

        private void InitializeComponent()
        {
            this.Name = "ListViewSort";
        }

        public DataBoundListView()
        {
            InitializeComponent();

            SelectedIndexChanged += new EventHandler(HandleSelectedIndexChanged);
            ColumnClick += new ColumnClickEventHandler(HandleColumnClick);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        [DefaultValue(null), Category("Data"), Bindable(true), TypeConverter("System.Windows.Forms.Design.DataSourceConverter, System.Design")]
        public object DataSource
        {
            get
            {
                return this.dataSource;
            }
            set
            {
                this.dataSource = value;
            }
        }

        [Category("Data"), Bindable(false), RefreshProperties(RefreshProperties.All), Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing"), DefaultValue("")]
        public string DataMember
        {
            get
            {
                return dataMember;
            }
            set
            {
                dataMember = value;
                BindData();
            }
        }

        [Browsable(false)]
        public new SortOrder Sorting
        {
            get
            {
                return base.Sorting;
            }
            set
            {
                base.Sorting = value;
            }
        }

        /// <summary>
        /// The setter ignores the value it is given and keeps multi-selection off.
        /// </summary>
        [Browsable(false)]
        protected new bool MultiSelect
        {
            get
            {
                return base.MultiSelect;
            }
            set
            {
                base.MultiSelect = false;
                return;
            }
        }

        /// <summary>
        /// Clears the items. For a DataSet, it binds to the first table's CurrencyManager, adds a
        /// column named after DataMember that is 17 pixels narrower than the client area, adds one
        /// item per row with the DataRow in Tag, and sorts ascending. Any other source only drops
        /// the CurrencyManager.
        /// </summary>
        private void BindData()
        {
            Items.Clear();
            if (dataSource is DataSet)
            {
                DataSet dataSet = (dataSource as DataSet);
                DataTable myTable = dataSet.Tables[0];
                if (myTable != null)
                {
                    currencyManager = (CurrencyManager)BindingContext[dataSet, dataSet.Tables[0].TableName];
                    currencyManager.CurrentChanged += new EventHandler(HandleCurrentChanged);
                    dataView = (DataView)currencyManager.List;
                    Columns.Add(DataMember, base.ClientRectangle.Width - 17, HorizontalAlignment.Left);
                    foreach (DataRow myRow in myTable.Rows)
                    {
                        ListViewItem item = new ListViewItem(myRow[DataMember].ToString());
                        item.Tag = myRow;
                        Items.Add(item);
                    }

                    Sorting = SortOrder.Ascending;
                    dataView.Sort = base.Columns[0].Text + " ASC";
                }
            }
            else
            {
                currencyManager = null;
            }
        }

        /// <summary>
        /// Position is set to the selected item's index, which relies on the items and the currency
        /// list being in the same order.
        /// </summary>
        private void HandleSelectedIndexChanged(object sender, EventArgs e)
        {
            if (base.SelectedIndices.Count > 0 && currencyManager != null)
            {
                currencyManager.Position = base.SelectedIndices[0];
            }
        }

        private void HandleColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Each click toggles the order, and None counts as descending, so the first click
            // sorts ascending. The clicked column is not used: the sort is always by the first
            // column's header text.
            if (Sorting == SortOrder.None || Sorting == SortOrder.Descending)
            {
                Sorting = SortOrder.Ascending;
                dataView.Sort = base.Columns[0].Text + " ASC";
            }
            else if (Sorting == SortOrder.Ascending)
            {
                Sorting = SortOrder.Descending;
                dataView.Sort = base.Columns[0].Text + " DESC";
            }
        }

        private void HandleCurrentChanged(object sender, EventArgs e)
        {
            // Selecting the item raises SelectedIndexChanged, which sets Position back to the same
            // value.
            base.Items[currencyManager.Position].Selected = true;
        }
    }
}
