/*
 * Edits an event command of type 80 that assigns a ranking value, taken either from a number input
 * or from a project variable. EditRankingAssignment works on a deep copy of the given command.
 * OnLoad fills the variable list and loads the copy's values into the controls. Only after OK are
 * the control values written back into that copy, which is then returned.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using GameData;
using System.Linq;
using Localization;
using App.Sheets.Translation;
using Dialogs;
using Actions;
using Creator.Components;

namespace Creator
{
 /// <summary>
 /// Sets a ranking value.
 /// </summary>
 public class EventCommandDialog_SetRanking : Form {
  //
  // 変数
  //
  private GameMapEventCommand result;
  private IContainer components;
  private Button button_OK;
  private Button button_Cancel;
  private RadioButton radioButton_ValueDirect;
  private RadioButton radioButton_ValueVariable;
  private ComboBox comboBox_VariableID;
  private NumericInput numericInput_Index;
  private Label label1;
  private NumericInput numericUpDown_Value;
  private RadioButtonGroup radioButtonGroup_Mode;
  private AdvancedRadioButton radioButton_Mode1;
  private AdvancedRadioButton radioButton_Mode2;
  private AdvancedRadioButton radioButton_Mode3;

  //
  // インスタンス化
  //
  public EventCommandDialog_SetRanking() {
   InitializeComponent();
  }

  public GameMapEventCommand EditRankingAssignment(GameMapEventCommand param = null) {
   // Cloning leaves the caller's command untouched when the dialog is cancelled; with no command
   // given, a fresh type 80 command is edited.
   this.result = param != null ? Helpers.DeepCloneMessage(param) : new GameMapEventCommand { type = 80 };

   // ダイアログを表示
   if (ShowDialog() != DialogResult.OK) return null;
   // Runs after the dialog has closed with OK, so the copy receives the controls' final values.
   ControlExtensions.SaveControlValues(this, result, null);
   return result;
  }

  //---------------------------------------------------------------------------
  // コントロールイベント
  //---------------------------------------------------------------------------
  private void OnOkClicked(object sender, EventArgs e) {
   DialogResult = DialogResult.OK;
  }

  private void OnLoad(object sender, EventArgs e) {
   // This is filled before LoadControlValues runs, so the combo box already holds every project
   // variable when the command's values are applied.
   ControlExtensions.FillComboBox(comboBox_VariableID, Project.instance.ProjectData.variables.Select(data => new NameData<GameVariable>(data.name, data)), true);
   ControlExtensions.LoadControlValues(this, result, null);
   Refresh();
  }

  public override void Refresh()
  {
   base.Refresh();
   this.UpdateEnabledState();
  }

  /// <summary>
  /// Only the input that matches the checked source radio button is enabled; if neither is checked,
  /// both are disabled.
  /// </summary>
  public void UpdateEnabledState() {
   numericUpDown_Value.Enabled = radioButton_ValueDirect.Checked;
   comboBox_VariableID.Enabled = radioButton_ValueVariable.Checked;
  }

  private void OnValueDirectChanged(object sender, EventArgs e)
  {
   this.UpdateEnabledState();
  }

  private void OnValueVariableChanged(object sender, EventArgs e)
  {
   this.UpdateEnabledState();
  }

  protected override void Dispose(bool disposing) {
   if (disposing && components != null) components.Dispose();
   base.Dispose(disposing);
  }

  private void InitializeComponent() {
   ComponentResourceManager resources = new ComponentResourceManager(typeof(EventCommandDialog_SetRanking));
   button_OK = new Button();
   button_Cancel = new Button();
   radioButton_ValueDirect = new RadioButton();
   radioButton_ValueVariable = new RadioButton();
   comboBox_VariableID = new ComboBox();
   label1 = new Label();
   radioButtonGroup_Mode = new RadioButtonGroup();
   radioButton_Mode1 = new AdvancedRadioButton();
   radioButton_Mode2 = new AdvancedRadioButton();
   radioButton_Mode3 = new AdvancedRadioButton();
   numericUpDown_Value = new NumericInput();
   numericInput_Index = new NumericInput();
   radioButtonGroup_Mode.SuspendLayout();
   ((ISupportInitialize)numericUpDown_Value).BeginInit();
   ((ISupportInitialize)numericInput_Index).BeginInit();
   SuspendLayout();
   resources.ApplyResources(button_OK, StringTable.OkButtonName());
   button_OK.DialogResult = DialogResult.OK;
   button_OK.Name = StringTable.OkButtonName();
   button_OK.UseVisualStyleBackColor = true;
   button_OK.Click += OnOkClicked;
   resources.ApplyResources(button_Cancel, StringTable.CancelButtonName());
   button_Cancel.DialogResult = DialogResult.Cancel;
   button_Cancel.Name = StringTable.CancelButtonName();
   button_Cancel.UseVisualStyleBackColor = true;
   resources.ApplyResources(radioButton_ValueDirect, StringTable.nod());
   radioButton_ValueDirect.Name = StringTable.nod();
   radioButton_ValueDirect.Tag = StringTable.DefaultWeatherTag();
   radioButton_ValueDirect.UseVisualStyleBackColor = true;
   radioButton_ValueDirect.CheckedChanged += OnValueDirectChanged;
   resources.ApplyResources(radioButton_ValueVariable, StringTable.nof());
   radioButton_ValueVariable.Name = StringTable.nof();
   radioButton_ValueVariable.Tag = StringTable.SecondWeatherTag();
   radioButton_ValueVariable.UseVisualStyleBackColor = true;
   radioButton_ValueVariable.CheckedChanged += OnValueVariableChanged;
   comboBox_VariableID.DropDownStyle = ComboBoxStyle.DropDownList;
   comboBox_VariableID.FormattingEnabled = true;
   resources.ApplyResources(comboBox_VariableID, StringTable.GetString130());
   comboBox_VariableID.Name = StringTable.GetString130();
   comboBox_VariableID.Tag = StringTable.GetString130();
   resources.ApplyResources(label1, StringTable.IntensityLabelName());
   label1.Name = StringTable.IntensityLabelName();
   radioButtonGroup_Mode.Controls.Add(radioButton_Mode1);
   radioButtonGroup_Mode.Controls.Add(radioButton_Mode2);
   radioButtonGroup_Mode.Controls.Add(radioButton_Mode3);
   resources.ApplyResources(radioButtonGroup_Mode, StringTable.nkp());
   radioButtonGroup_Mode.Name = StringTable.nkp();
   radioButtonGroup_Mode.Selected = 0;
   radioButtonGroup_Mode.TabStop = false;
   resources.ApplyResources(radioButton_Mode1, StringTable.noj());
   radioButton_Mode1.GroupName = null;
   radioButton_Mode1.Name = StringTable.noj();
   radioButton_Mode1.Tag = StringTable.nok();
   radioButton_Mode1.UseVisualStyleBackColor = true;
   resources.ApplyResources(radioButton_Mode2, StringTable.nkw());
   radioButton_Mode2.GroupName = null;
   radioButton_Mode2.Name = StringTable.nkw();
   radioButton_Mode2.Tag = StringTable.nol();
   radioButton_Mode2.UseVisualStyleBackColor = true;
   resources.ApplyResources(radioButton_Mode3, StringTable.nom());
   radioButton_Mode3.GroupName = null;
   radioButton_Mode3.Name = StringTable.nom();
   radioButton_Mode3.Tag = StringTable.non();
   radioButton_Mode3.UseVisualStyleBackColor = true;
   resources.ApplyResources(numericUpDown_Value, StringTable.GetString53());
   numericUpDown_Value.Maximum = 2147483647;
   numericUpDown_Value.Minimum = -2147483646;
   numericUpDown_Value.Name = StringTable.GetString53();
   numericUpDown_Value.Tag = StringTable.GetString53();
   resources.ApplyResources(numericInput_Index, StringTable.noo());
   numericInput_Index.Name = StringTable.noo();
   numericInput_Index.Tag = StringTable.GetString268();
   AcceptButton = button_OK;
   resources.ApplyResources(this, StringTable.FormResourceName());
   AutoScaleMode = AutoScaleMode.Font;
   CancelButton = button_Cancel;
   Controls.Add(radioButtonGroup_Mode);
   Controls.Add(numericUpDown_Value);
   Controls.Add(numericInput_Index);
   Controls.Add(label1);
   Controls.Add(comboBox_VariableID);
   Controls.Add(radioButton_ValueVariable);
   Controls.Add(radioButton_ValueDirect);
   Controls.Add(button_Cancel);
   Controls.Add(button_OK);
   FormBorderStyle = FormBorderStyle.FixedToolWindow;
   MaximizeBox = false;
   MinimizeBox = false;
   Name = StringTable.oee();
   ShowIcon = false;
   SizeGripStyle = SizeGripStyle.Hide;
   Load += OnLoad;
   radioButtonGroup_Mode.ResumeLayout(false);
   radioButtonGroup_Mode.PerformLayout();
   ((ISupportInitialize)numericUpDown_Value).EndInit();
   ((ISupportInitialize)numericInput_Index).EndInit();
   ResumeLayout(false);
   PerformLayout();
  }
 }
}
