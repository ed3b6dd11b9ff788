/*
 * A modal editor for one drop-item entry that fills and reads back its form controls.
 * ShowDropItemDialog puts either a new default entry or a deep clone of the given one into Data,
 * then shows the form. The Load handler fills the item list from the project's items and copies
 * Data's fields into the controls. On OK the control values go back into Data and, when an entry
 * was passed in, onto that same object. Cancel returns null and leaves the passed object
 * unchanged, because only the clone was edited.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Actions;
using App.Sheets.Translation;
using Creator.Components;
using Dialogs;
using GameData;
using Localization;
using network;
using Object = System.Object;

namespace Creator
{
  public class DatabaseDialog_AddDropItem : Form
  {
    DropItem Data;

    private System.ComponentModel.IContainer components = null;
    private Button cancelButton;
    private Button okButton;
    private NumericInput percent;
    private ComboBox itemDataID;
    private Label label1;
    private Label label2;
    private Label label3;
    private NumericInput minCount;
    private Label label4;
    private NumericInput maxCount;

    public DatabaseDialog_AddDropItem()
    {
      InitializeComponent();
    }

    private void DatabaseDialog_AddDropItem_Load(object Sender, EventArgs e)
    {
      ControlExtensions.FillComboBox(itemDataID, Project.instance.ProjectData.items.Select(i => new NameData<TGameItem>(i.name, i)), true);
      // An index at or past the item count selects nothing; for example, with 3 items a stored
      // index of 5 gives -1.
      itemDataID.SelectedIndex = Data.itemDataID < itemDataID.Items.Count ? Data.itemDataID : -1;
      minCount.Value = Data.minCount;
      maxCount.Value = Data.maxCount;
      percent.Value = (decimal)Data.percent;
    }

    public DropItem ShowDropItemDialog(DropItem DropItem)
    {
      // Data must be set here, before ShowDialog, because the Load handler reads it. A new entry
      // starts at the first item with a count of 1 to 1 at 100 percent.
      Data = DropItem == null ? new DropItem {itemDataID = 0, minCount = 1, maxCount = 1, percent = 100f} : Helpers.DeepCloneMessage(DropItem);
      if(ShowDialog() == DialogResult.OK)
      {
        // With no item selected, SelectedIndex is -1, and that value is stored.
        Data.itemDataID = itemDataID.SelectedIndex;
        Data.percent = (float)percent.Value;
        Data.minCount = (int)minCount.Value;
        Data.maxCount = (int)maxCount.Value;

        // The fields are copied onto the caller's object, so a reference the caller already holds
        // sees the edit.
        if(DropItem != null)
        {
          DropItem.itemDataID = Data.itemDataID;
          DropItem.minCount = Data.minCount;
          DropItem.maxCount = Data.maxCount;
          DropItem.percent = Data.percent;

          return DropItem;
        }

        return Data;
      }

      return null;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Both count inputs accept 1 to 1000, and percent shows two decimal places.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabaseDialog_AddDropItem));
      this.cancelButton = new Button();
      this.okButton = new Button();
      this.itemDataID = new ComboBox();
      this.label1 = new Label();
      this.label2 = new Label();
      this.label3 = new Label();
      this.label4 = new Label();
      this.maxCount = new NumericInput();
      this.minCount = new NumericInput();
      this.percent = new NumericInput();
      ((System.ComponentModel.ISupportInitialize)(this.maxCount)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.minCount)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.percent)).BeginInit();
      this.SuspendLayout();
      // 
      // cancelButton
      // 
      resources.ApplyResources(this.cancelButton, StringTable.CancelButtonName());
      this.cancelButton.DialogResult = DialogResult.Cancel;
      this.cancelButton.Name = StringTable.CancelButtonName();
      this.cancelButton.UseVisualStyleBackColor = true;
      // 
      // okButton
      // 
      resources.ApplyResources(this.okButton, StringTable.OkButtonName());
      this.okButton.DialogResult = DialogResult.OK;
      this.okButton.Name = StringTable.OkButtonName();
      this.okButton.UseVisualStyleBackColor = true;
      // 
      // itemDataID
      // 
      this.itemDataID.DropDownStyle = ComboBoxStyle.DropDownList;
      this.itemDataID.FormattingEnabled = true;
      resources.ApplyResources(this.itemDataID, StringTable.ItemComboName());
      this.itemDataID.Name = StringTable.ItemComboName();
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, StringTable.IntensityLabelName());
      this.label1.Name = StringTable.IntensityLabelName();
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, StringTable.DurationLabelName());
      this.label2.Name = StringTable.DurationLabelName();
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, StringTable.ScaleLabelName());
      this.label3.Name = StringTable.ScaleLabelName();
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, StringTable.ExtraLabelName());
      this.label4.Name = StringTable.ExtraLabelName();
      // 
      // maxCount
      // 
      this.maxCount.Increment = new decimal(new int[] { 1, 0, 0, 262144 });
      resources.ApplyResources(this.maxCount, StringTable.MaxCountInputName());
      this.maxCount.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
      this.maxCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.maxCount.Name = StringTable.MaxCountInputName();
      this.maxCount.Value = new decimal(new int[] { 1, 0, 0, 0 });
      // 
      // minCount
      // 
      this.minCount.Increment = new decimal(new int[] { 1, 0, 0, 262144 });
      resources.ApplyResources(this.minCount, StringTable.MinCountInputName());
      this.minCount.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
      this.minCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.minCount.Name = StringTable.MinCountInputName();
      this.minCount.Value = new decimal(new int[] { 1, 0, 0, 0 });
      // 
      // percent
      // 
      this.percent.DecimalPlaces = 2;
      this.percent.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
      resources.ApplyResources(this.percent, StringTable.PercentInputName());
      this.percent.Name = StringTable.PercentInputName();
      this.percent.Value = new decimal(new int[] { 100, 0, 0, 0 });
      // 
      // DatabaseDialog_AddDropItem
      // 
      resources.ApplyResources(this, StringTable.FormResourceName());
      this.AutoScaleMode = AutoScaleMode.Font;
      this.CancelButton = this.cancelButton;
      this.Controls.Add(this.label4);
      this.Controls.Add(this.maxCount);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.minCount);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.itemDataID);
      this.Controls.Add(this.percent);
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.okButton);
      this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = StringTable.DropItemFormName();
      this.ShowIcon = false;
      this.SizeGripStyle = SizeGripStyle.Hide;
      this.Load += new EventHandler(this.DatabaseDialog_AddDropItem_Load);
      ((System.ComponentModel.ISupportInitialize)(this.maxCount)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.minCount)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.percent)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
