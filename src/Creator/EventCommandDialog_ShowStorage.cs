/*
 * Edits one event command in a modal dialog. EditCommand works on a copy made by DeepCloneMessage,
 * or on a new command of type 88 when given null. It shows the form, and only on OK writes the
 * control values into that command and returns it; any other result returns null. On Load the
 * variable combo is filled from the project's variables before values are loaded. Refresh then
 * enables the index input or the variable combo to match the checked radio.
 */
using Creator.Components;
using System;
using System.Linq;
using System.Windows.Forms;
using Actions;
using App.Sheets.Translation;
using Dialogs;
using GameData;
using Localization;

namespace Creator
{
  public class EventCommandDialog_ShowStorage : Form
  {

    private GameMapEventCommand command;

    private System.ComponentModel.IContainer components;
    private Button okButton;
    private Button cancelButton;
    private NumericInput numberInput;
    private Label numberLabel;
    private GroupBox groupBox;
    private NumericInput indexInput;
    private ComboBox variableCombo;
    private RadioButton variableRadio;
    private RadioButton indexRadio;
    private TextBox textInput;
    private Label textLabel;




    public EventCommandDialog_ShowStorage()
    {
      InitializeComponent();
    }




    public GameMapEventCommand EditCommand(GameMapEventCommand data = null)
    {
      command = data != null ? Helpers.DeepCloneMessage(data) : new GameMapEventCommand { type = 88 };

      if (base.ShowDialog() == DialogResult.OK)
      {
        ControlExtensions.SaveControlValues(this, command, null);
        return command;
      }

      // return default
      return null;
    }




    private void OnOkClick(object sender, EventArgs ev)
    {
      DialogResult = DialogResult.OK;
    }

    private void LoadData(object sender, EventArgs e)
    {
      // Items go in first so that LoadControlValues has entries to select for a stored variable.
      ControlExtensions.FillComboBox(variableCombo, Project.instance.ProjectData.variables.Select((x) => new NameData<GameVariable>(x.name, x)), true);
      ControlExtensions.LoadControlValues(this, command, null);
      // Called after loading so the enabled states match the radio values just loaded.
      Refresh();
    }




    public override void Refresh()
    {
      base.Refresh();
      UpdateControlStates();
    }

    /// <summary>
    /// 入力切替.
    /// </summary>
    public void UpdateControlStates()
    {
      indexInput.Enabled = indexRadio.Checked;
      variableCombo.Enabled = variableRadio.Checked;
    }

    private void OnToggleIndex(object sender, EventArgs e)
    {
      UpdateControlStates();
    }

    private void OnToggleCall(object sender, EventArgs e)
    {
      UpdateControlStates();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(EventCommandDialog_ShowStorage));
      okButton = new Button();
      cancelButton = new Button();
      numberInput = new NumericInput();
      numberLabel = new Label();
      groupBox = new GroupBox();
      indexInput = new NumericInput();
      variableCombo = new ComboBox();
      variableRadio = new RadioButton();
      indexRadio = new RadioButton();
      textInput = new TextBox();
      textLabel = new Label();
      ((System.ComponentModel.ISupportInitialize)numberInput).BeginInit();
      groupBox.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)indexInput).BeginInit();
      SuspendLayout();

      resources.ApplyResources(okButton, StringTable.OkButtonName());
      okButton.DialogResult = DialogResult.OK;
      okButton.Name = StringTable.OkButtonName();
      okButton.UseVisualStyleBackColor = true;
      okButton.Click += new EventHandler(OnOkClick);

      resources.ApplyResources(cancelButton, StringTable.CancelButtonName());
      cancelButton.DialogResult = DialogResult.Cancel;
      cancelButton.Name = StringTable.CancelButtonName();
      cancelButton.UseVisualStyleBackColor = true;

      resources.ApplyResources(numberInput, StringTable.NumericInputName());
      numberInput.Name = StringTable.NumericInputName();
      numberInput.Tag = StringTable.GetString268();

      resources.ApplyResources(numberLabel, StringTable.IntensityLabelName());
      numberLabel.Name = StringTable.IntensityLabelName();

      groupBox.Controls.Add(indexInput);
      groupBox.Controls.Add(variableCombo);
      groupBox.Controls.Add(variableRadio);
      groupBox.Controls.Add(indexRadio);
      resources.ApplyResources(groupBox, StringTable.GroupBoxName());
      groupBox.Name = StringTable.GroupBoxName();
      groupBox.TabStop = false;

      resources.ApplyResources(indexInput, StringTable.GetString53());
      indexInput.Name = StringTable.GetString53();
      indexInput.Tag = StringTable.GetString269();

      variableCombo.DropDownStyle = ComboBoxStyle.DropDownList;
      variableCombo.FormattingEnabled = true;
      resources.ApplyResources(variableCombo, StringTable.GetString130());
      variableCombo.Name = StringTable.GetString130();
      variableCombo.Tag = StringTable.GetString270();

      resources.ApplyResources(variableRadio, StringTable.SecondRadioName());
      variableRadio.Name = StringTable.SecondRadioName();
      variableRadio.Tag = StringTable.SecondWeatherTag();
      variableRadio.UseVisualStyleBackColor = true;
      variableRadio.CheckedChanged += new EventHandler(OnToggleCall);

      resources.ApplyResources(indexRadio, StringTable.DefaultRadioName());
      indexRadio.Name = StringTable.DefaultRadioName();
      indexRadio.Tag = StringTable.DefaultWeatherTag();
      indexRadio.UseVisualStyleBackColor = true;
      indexRadio.CheckedChanged += new EventHandler(OnToggleIndex);

      resources.ApplyResources(textInput, StringTable.TextBoxName());
      textInput.Name = StringTable.TextBoxName();
      textInput.Tag = StringTable.GetString278();

      resources.ApplyResources(textLabel, StringTable.DurationLabelName());
      textLabel.Name = StringTable.DurationLabelName();

      AcceptButton = okButton;
      resources.ApplyResources(this, StringTable.FormResourceName());
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = cancelButton;
      Controls.Add(textInput);
      Controls.Add(textLabel);
      Controls.Add(numberInput);
      Controls.Add(numberLabel);
      Controls.Add(cancelButton);
      Controls.Add(okButton);
      Controls.Add(groupBox);
      FormBorderStyle = FormBorderStyle.FixedToolWindow;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = StringTable.ShowStorageFormName();
      ShowIcon = false;
      SizeGripStyle = SizeGripStyle.Hide;
      Load += new EventHandler(LoadData);
      ((System.ComponentModel.ISupportInitialize)numberInput).EndInit();
      groupBox.ResumeLayout(false);
      groupBox.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)indexInput).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }
  }


}
