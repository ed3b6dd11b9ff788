/*
 * Edits one conditional event command in a modal dialog. ShowEventCommand either builds a new
 * command or takes a copy from Helpers.DeepCloneMessage, and stores it in editedCommand. It then
 * shows the form. On Load, the combos are filled from Project.instance data, and LoadControlValues
 * copies the command into the controls. UpdateControlStates then enables only the inputs that
 * belong to the checked condition radios. Every CheckedChanged handler calls UpdateControlStates
 * again. The variable-definition buttons open SetVariableDialog and then refill the variable
 * combos. Only on OK does SaveControlValues write the controls back into editedCommand, which is
 * then returned.
 */
using Actions;
using App.Sheets.Translation;
using Creator.Components;
using Dialogs;
using GameData;
using Localization;
using network;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Creator {
  public partial class EventCommandDialog_If : EventCommandDialogBase {
    /// <summary>
    /// Set by each ShowEventCommand call before the form loads and read only in
    /// EventCommandDialog_Load, where it decides what EventCombo lists.
    /// </summary>
    private bool MultipleOcurrence;

    public EventCommandDialog_If() {
      InitializeComponent();
      // Must follow InitializeComponent, because OtherDelimitedCombo is created there.
      OtherDelimitedCombo.Populate();
    }

    /// <summary>
    /// Returns the edited command on OK and null on Cancel. A null e yields a new command whose
    /// type is 7.
    /// </summary>
    public GameMapEventCommand ShowEventCommand(GameMapEventCommand e, bool mOcurrence = false) {
      GameMapEventCommand command;
      if (e == null) {
        command = new GameMapEventCommand();
        command.type = 7;
      }
      else {
        command = Helpers.DeepCloneMessage(e);
      }
      // Must be assigned before ShowDialog, because the Load handler reads editedCommand through
      // LoadControlValues.
      editedCommand = command;

      MultipleOcurrence = mOcurrence;

      if (ShowDialog() == DialogResult.OK) {
        // Runs after the modal loop ends. ShowDialog does not dispose the form, so the controls
        // still hold the user's values here.
        ControlExtensions.SaveControlValues(this, editedCommand, null);
        return editedCommand;
      }
      return null;
    }

    //OKボタンを押したとき
    private void DecisionButton_Click(object sender, EventArgs e) {
      // Setting DialogResult on a modal form closes it, and ShowDialog in ShowEventCommand then
      // returns OK.
      DialogResult = DialogResult.OK;
    }

    private void EventCommandDialog_Load(object sender, EventArgs e) {
      // Every combo is filled before LoadControlValues runs further down, so the stored selections
      // have items to match against.
      ControlExtensions.FillComboBox(ItemCombo, Project.instance.ProjectData.items.Select(x => { return new NameData<TGameItem>(x.name, x); }), true);
      ControlExtensions.FillComboBox(EquippedItemCombo, Project.instance.ProjectData.items.Select(x => { return new NameData<TGameItem>(x.name, x); }), true);
      ControlExtensions.FillComboBox(SkillCombo, Project.instance.ProjectData.skills.Select(x => { return new NameData<GameSkill>(x.name, x); }), true);
      ControlExtensions.FillComboBox(BuffCombo, Project.instance.ProjectData.buffs.Select(x => { return new NameData<GameBuff>(x.name, x); }), true);
      ControlExtensions.FillComboBox(OtherVariableCombo, Project.instance.ProjectData.variables.Select(x => { return new NameData<GameVariable>(x.name, x); }), true);
      ControlExtensions.FillComboBox(OtherItemCombo, Project.instance.ProjectData.items.Select(x => { return new NameData<TGameItem>(x.name, x); }), true);

      // With MultipleOcurrence set, EventCombo holds only the placeholder entry, whose value is
      // null. Otherwise the selected map's event names follow that placeholder at index 0. With no
      // selected map, EventCombo is left as it is.
      if (MultipleOcurrence) {
        List<NameData<string>> _temp = new List<NameData<string>>();

        _temp.Insert(0, new NameData<string>(StringTable.GetString999(), null));
        ControlExtensions.FillComboBox(EventCombo, _temp, false);
      }
      else if (Project.instance.selectedMap != null) {
        List<NameData<string>> _temp = Project.instance.selectedMap.GetEventNames();

        _temp.Insert(0, new NameData<string>(StringTable.GetString999(), null));
        ControlExtensions.FillComboBox(EventCombo, _temp, false);
      }

      RefreshVariableCombos();
      ControlExtensions.FillComboBox(JobCombo, Project.instance.ProjectData.jobs.Select(x => { return new NameData<GameJob>(x.name, x); }), true);

      // The order matters here. Values are loaded into the filled combos first. Refresh then
      // updates the target button text. UpdateControlStates runs last, so the enabled states match
      // the radios that were just loaded.
      ControlExtensions.LoadControlValues(this, editedCommand, null);
      Refresh();
      UpdateControlStates();
    }

    /// <summary>
    /// Fills the compared-variable and operand combos for each of the local, world and field
    /// scopes, taking both combos of a pair from the same list. Load uses the KeepIndex variant
    /// too. After a SetVariableDialog call the lists are rebuilt without dropping the current
    /// selection index.
    /// </summary>
    private void RefreshVariableCombos() {
      ControlExtensions.FillComboBoxKeepIndex(VariableCombo, Project.instance.ProjectData.variables.Select(x => { return new NameData<GameVariable>(x.name, x); }), true);
      ControlExtensions.FillComboBoxKeepIndex(VariableOperandCombo, Project.instance.ProjectData.variables.Select(x => { return new NameData<GameVariable>(x.name, x); }), true);
      ControlExtensions.FillComboBoxKeepIndex(WorldVariableCombo, Project.instance.ProjectData.worldVariables.Select(x => { return new NameData<GameVariable>(x.name, x); }), true);
      ControlExtensions.FillComboBoxKeepIndex(WorldVariableOperandCombo, Project.instance.ProjectData.worldVariables.Select(x => { return new NameData<GameVariable>(x.name, x); }), true);
      ControlExtensions.FillComboBoxKeepIndex(FieldVariableCombo, Project.instance.ProjectData.fieldVariables.Select(x => { return new NameData<GameVariable>(x.name, x); }), true);
      ControlExtensions.FillComboBoxKeepIndex(FieldVariableOperandCombo, Project.instance.ProjectData.fieldVariables.Select(x => { return new NameData<GameVariable>(x.name, x); }), true);
    }

    private void PlayerPage_Click(object sender, EventArgs e) {
    }

    private void VariableConditionRadioButton_CheckedChanged(object sender, EventArgs e) {
      UpdateControlStates();
    }

    /// <summary>
    /// Each top-level condition radio has GroupName null and Form scope. It enables its own
    /// sub-radios and combos. A value or operand input needs both the top radio and its sub-radio
    /// checked. For example, with VariableConditionRadioButton and VariableValueRadioButton
    /// checked, VariableValue is enabled and VariableOperandCombo is disabled. Unchecking
    /// VariableConditionRadioButton disables all six variable controls.
    /// </summary>
    public void UpdateControlStates() {
      VariableVariableRadioButton.Enabled = VariableConditionRadioButton.Checked;
      VariableValueRadioButton.Enabled = VariableConditionRadioButton.Checked;
      VariableCombo.Enabled = VariableConditionRadioButton.Checked;
      VariableMethodCombo.Enabled = VariableConditionRadioButton.Checked;
      VariableValue.Enabled = VariableConditionRadioButton.Checked && VariableValueRadioButton.Checked;
      VariableOperandCombo.Enabled = VariableConditionRadioButton.Checked && VariableVariableRadioButton.Checked;

      WorldVariableVariableRadioButton.Enabled = WorldVariableConditionRadioButton.Checked;
      WorldVariableValueRadioButton.Enabled = WorldVariableConditionRadioButton.Checked;
      WorldVariableCombo.Enabled = WorldVariableConditionRadioButton.Checked;
      WorldVariableMethodCombo.Enabled = WorldVariableConditionRadioButton.Checked;
      WorldVariableValue.Enabled = WorldVariableConditionRadioButton.Checked && WorldVariableValueRadioButton.Checked;
      WorldVariableOperandCombo.Enabled = WorldVariableConditionRadioButton.Checked && WorldVariableVariableRadioButton.Checked;

      FieldVariableVariableRadioButton.Enabled = FieldVariableConditionRadioButton.Checked;
      FieldVariableValueRadioButton.Enabled = FieldVariableConditionRadioButton.Checked;
      FieldVariableCombo.Enabled = FieldVariableConditionRadioButton.Checked;
      FieldVariableMethodCombo.Enabled = FieldVariableConditionRadioButton.Checked;
      FieldVariableValue.Enabled = FieldVariableConditionRadioButton.Checked && FieldVariableValueRadioButton.Checked;
      FieldVariableOperandCombo.Enabled = FieldVariableConditionRadioButton.Checked && FieldVariableVariableRadioButton.Checked;

      ExtraConditionCombo.Enabled = ExtraConditionRadioButton.Checked;
      ExtraConditionValueCombo.Enabled = ExtraConditionRadioButton.Checked;

      TimerMethodCombo.Enabled = TimerRadioButton.Checked;
      TimerSecondValue.Enabled = TimerRadioButton.Checked;
      TimerMinuteValue.Enabled = TimerRadioButton.Checked;

      // The player sub-radios follow PlayerConditionRadioButton alone. Each sub-radio's combo or
      // number also needs that sub-radio checked.
      ItemRadioButton.Enabled = PlayerConditionRadioButton.Checked;
      EquippedItemRadioButton.Enabled = PlayerConditionRadioButton.Checked;
      SkillRadioButton.Enabled = PlayerConditionRadioButton.Checked;
      LevelRadioButton.Enabled = PlayerConditionRadioButton.Checked;
      ItemCount.Enabled = ItemRadioButton.Checked && PlayerConditionRadioButton.Checked;
      ItemCombo.Enabled = ItemRadioButton.Checked && PlayerConditionRadioButton.Checked;
      EquippedItemCombo.Enabled = EquippedItemRadioButton.Checked && PlayerConditionRadioButton.Checked;
      SkillLevel.Enabled = SkillRadioButton.Checked && PlayerConditionRadioButton.Checked;
      SkillCombo.Enabled = SkillRadioButton.Checked && PlayerConditionRadioButton.Checked;
      LevelMethodCombo.Enabled = LevelRadioButton.Checked && PlayerConditionRadioButton.Checked;
      LevelValue.Enabled = LevelRadioButton.Checked && PlayerConditionRadioButton.Checked;
      JobRadioButton.Enabled = PlayerConditionRadioButton.Checked;
      JobCombo.Enabled = JobRadioButton.Checked && PlayerConditionRadioButton.Checked;
      BuffRadioButton.Enabled = PlayerConditionRadioButton.Checked;
      BuffCombo.Enabled = BuffRadioButton.Checked && PlayerConditionRadioButton.Checked;

      EventStateCombo.Enabled = EventConditionRadioButton.Checked;
      EventCombo.Enabled = EventConditionRadioButton.Checked;
      // MapOptionCombo and the controls on the other page are not set here. They keep whatever
      // enabled state the designer gave them.
      ScriptTextBox.Enabled = ScriptRadioButton.Checked;

      // The special condition is available only when the player condition is checked and the
      // project's gameType is 1. The combo copies the radio's Enabled, not its Checked, so it can
      // be enabled while that radio is unchecked.
      SpecialConditionRadioButton.Enabled = PlayerConditionRadioButton.Checked && Project.instance.ProjectData.gameType == 1;
      SpecialConditionCombo.Enabled = SpecialConditionRadioButton.Enabled;
    }

    private void NormalPage_Click(object sender, EventArgs e) {
    }

    private void VariableValueRadioButton_CheckedChanged(object sender, EventArgs e) {
      UpdateControlStates();
    }

    private void VariableVariableRadioButton_CheckedChanged(object sender, EventArgs e) {
      UpdateControlStates();
    }

    private void ExtraConditionRadioButton_CheckedChanged(object sender, EventArgs e) {
      UpdateControlStates();
    }

    private void TimerRadioButton_CheckedChanged(object sender, EventArgs e) {
      UpdateControlStates();
    }

    private void PlayerConditionRadioButton_CheckedChanged(object sender, EventArgs e) {
      UpdateControlStates();
    }

    private void ItemRadioButton_CheckedChanged(object sender, EventArgs e) {
      UpdateControlStates();
    }

    private void EquippedItemRadioButton_CheckedChanged(object sender, EventArgs e) {
      UpdateControlStates();
    }

    private void SkillRadioButton_CheckedChanged(object sender, EventArgs e) {
      UpdateControlStates();
    }

    private void LevelRadioButton_CheckedChanged(object sender, EventArgs e) {
      UpdateControlStates();
    }

    private void EventConditionRadioButton_CheckedChanged(object sender, EventArgs e) {
      UpdateControlStates();
    }

    private void ScriptRadioButton_CheckedChanged(object sender, EventArgs e) {
      UpdateControlStates();
    }

    private void WorldVariableConditionRadioButton_CheckedChanged(object sender, EventArgs e) {
      UpdateControlStates();
    }

    private void WorldVariableValueRadioButton_CheckedChanged(object sender, EventArgs e) {
      UpdateControlStates();
    }

    private void WorldVariableVariableRadioButton_CheckedChanged(object sender, EventArgs e) {
      UpdateControlStates();
    }

    private void FieldVariableRadioButton_CheckedChanged(object sender, EventArgs e) {
      UpdateControlStates();
    }

    /// <summary>
    /// OtherSetVariableButton is wired to this handler too. Both open the dialog for
    /// LoginStatus.Local. The refresh that follows does not refill OtherVariableCombo, which is
    /// filled only on Load.
    /// </summary>
    private void SetVariableButton_Click(object sender, EventArgs e) {
      new SetVariableDialog().ShowForScope(LoginStatus.Local);
      RefreshVariableCombos();
    }

    /// <summary>
    /// The world and field buttons differ only in the scope passed to ShowForScope. Each of them
    /// refreshes all six variable combos afterwards.
    /// </summary>
    private void SetWorldVariableButton_Click(object sender, EventArgs e) {
      new SetVariableDialog().ShowForScope(LoginStatus.World);
      RefreshVariableCombos();
    }

    private void SetFieldVariableButton_Click(object sender, EventArgs e) {
      new SetVariableDialog().ShowForScope(LoginStatus.Field);
      RefreshVariableCombos();
    }

    private void JobRadioButton_CheckedChanged(object sender, EventArgs e) {
      UpdateControlStates();
    }

    /// <summary>
    /// Shared by BuffRadioButton and SpecialConditionRadioButton.
    /// </summary>
    private void PlayerOptionRadioButton_CheckedChanged(object sender, EventArgs e) {
      UpdateControlStates();
    }

    /// <summary>
    /// Target selection is handled by the base class's SelectTargetPlayers.
    /// </summary>
    private void TargetPlayersButton_Click(object sender, EventArgs e) {
      SelectTargetPlayers();
    }

    /// <summary>
    /// Besides repainting, keeps TargetPlayersButton's text in step through the base class's
    /// UpdateTargetButtonText. Load calls it after the values are loaded.
    /// </summary>
    public override void Refresh() {
      base.Refresh();
      UpdateTargetButtonText(TargetPlayersButton, null);
    }
  }
}
