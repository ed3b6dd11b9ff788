/*
 * Edits an event command of type 81 that shows rankings, whose settings are a number, a text and
 * two check boxes. EditRanking edits a deep copy of the given command, or a new command whose
 * argument under StringTable.nqk() is set to true; that is the same string as checkBox_Option1's
 * Tag. The controls load from the copy when the form loads and are saved into it only after OK;
 * cancelling returns null.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using GameData;
using Localization;
using App.Sheets.Translation;
using Dialogs;

namespace Creator
{
 /// <summary>
 /// Displays custom rankings
 /// </summary>
 public class EventCommandDialog_ShowRankings : Form {
  //
  // 変数
  //
  private GameMapEventCommand result;
  private IContainer components;
  private Button button_OK;
  private Button button_Cancel;
  private NumericInput numericInput_Value;
  private Label label1;
  private Label label2;
  private CheckBox checkBox_Option1;
  private TextBox textBox_Text;
  private CheckBox checkBox_Option2;

  //
  // インスタンス化
  //
  public EventCommandDialog_ShowRankings() {
   InitializeComponent();
  }

  public GameMapEventCommand EditRanking(GameMapEventCommand param = null) {
   this.result = param != null ? Helpers.DeepCloneMessage(param) : Helpers.SetArg(new GameMapEventCommand { type = 81 }, StringTable.nqk(), true);

   // ダイアログを表示
   if (ShowDialog() != DialogResult.OK) return null;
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
   // The command's stored values are applied here, after InitializeComponent has created every
   // control.
   ControlExtensions.LoadControlValues(this, result, null);
   Refresh();
  }

  public override void Refresh()
  {
   base.Refresh();
  }

  protected override void Dispose(bool disposing) {
   if (disposing && components != null) components.Dispose();
   base.Dispose(disposing);
  }

  private void InitializeComponent() {
   ComponentResourceManager resources = new ComponentResourceManager(typeof(EventCommandDialog_ShowRankings));
   button_OK = new Button();
   button_Cancel = new Button();
   label1 = new Label();
   label2 = new Label();
   checkBox_Option1 = new CheckBox();
   textBox_Text = new TextBox();
   numericInput_Value = new NumericInput();
   checkBox_Option2 = new CheckBox();
   ((ISupportInitialize)numericInput_Value).BeginInit();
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
   resources.ApplyResources(label1, StringTable.IntensityLabelName());
   label1.Name = StringTable.IntensityLabelName();
   resources.ApplyResources(label2, StringTable.DurationLabelName());
   label2.Name = StringTable.DurationLabelName();
   resources.ApplyResources(checkBox_Option1, StringTable.nql());
   checkBox_Option1.Name = StringTable.nql();
   checkBox_Option1.Tag = StringTable.nqk();
   checkBox_Option1.UseVisualStyleBackColor = true;
   resources.ApplyResources(textBox_Text, StringTable.nqm());
   textBox_Text.Name = StringTable.nqm();
   textBox_Text.Tag = StringTable.GetString278();
   resources.ApplyResources(numericInput_Value, StringTable.noo());
   numericInput_Value.Name = StringTable.noo();
   numericInput_Value.Tag = StringTable.GetString268();
   resources.ApplyResources(checkBox_Option2, StringTable.noh());
   checkBox_Option2.Name = StringTable.noh();
   checkBox_Option2.Tag = StringTable.noi();
   checkBox_Option2.UseVisualStyleBackColor = true;
   AcceptButton = button_OK;
   resources.ApplyResources(this, StringTable.FormResourceName());
   AutoScaleMode = AutoScaleMode.Font;
   CancelButton = button_Cancel;
   Controls.Add(checkBox_Option2);
   Controls.Add(textBox_Text);
   Controls.Add(checkBox_Option1);
   Controls.Add(label2);
   Controls.Add(numericInput_Value);
   Controls.Add(label1);
   Controls.Add(button_Cancel);
   Controls.Add(button_OK);
   FormBorderStyle = FormBorderStyle.FixedToolWindow;
   MaximizeBox = false;
   MinimizeBox = false;
   Name = StringTable.oed();
   ShowIcon = false;
   SizeGripStyle = SizeGripStyle.Hide;
   Load += OnLoad;
   ((ISupportInitialize)numericInput_Value).EndInit();
   ResumeLayout(false);
   PerformLayout();
  }
 }
}
