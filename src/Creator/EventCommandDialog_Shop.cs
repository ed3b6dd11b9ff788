/*
 * Edits a shop event command as a list of goods in a modal dialog. ShowCommand sets the working
 * command before ShowDialog. The Load handler then fills the item picker from the project's items
 * and rebuilds one row per entry of the command's stored JSON array. Each row keeps its JSON entry
 * in its Tag; the entry holds an item index, a price mode and, for some modes, a price. Add builds
 * a new entry from the picker and the radio buttons, and Delete removes the selected rows. On OK,
 * the row Tags are written back as a JSON array together with their count.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Creator
{
    public class EventCommandDialog_Shop : Form
    {
        /// <summary>
        /// Set by ShowCommand before the form loads. On OK, only its two goods arguments are
        /// rewritten.
        /// </summary>
        private GameData.GameMapEventCommand mLastEventCommand;

        private System.ComponentModel.IContainer components = null;
        private Button uiCancel;
        private Button uiOK;
        private GroupBox uiGroup;
        private RadioButton uiPrice;
        private RadioButton uiDefault;
        private Dialogs.NumericInput uiPriceValue;
        private ComboBox uiItem;
        private ListView uiGoods;
        private ColumnHeader uiColumnName;
        private ColumnHeader uiColumnCount;
        private Button uiAdd;
        private ColumnHeader uiColumnValue;
        private RadioButton uiVipPrice;
        /// <summary>
        /// Starts at 1 with a maximum of 1000000, while uiPriceValue allows values up to
        /// int.MaxValue.
        /// </summary>
        private Dialogs.NumericInput uiVipPriceValue;

        public EventCommandDialog_Shop()
        {
            this.InitializeComponent();
        }

        public GameData.GameMapEventCommand ShowCommand(GameData.GameMapEventCommand eventCommand)
        {
            // A new command gets type 47 and no goods, so the list starts empty and OK stays
            // disabled until a row is added.
            this.mLastEventCommand = null == eventCommand ? new GameData.GameMapEventCommand() { type = 47 } : GameData.Helpers.DeepCloneMessage(eventCommand);

            if (DialogResult.OK == this.ShowDialog())
            {
                // The array is rebuilt from the rows in display order. Deleted rows therefore drop
                // out, and the saved count equals the number of rows.
                GameData.JsonArray goods = new GameData.JsonArray();
                foreach (ListViewItem itemN in this.uiGoods.Items)
                {
                    goods.Add(itemN.Tag as GameData.JsonValue);
                }

                GameData.Helpers.SetArg(this.mLastEventCommand, Localization.StringTable.GetString25(), goods.ToJson(0));
                GameData.Helpers.SetArg(this.mLastEventCommand, Localization.StringTable.GetString176(), goods.Count);
                return this.mLastEventCommand;
            }

            return null;
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // Each project item is wrapped with its name for display. The picker's selected index
            // is later stored as the item index that Shop looks up in this same items list.
            var items = Actions.Project.instance.ProjectData.items.Select(a => new Creator.Components.NameData<network.TGameItem>(a.name, a));
            App.Sheets.Translation.ControlExtensions.FillComboBox(this.uiItem, items, true);

            // Any exception while parsing or adding rows is caught and ignored. The rows added up
            // to that point remain, and the dialog still opens.
            try
            {
                // Rows are added only when the stored text parses to a JSON array; any other
                // parsed value adds nothing.
                if (GameData.JsonParser.ToParams(GameData.Helpers.GetArg(this.mLastEventCommand, Localization.StringTable.GetString25(), Localization.StringTable.GetString34())) is GameData.JsonArray commands)
                {
                    foreach (GameData.JsonValue commandN in commands)
                    {
                        this.Shop(commandN);
                    }
                }
            }
            catch (Exception)
            {
            }

            // Sets the enabled state of OK and the price boxes to match the loaded rows.
            this.Refresh();
        }

        private void Shop(GameData.JsonValue arg0)
        {
            // The item is found by the entry's stored index. If the lookup yields null, the entry
            // gets no row and is therefore not saved on OK.
            var item = GameData.Helpers.GetAtOrDefault(Actions.Project.instance.ProjectData.items, arg0[Localization.StringTable.GetString221()].AsInt, (network.TGameItem)null);
            if (null == item)
            {
                return;
            }

            // The second column shows the price only for mode 1 and the third only for mode 2. For
            // example, mode 1 with price 50 gives name, "50", empty cell; mode 0 leaves both
            // columns empty.
            var list = new ListViewItem(new[]{
                item.name,

                1 != arg0[Localization.StringTable.GetString296()].AsInt ? Localization.StringTable.EmptyCellText() : GameData.Helpers.ToInvariantString(arg0[Localization.StringTable.GetString297()].AsInt),

                2 != arg0[Localization.StringTable.GetString296()].AsInt ? Localization.StringTable.EmptyCellText() : GameData.Helpers.ToInvariantString(arg0[Localization.StringTable.GetString297()].AsInt),
            });

            // The entry itself stays on the row so that ShowCommand can save it as it is.
            list.Tag = arg0;
            this.uiGoods.Items.Add(list);
            this.uiGoods.Invalidate();

            this.Refresh();
        }

        private void OnClick_Add(object sender, EventArgs e)
        {
            var goods = new GameData.EventCommand();
            // Nothing here rejects a repeated item: each click adds a separate row and a separate
            // array entry.
            goods[Localization.StringTable.GetString221()] = new App.Sheets.Translation.IntParam(this.uiItem.SelectedIndex);

            // The checked radio button sets the mode. Mode 0 stores no price, mode 1 stores the
            // uiPriceValue box and mode 2 the uiVipPriceValue box, each cast to long.
            if (this.uiDefault.Checked)
            {
                goods[Localization.StringTable.GetString296()] = new App.Sheets.Translation.IntParam(0);
            }
            else if (this.uiPrice.Checked)
            {
                goods[Localization.StringTable.GetString296()] = new App.Sheets.Translation.IntParam(1);
                goods[Localization.StringTable.GetString297()] = new App.Sheets.Translation.IntParam((long)this.uiPriceValue.Value);
            }
            else if (this.uiVipPrice.Checked)
            {
                goods[Localization.StringTable.GetString296()] = new App.Sheets.Translation.IntParam(2);
                goods[Localization.StringTable.GetString297()] = new App.Sheets.Translation.IntParam((long)this.uiVipPriceValue.Value);
            }

            this.Shop(goods);
        }

        private void OnKeyDown_uiGoods(object sender, KeyEventArgs e)
        {
            if (Keys.Delete == e.KeyCode)
            {
                // Removes the selected rows; Refresh then disables OK if no rows remain.
                foreach (ListViewItem itemN in this.uiGoods.SelectedItems)
                {
                    this.uiGoods.Items.Remove(itemN);
                }

                this.Refresh();
            }
        }

        public override void Refresh()
        {
            base.Refresh();

            // OK is enabled only while at least one row exists.
            this.uiOK.Enabled = this.uiGoods.Items.Count > 0;

            // Each price box can be edited only while its radio button is checked. The
            // CheckedChanged handlers call Refresh to keep this up to date.
            this.uiPriceValue.Enabled = this.uiPrice.Checked;
            this.uiVipPriceValue.Enabled = this.uiVipPrice.Checked;
        }

        private void OnCheckedChanged_uiPrice(object sender, EventArgs e)
        {
            this.Refresh();
        }

        private void OnCheckedChanged_uiDefault(object sender, EventArgs e)
        {
            this.Refresh();
        }

        private void OnCheckedChanged_uiVipPrice(object sender, EventArgs e)
        {
            this.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventCommandDialog_Shop));
            this.uiCancel = new Button();
            this.uiOK = new Button();
            this.uiGroup = new GroupBox();
            this.uiVipPrice = new RadioButton();
            this.uiVipPriceValue = new Dialogs.NumericInput();
            this.uiAdd = new Button();
            this.uiPrice = new RadioButton();
            this.uiDefault = new RadioButton();
            this.uiPriceValue = new Dialogs.NumericInput();
            this.uiItem = new ComboBox();
            this.uiGoods = new ListView();
            this.uiColumnName = new ColumnHeader();
            this.uiColumnCount = new ColumnHeader();
            this.uiColumnValue = new ColumnHeader();
            this.uiGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiVipPriceValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPriceValue)).BeginInit();
            this.SuspendLayout();

            resources.ApplyResources(this.uiCancel, Localization.StringTable.CancelButtonName());
            this.uiCancel.DialogResult = DialogResult.Cancel;
            this.uiCancel.Name = Localization.StringTable.CancelButtonName();
            this.uiCancel.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.uiOK, Localization.StringTable.OkButtonName());
            this.uiOK.DialogResult = DialogResult.OK;
            this.uiOK.Name = Localization.StringTable.OkButtonName();
            this.uiOK.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.uiGroup, Localization.StringTable.GroupBoxName());
            this.uiGroup.Controls.Add(this.uiVipPrice);
            this.uiGroup.Controls.Add(this.uiVipPriceValue);
            this.uiGroup.Controls.Add(this.uiAdd);
            this.uiGroup.Controls.Add(this.uiPrice);
            this.uiGroup.Controls.Add(this.uiDefault);
            this.uiGroup.Controls.Add(this.uiPriceValue);
            this.uiGroup.Controls.Add(this.uiItem);
            this.uiGroup.Name = Localization.StringTable.GroupBoxName();
            this.uiGroup.TabStop = false;

            resources.ApplyResources(this.uiVipPrice, Localization.StringTable.VariableRadioName());
            this.uiVipPrice.Name = Localization.StringTable.VariableRadioName();
            this.uiVipPrice.UseVisualStyleBackColor = true;
            this.uiVipPrice.CheckedChanged += new EventHandler(this.OnCheckedChanged_uiVipPrice);

            resources.ApplyResources(this.uiVipPriceValue, Localization.StringTable.VariableBoxName());
            this.uiVipPriceValue.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.uiVipPriceValue.Name = Localization.StringTable.VariableBoxName();
            this.uiVipPriceValue.Value = new decimal(new int[] { 1, 0, 0, 0 });

            resources.ApplyResources(this.uiAdd, Localization.StringTable.AddButtonName());
            this.uiAdd.Name = Localization.StringTable.AddButtonName();
            this.uiAdd.UseVisualStyleBackColor = true;
            this.uiAdd.Click += new EventHandler(this.OnClick_Add);

            resources.ApplyResources(this.uiPrice, Localization.StringTable.QuantityRadioName());
            this.uiPrice.Name = Localization.StringTable.QuantityRadioName();
            this.uiPrice.UseVisualStyleBackColor = true;
            this.uiPrice.CheckedChanged += new EventHandler(this.OnCheckedChanged_uiPrice);

            resources.ApplyResources(this.uiDefault, Localization.StringTable.SingleItemRadioName());
            this.uiDefault.Checked = true;
            this.uiDefault.Name = Localization.StringTable.SingleItemRadioName();
            this.uiDefault.TabStop = true;
            this.uiDefault.UseVisualStyleBackColor = true;
            this.uiDefault.CheckedChanged += new EventHandler(this.OnCheckedChanged_uiDefault);

            resources.ApplyResources(this.uiPriceValue, Localization.StringTable.QuantityBoxName());
            this.uiPriceValue.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
            this.uiPriceValue.Name = Localization.StringTable.QuantityBoxName();
            this.uiPriceValue.Value = new decimal(new int[] { 1, 0, 0, 0 });

            this.uiItem.DropDownStyle = ComboBoxStyle.DropDownList;
            this.uiItem.FormattingEnabled = true;
            resources.ApplyResources(this.uiItem, Localization.StringTable.ItemComboName());
            this.uiItem.Name = Localization.StringTable.ItemComboName();

            resources.ApplyResources(this.uiGoods, Localization.StringTable.ItemListName());
            this.uiGoods.Columns.AddRange(new ColumnHeader[] { this.uiColumnName, this.uiColumnCount, this.uiColumnValue });
            this.uiGoods.FullRowSelect = true;
            this.uiGoods.Name = Localization.StringTable.ItemListName();
            this.uiGoods.UseCompatibleStateImageBehavior = false;
            this.uiGoods.View = View.Details;
            this.uiGoods.KeyDown += new KeyEventHandler(this.OnKeyDown_uiGoods);

            resources.ApplyResources(this.uiColumnName, Localization.StringTable.NameColumnName());
            resources.ApplyResources(this.uiColumnCount, Localization.StringTable.CountColumnName());
            resources.ApplyResources(this.uiColumnValue, Localization.StringTable.ValueColumnName());

            this.AcceptButton = this.uiOK;
            resources.ApplyResources(this, Localization.StringTable.FormResourceName());
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.uiCancel;
            this.Controls.Add(this.uiGoods);
            this.Controls.Add(this.uiGroup);
            this.Controls.Add(this.uiCancel);
            this.Controls.Add(this.uiOK);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = Localization.StringTable.ShopDialogName();
            this.ShowIcon = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Load += new EventHandler(this.OnLoad);
            this.uiGroup.ResumeLayout(false);
            this.uiGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiVipPriceValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPriceValue)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
