/*
 * A dialog that creates or edits an ADD_DAMAGE event command held in the inherited editedCommand
 * field. ShowDamageDialog sets that field before showing the form, because the Load handler,
 * Refresh and the player-selection code all read it. Load fills the variable list, copies the
 * command into the controls through LoadControlValues, and then calls Refresh. Refresh enables the
 * player-list button only for battle games and sets its caption from the current targets. The Edit
 * Players click rewrites targetPlayerSelector directly and refreshes. OK saves the controls onto
 * the command and returns it, while Cancel returns null.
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
  /// <summary>
  /// Command to add damage.
  /// </summary>
  public class EventCommandDialog_AddDamage : EventCommandDialogBase
  {  
    private System.ComponentModel.IContainer components = null;
    private Button okButton;
    private Button cancelButton;
    private Label label1;
    private NumericInput amount;
    private ComboBox inVariable;
    private RadioButton radioButton1;
    private RadioButton radioButton2;
    private Button editPlayerList;
    private Label label2;

    /// <summary>
    /// Initializes a new instance of the <see cref="EventCommandDialog_AddDamage"/> class.
    /// </summary>
    public EventCommandDialog_AddDamage() { this.InitializeComponent(); }

    /// <summary>
    /// window is the command to edit, or null to create a new one; the caller's object is never
    /// modified.
    /// </summary>
    public GameMapEventCommand ShowDamageDialog(GameMapEventCommand window)
    {
    
      if (window == null)
      {
        // A new command gets only its type here; its other fields come from the controls when OK
        // is pressed.
        editedCommand = new GameMapEventCommand();
        editedCommand.type = EventType.ADD_DAMAGE;
      }
      else
      {
        editedCommand = Helpers.DeepCloneMessage(window);
      }

      if (ShowDialog() == DialogResult.OK)
      {
        // Targets chosen with Edit Players are already stored on editedCommand, so this step adds
        // only the values held in the form's controls.
        ControlExtensions.SaveControlValues(this, editedCommand, null);


        return editedCommand;
      }

      return null;
    }

    /// <summary>
    /// Event that occurs when the window is loaded.
    /// </summary>
    /// <param name="Sender">Sender is normally the object that calls this event.</param>
    /// <param name="e">EventArgs provided for each event type.</param>
    private void EventCommandDialog_AddDamage_Load(object Sender, EventArgs e)
    {
      // populate the variables combo box with the variables
      ControlExtensions.FillComboBox(inVariable, Project.instance.ProjectData.variables.Select(item => new NameData<GameVariable>(item.name, item)), true);

      // sets the form's controls from the command data for potential editing.
      ControlExtensions.LoadControlValues(this, editedCommand, null);
      // The refresh runs after loading so that the button caption reflects the loaded target list.
      this.Refresh();
    }

    /// <summary>
    /// Event that is occurs when the window is refreshed/updated.
    /// </summary>
    public override void Refresh()
    {
      base.Refresh();
      // Outside battle games the button is disabled, but its caption is still updated on the next
      // line.
      editPlayerList.Enabled = (Project.instance.ProjectData.gameType == GameType.BATTLE);
      UpdateTargetButtonText(editPlayerList);
    }

    /// <summary>
    /// Event that is occured when "Edit Player..." is clicked and it resets the target player selector.
    /// </summary>
    /// <param name="Sender">Sender is normally the object that calls this event.</param>
    /// <param name="e">EventArgs provided for each event type.</param>
    private void editPlayerList_Click(object Sender, EventArgs e) => SelectTargetPlayers();

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// The amount input accepts 1 to int.MaxValue and starts at 1. radioButton2 starts checked, and
    /// Enter triggers okButton.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventCommandDialog_AddDamage));
      this.okButton = new Button();
      this.cancelButton = new Button();
      this.label1 = new Label();
      this.amount = new NumericInput();
      this.inVariable = new ComboBox();
      this.radioButton1 = new RadioButton();
      this.radioButton2 = new RadioButton();
      this.editPlayerList = new Button();
      this.label2 = new Label();
      ((System.ComponentModel.ISupportInitialize)(this.amount)).BeginInit();
      this.SuspendLayout();
      // 
      // okButton
      // 
      resources.ApplyResources(this.okButton, StringTable.OkButtonName());
      this.okButton.DialogResult = DialogResult.OK;
      this.okButton.Name = StringTable.OkButtonName();
      this.okButton.UseVisualStyleBackColor = true;
      // 
      // cancelButton
      // 
      resources.ApplyResources(this.cancelButton, StringTable.CancelButtonName());
      this.cancelButton.DialogResult = DialogResult.Cancel;
      this.cancelButton.Name = StringTable.CancelButtonName();
      this.cancelButton.UseVisualStyleBackColor = true;
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, StringTable.DurationLabelName());
      this.label1.Name = StringTable.DurationLabelName();
      // 
      // amount
      // 
      resources.ApplyResources(this.amount, StringTable.AmountInputName());
      this.amount.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
      this.amount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.amount.Name = StringTable.AmountInputName();
      this.amount.Tag = StringTable.GetString202();
      this.amount.Value = new decimal(new int[] { 1, 0, 0, 0 });
      // 
      // inVariable
      // 
      this.inVariable.DropDownStyle = ComboBoxStyle.DropDownList;
      this.inVariable.FormattingEnabled = true;
      resources.ApplyResources(this.inVariable, StringTable.GetString222());
      this.inVariable.Name = StringTable.GetString222();
      this.inVariable.Tag = StringTable.GetString220();
      // 
      // radioButton1
      // 
      resources.ApplyResources(this.radioButton1, StringTable.SecondOptionName());
      this.radioButton1.Name = StringTable.SecondOptionName();
      this.radioButton1.TabStop = true;
      this.radioButton1.Tag = StringTable.SecondWeatherTag();
      this.radioButton1.UseVisualStyleBackColor = true;
      // 
      // radioButton2
      // 
      resources.ApplyResources(this.radioButton2, StringTable.DefaultOptionName());
      this.radioButton2.Checked = true;
      this.radioButton2.Name = StringTable.DefaultOptionName();
      this.radioButton2.TabStop = true;
      this.radioButton2.Tag = StringTable.DefaultWeatherTag();
      this.radioButton2.UseVisualStyleBackColor = true;
      // 
      // editPlayerList
      // 
      resources.ApplyResources(this.editPlayerList, StringTable.EditPlayersButtonName());
      this.editPlayerList.Name = StringTable.EditPlayersButtonName();
      this.editPlayerList.UseVisualStyleBackColor = true;
      this.editPlayerList.Click += new EventHandler(this.editPlayerList_Click);
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, StringTable.TargetLabelName());
      this.label2.Name = StringTable.TargetLabelName();
      // 
      // EventCommandDialog_AddDamage
      // 
      this.AcceptButton = this.okButton;
      resources.ApplyResources(this, StringTable.FormResourceName());
      this.AutoScaleMode = AutoScaleMode.Font;
      this.CancelButton = this.cancelButton;
      this.Controls.Add(this.editPlayerList);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.inVariable);
      this.Controls.Add(this.radioButton1);
      this.Controls.Add(this.radioButton2);
      this.Controls.Add(this.amount);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.okButton);
      this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = StringTable.DamageFormName();
      this.ShowIcon = false;
      this.SizeGripStyle = SizeGripStyle.Hide;
      this.Load += new EventHandler(this.EventCommandDialog_AddDamage_Load);
      ((System.ComponentModel.ISupportInitialize)(this.amount)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
