/*
 * Edits a command of type 89: EditCommand copies or creates the command, and on OK saves control
 * values into it and returns it, otherwise null. On Load the map, character, job and variable
 * combos are filled, then values are loaded from the command. The three position buttons open a
 * teleport picker on the selected map and store the picked X and Y as command args directly.
 * Refresh then relabels the buttons and reapplies the enabled states. Radios choose among map,
 * single position and range, and between a fixed value and a variable.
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
  public class EventCommandDialog_SpawnPet : Form
  {

    private GameMapEventCommand command;

    private System.ComponentModel.IContainer components;
    private Label characterLabel;
    private ComboBox characterCombo;
    private Button cancelButton;
    private Button okButton;
    private GroupBox locationGroupBox;
    private Button thirdPositionButton;
    private Button secondPositionButton;
    private RadioButton rangeRadio;
    private ComboBox mapCombo;
    private Button positionButton;
    private RadioButton positionRadio;
    private RadioButton mapRadio;
    private Label jobLabel;
    private ComboBox jobCombo;
    private GroupBox characterGroupBox;
    private NumericInput valueInput;
    private GroupBox variableGroupBox;
    private ComboBox variableCombo;
    private RadioButton variableRadio;
    private RadioButton valueRadio;
    private Button addVariableButton;




    public EventCommandDialog_SpawnPet()
    {
      InitializeComponent();
    }




    public GameMapEventCommand EditCommand(GameMapEventCommand data = null)
    {
      command = data != null ? Helpers.DeepCloneMessage(data) : new GameMapEventCommand { type = 89 };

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
      // combo
      var ncset = Project.instance.selectedMap.GetEventNames();
      // Two fixed entries go ahead of the event names: the no-map entry at index 0 with a null
      // value, then the current-map entry at index 1.
      ncset.Insert(0, new NameData<string>(StringTable.NoMapText(), null));
      ncset.Insert(1, new NameData<string>(StringTable.CurrentMapText(), StringTable.GetString229()));
      ControlExtensions.FillComboBox(mapCombo, ncset, false);

      // chara
      var nch = Project.instance.ProjectData.characters.Select((x) => new NameData<GameCharacter>(x.name, x));
      ControlExtensions.FillComboBox(characterCombo, nch, true);

      var njb = Project.instance.ProjectData.jobs.Select((x) => new NameData<GameJob>(x.name, x));
      ControlExtensions.FillComboBox(jobCombo, njb, true);

      // Position labels come from command args, not controls, so Refresh can run before
      // LoadControlValues. LoadData() fills the variable combo before values are loaded, so a
      // stored variable can be selected.
      Refresh();
      LoadData();
      ControlExtensions.LoadControlValues(this, command, null);
    }

    private void OnClickTele(object sender, EventArgs e)
    {
      var mp = new EventTeleportDIalog();
      // The stored X and Y, or -1 when unset, are handed to the picker; the selected map's id is
      // passed both as the map to show and as the last argument.
      var result = mp.ShowAt(Project.instance.selectedMap.Id, Helpers.GetArg<int>(command, StringTable.GetString252(), -1), Helpers.GetArg<int>(command, StringTable.GetString253(), -1), Project.instance.selectedMap.Id);
      // On a null result the stored position is left as it was.
      if (result != null)
      {
        // The pick is stored in command at once, not through SaveControlValues; it reaches the
        // caller only if the dialog later ends with OK.
        Helpers.SetArg<int>(command, StringTable.GetString252(), result.Value.Value.X);
        Helpers.SetArg<int>(command, StringTable.GetString253(), result.Value.Value.Y);
      }

      // for button display.
      Refresh();
    }

    public override void Refresh()
    {
      base.Refresh();

      var a1 = Helpers.GetArg(command, StringTable.GetString252(), -1);
      var a2 = Helpers.GetArg(command, StringTable.GetString253(), -1);
      // Only X decides whether a position is shown: X = -1 gives the unset text, while X = 3, Y =
      // 5 formats 3 and 5; an X of 0 counts as set.
      positionButton.Text = (a1 >= 0) ? string.Format(StringTable.PositionFormat(), a1, a2) : StringTable.UnsetPositionText();

      var ap1 = Helpers.GetArg(command, StringTable.SecondPositionXKey(), -1);
      var ap2 = Helpers.GetArg(command, StringTable.SecondPositionYKey(), -1);
      secondPositionButton.Text = (ap1 >= 0) ? string.Format(StringTable.PositionFormat(), ap1, ap2) : StringTable.UnsetPositionText();

      var ap12 = Helpers.GetArg(command, StringTable.ThirdPositionXKey(), -1);
      var ap22 = Helpers.GetArg(command, StringTable.ThirdPositionYKey(), -1);
      thirdPositionButton.Text = (ap12 >= 0) ? string.Format(StringTable.PositionFormat(), ap12, ap22) : StringTable.UnsetPositionText();

      UpdateControlStates();
    }

    private void OnClickSelect(object sender, EventArgs e)
    {
      UpdateControlStates();
    }

    private void OnClickSpecify(object sender, EventArgs e)
    {
      UpdateControlStates();
    }

    private void OnToggleVariable(object sender, EventArgs e)
    {
      UpdateControlStates();
    }

    private void OnClickAdd(object sender, EventArgs e)
    {
      // variableCombo is reloaded after ShowForScope returns, so variables added there appear in
      // the list.
      new SetVariableDialog().ShowForScope(0);
      LoadData();
    }

    private void LoadData()
    {
      // Used at load and after adding a variable; each project variable becomes a name/value
      // entry.
      ControlExtensions.FillComboBoxKeepIndex<GameVariable>(variableCombo, Project.instance.ProjectData.variables.Select((x) => new NameData<GameVariable>(x.name, x)), true);
    }


    /// <summary>
    /// 入力切替.
    /// </summary>
    public void UpdateControlStates()
    {
      variableCombo.Enabled = variableRadio.Checked;
      valueInput.Enabled = valueRadio.Checked;

      // The range radio enables the second and third position buttons together, while the position
      // radio enables only the first.
      mapCombo.Enabled = mapRadio.Checked;
      positionButton.Enabled = positionRadio.Checked;
      secondPositionButton.Enabled = rangeRadio.Checked;
      thirdPositionButton.Enabled = rangeRadio.Checked;
    }

    /// <summary>
    /// Same flow as OnClickTele, but reads and writes the second position's X and Y keys.
    /// </summary>
    private void OnClickTele2(object sender, EventArgs e)
    {
      var mp = new EventTeleportDIalog();
      var result = mp.ShowAt(Project.instance.selectedMap.Id, Helpers.GetArg<int>(command, StringTable.SecondPositionXKey(), -1), Helpers.GetArg<int>(command, StringTable.SecondPositionYKey(), -1), Project.instance.selectedMap.Id);
      if (result != null)
      {
        Helpers.SetArg<int>(command, StringTable.SecondPositionXKey(), result.Value.Value.X);
        Helpers.SetArg<int>(command, StringTable.SecondPositionYKey(), result.Value.Value.Y);
      }

      // for button display.
      Refresh();
    }

    /// <summary>
    /// Same flow again for the third position, which is enabled together with the second by the
    /// range radio.
    /// </summary>
    private void OnClickTele3(object sender, EventArgs e)
    {
      var mp = new EventTeleportDIalog();
      var result = mp.ShowAt(Project.instance.selectedMap.Id, Helpers.GetArg<int>(command, StringTable.ThirdPositionXKey(), -1), Helpers.GetArg<int>(command, StringTable.ThirdPositionYKey(), -1), Project.instance.selectedMap.Id);
      if (result != null)
      {
        Helpers.SetArg<int>(command, StringTable.ThirdPositionXKey(), result.Value.Value.X);
        Helpers.SetArg<int>(command, StringTable.ThirdPositionYKey(), result.Value.Value.Y);
      }

      // for button display.
      Refresh();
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
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(EventCommandDialog_SpawnPet));
      characterLabel = new Label();
      characterCombo = new ComboBox();
      cancelButton = new Button();
      okButton = new Button();
      locationGroupBox = new GroupBox();
      thirdPositionButton = new Button();
      secondPositionButton = new Button();
      rangeRadio = new RadioButton();
      mapCombo = new ComboBox();
      positionButton = new Button();
      positionRadio = new RadioButton();
      mapRadio = new RadioButton();
      jobLabel = new Label();
      jobCombo = new ComboBox();
      characterGroupBox = new GroupBox();
      variableGroupBox = new GroupBox();
      addVariableButton = new Button();
      variableRadio = new RadioButton();
      valueRadio = new RadioButton();
      variableCombo = new ComboBox();
      valueInput = new NumericInput();
      locationGroupBox.SuspendLayout();
      characterGroupBox.SuspendLayout();
      variableGroupBox.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)valueInput).BeginInit();
      SuspendLayout();

      resources.ApplyResources(characterLabel, StringTable.IntensityLabelName());
      characterLabel.Name = StringTable.IntensityLabelName();

      characterCombo.DropDownStyle = ComboBoxStyle.DropDownList;
      characterCombo.FormattingEnabled = true;
      resources.ApplyResources(characterCombo, StringTable.CharacterComboName());
      characterCombo.Name = StringTable.CharacterComboName();
      characterCombo.Tag = StringTable.GetString272();

      resources.ApplyResources(cancelButton, StringTable.CancelButtonName());
      cancelButton.DialogResult = DialogResult.Cancel;
      cancelButton.Name = StringTable.CancelButtonName();
      cancelButton.UseVisualStyleBackColor = true;

      resources.ApplyResources(okButton, StringTable.OkButtonName());
      okButton.DialogResult = DialogResult.OK;
      okButton.Name = StringTable.OkButtonName();
      okButton.UseVisualStyleBackColor = true;
      okButton.Click += new EventHandler(OnOkClick);

      locationGroupBox.Controls.Add(thirdPositionButton);
      locationGroupBox.Controls.Add(secondPositionButton);
      locationGroupBox.Controls.Add(rangeRadio);
      locationGroupBox.Controls.Add(mapCombo);
      locationGroupBox.Controls.Add(positionButton);
      locationGroupBox.Controls.Add(positionRadio);
      locationGroupBox.Controls.Add(mapRadio);
      resources.ApplyResources(locationGroupBox, StringTable.GroupBoxName());
      locationGroupBox.Name = StringTable.GroupBoxName();
      locationGroupBox.TabStop = false;

      resources.ApplyResources(thirdPositionButton, StringTable.ThirdPositionButtonName());
      thirdPositionButton.Name = StringTable.ThirdPositionButtonName();
      thirdPositionButton.UseVisualStyleBackColor = true;
      thirdPositionButton.Click += new EventHandler(OnClickTele3);

      resources.ApplyResources(secondPositionButton, StringTable.SecondPositionButtonName());
      secondPositionButton.Name = StringTable.SecondPositionButtonName();
      secondPositionButton.UseVisualStyleBackColor = true;
      secondPositionButton.Click += new EventHandler(OnClickTele2);

      resources.ApplyResources(rangeRadio, StringTable.RangeRadioName());
      rangeRadio.Name = StringTable.RangeRadioName();
      rangeRadio.TabStop = true;
      rangeRadio.Tag = StringTable.RangeRadioTag();
      rangeRadio.UseVisualStyleBackColor = true;

      mapCombo.DropDownStyle = ComboBoxStyle.DropDownList;
      mapCombo.FormattingEnabled = true;
      resources.ApplyResources(mapCombo, StringTable.MapComboName());
      mapCombo.Name = StringTable.MapComboName();
      mapCombo.Tag = StringTable.MapComboTag();

      resources.ApplyResources(positionButton, StringTable.PositionButtonName());
      positionButton.Name = StringTable.PositionButtonName();
      positionButton.UseVisualStyleBackColor = true;
      positionButton.Click += new EventHandler(OnClickTele);

      resources.ApplyResources(positionRadio, StringTable.PositionRadioName());
      positionRadio.Name = StringTable.PositionRadioName();
      positionRadio.TabStop = true;
      positionRadio.Tag = StringTable.PositionRadioTag();
      positionRadio.UseVisualStyleBackColor = true;
      positionRadio.CheckedChanged += new EventHandler(OnClickSpecify);

      resources.ApplyResources(mapRadio, StringTable.DefaultRadioName());
      mapRadio.Checked = true;
      mapRadio.Name = StringTable.DefaultRadioName();
      mapRadio.TabStop = true;
      mapRadio.Tag = StringTable.MapRadioTag();
      mapRadio.UseVisualStyleBackColor = true;
      mapRadio.CheckedChanged += new EventHandler(OnClickSelect);

      resources.ApplyResources(jobLabel, StringTable.DurationLabelName());
      jobLabel.Name = StringTable.DurationLabelName();

      jobCombo.DropDownStyle = ComboBoxStyle.DropDownList;
      jobCombo.FormattingEnabled = true;
      resources.ApplyResources(jobCombo, StringTable.JobComboName());
      jobCombo.Name = StringTable.JobComboName();
      jobCombo.Tag = StringTable.GetString258();

      characterGroupBox.Controls.Add(characterLabel);
      characterGroupBox.Controls.Add(jobLabel);
      characterGroupBox.Controls.Add(characterCombo);
      characterGroupBox.Controls.Add(jobCombo);
      resources.ApplyResources(characterGroupBox, StringTable.CharacterGroupBoxName());
      characterGroupBox.Name = StringTable.CharacterGroupBoxName();
      characterGroupBox.TabStop = false;

      variableGroupBox.Controls.Add(addVariableButton);
      variableGroupBox.Controls.Add(variableRadio);
      variableGroupBox.Controls.Add(valueRadio);
      variableGroupBox.Controls.Add(variableCombo);
      variableGroupBox.Controls.Add(valueInput);
      resources.ApplyResources(variableGroupBox, StringTable.VariableGroupBoxName());
      variableGroupBox.Name = StringTable.VariableGroupBoxName();
      variableGroupBox.TabStop = false;

      resources.ApplyResources(addVariableButton, StringTable.AddVariableButtonName());
      addVariableButton.Name = StringTable.AddVariableButtonName();
      addVariableButton.UseVisualStyleBackColor = true;
      addVariableButton.Click += new EventHandler(OnClickAdd);

      resources.ApplyResources(variableRadio, StringTable.SecondRadioName());
      variableRadio.Name = StringTable.SecondRadioName();
      variableRadio.TabStop = true;
      variableRadio.Tag = StringTable.VariableRadioTag();
      variableRadio.UseVisualStyleBackColor = true;
      variableRadio.CheckedChanged += new EventHandler(OnToggleVariable);

      resources.ApplyResources(valueRadio, StringTable.ValueRadioName());
      valueRadio.Checked = true;
      valueRadio.Name = StringTable.ValueRadioName();
      valueRadio.TabStop = true;
      valueRadio.Tag = StringTable.ValueRadioTag();
      valueRadio.UseVisualStyleBackColor = true;
      valueRadio.CheckedChanged += new EventHandler(OnToggleVariable);

      variableCombo.DropDownStyle = ComboBoxStyle.DropDownList;
      resources.ApplyResources(variableCombo, StringTable.VariableComboName());
      variableCombo.FormattingEnabled = true;
      variableCombo.Name = StringTable.VariableComboName();
      variableCombo.Tag = StringTable.GetString178();

      resources.ApplyResources(valueInput, StringTable.ValueInputName());
      valueInput.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
      valueInput.Name = StringTable.ValueInputName();
      valueInput.Tag = StringTable.GetString273();

      resources.ApplyResources(this, StringTable.FormResourceName());
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(variableGroupBox);
      Controls.Add(characterGroupBox);
      Controls.Add(cancelButton);
      Controls.Add(okButton);
      Controls.Add(locationGroupBox);
      FormBorderStyle = FormBorderStyle.FixedToolWindow;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = StringTable.SpawnPetFormName();
      SizeGripStyle = SizeGripStyle.Hide;
      Load += new EventHandler(LoadData);
      locationGroupBox.ResumeLayout(false);
      locationGroupBox.PerformLayout();
      characterGroupBox.ResumeLayout(false);
      characterGroupBox.PerformLayout();
      variableGroupBox.ResumeLayout(false);
      variableGroupBox.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)valueInput).EndInit();
      ResumeLayout(false);
    }
  }


}
