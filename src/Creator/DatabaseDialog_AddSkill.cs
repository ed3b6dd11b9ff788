/*
 * A modal editor for one skill entry, following the same clone, edit and copy-back flow as the
 * drop-item editor. ShowSkillDialog sets Data to a clone of the given entry or a new entry with
 * both levels at 1. The Load handler fills the skill list from the project, selects the stored
 * index through SelectComboIndexSafe and copies the levels into the inputs. OK writes the inputs
 * back and returns either the caller's object or the new entry. Cancel returns null.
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

namespace Creator
{
  public class DatabaseDialog_AddSkill : Form
  {
    private SkillData Data;

    private System.ComponentModel.IContainer components = null;
    private Button cancelButton;
    private Button okButton;
    private NumericInput level;
    private ComboBox dataID;
    private Label label1;
    private Label label2;
    private Label label3;
    private NumericInput initLevel;

    public DatabaseDialog_AddSkill()
    {
      InitializeComponent();
    }

    private void DatabaseDialog_AddSkill_Load(object Sender, EventArgs e)
    {
      ControlExtensions.FillComboBox(dataID, Project.instance.ProjectData.skills.Select(item => new NameData<GameSkill>(item.name, item)), true);
      ControlExtensions.SelectComboIndexSafe(dataID, Data.dataID);
      level.Value = Data.level;
      // The stored value is clamped into the input's range so that setting Value does not fail:
      // with limits of 1 to 1000, a stored 0 shows as 1 and a stored 5000 shows as 1000.
      initLevel.Value = Math.Max(initLevel.Minimum, Math.Min(initLevel.Maximum, Data.initLevel));
    }

    public SkillData ShowSkillDialog(SkillData LearnSkill)
    {
      Data = LearnSkill == null ? new SkillData { level = 1, initLevel = 1 } : Helpers.DeepCloneMessage(LearnSkill);

      if (ShowDialog() == DialogResult.OK)
      {
        // -1 is stored when no skill is selected.
        Data.dataID = dataID.SelectedIndex;
        Data.level = (int)level.Value;
        Data.initLevel = (int)initLevel.Value;

        if (LearnSkill != null)
        {
          LearnSkill.dataID = Data.dataID;
          LearnSkill.level = Data.level;
          LearnSkill.initLevel = Data.initLevel;

          return LearnSkill;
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
    /// The level and initial level inputs each run from 1 to 1000 and start at 1.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabaseDialog_AddSkill));
      this.cancelButton = new Button();
      this.okButton = new Button();
      this.dataID = new ComboBox();
      this.label1 = new Label();
      this.label2 = new Label();
      this.label3 = new Label();
      this.initLevel = new NumericInput();
      this.level = new NumericInput();
      ((System.ComponentModel.ISupportInitialize)(this.initLevel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.level)).BeginInit();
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
      // dataID
      // 
      this.dataID.DropDownStyle = ComboBoxStyle.DropDownList;
      this.dataID.FormattingEnabled = true;
      resources.ApplyResources(this.dataID, StringTable.SkillComboName());
      this.dataID.Name = StringTable.SkillComboName();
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
      // initLevel
      // 
      resources.ApplyResources(this.initLevel, StringTable.GetString263());
      this.initLevel.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
      this.initLevel.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.initLevel.Name = StringTable.GetString263();
      this.initLevel.Value = new decimal(new int[] { 1, 0, 0, 0 });
      // 
      // level
      // 
      resources.ApplyResources(this.level, StringTable.LevelInputName());
      this.level.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
      this.level.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.level.Name = StringTable.LevelInputName();
      this.level.Value = new decimal(new int[] { 1, 0, 0, 0 });
      // 
      // DatabaseDialog_AddSkill
      // 
      resources.ApplyResources(this, StringTable.FormResourceName());
      this.AutoScaleMode = AutoScaleMode.Font;
      this.CancelButton = this.cancelButton;
      this.Controls.Add(this.label3);
      this.Controls.Add(this.initLevel);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.dataID);
      this.Controls.Add(this.level);
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.okButton);
      this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = StringTable.SkillFormName();
      this.ShowIcon = false;
      this.SizeGripStyle = SizeGripStyle.Hide;
      this.Load += new EventHandler(this.DatabaseDialog_AddSkill_Load);
      ((System.ComponentModel.ISupportInitialize)(this.initLevel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.level)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
