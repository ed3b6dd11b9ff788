/*
 * Edits a GameMapEventCommand in a modal form. EditOption prepares a working command, the Load
 * handler fills the combo box and copies that command's values into the controls, and on OK the
 * control values are saved into a command that is returned; Cancel yields null. The help label
 * opens a help URL chosen by UI language.
 */
using System;
using System.Windows.Forms;
using Localization;
using GameData;
using Dialogs;
using App.Sheets.Translation;

namespace Creator
{
	/// <summary>オプション追加ダイアログ。</summary>
	public class DatabaseDialog_AddOption : Form
	{
		/// <summary>
		/// Working command read by the Load handler; EditOption sets it before ShowDialog raises
		/// Load.
		/// </summary>
		private GameMapEventCommand command;
		private System.ComponentModel.IContainer components;
		private Button cancelButton;
		private Button okButton;
		private GroupBox groupBox;
		private NumericInput firstValueInput;
		private AdvancedRadioButton optionRadio;
		private Label secondLabel;
		private DelimitedComboBox optionComboBox;
		private NumericInput secondValueInput;
		private AdvancedRadioButton valueRadio;
		private Label firstLabel;
		private NumericInput extraValueInput;
		private Label extraLabel;
		private RadioButtonGroup modeGroup;
		private ToolTip toolTip;
		private Label helpLabel;
		private AdvancedRadioButton firstModeRadio;
		private AdvancedRadioButton secondModeRadio;
		
		public DatabaseDialog_AddOption()
		{
			InitializeComponent();
		}

		
		private void DatabaseDialog_AddOption_Load(object obj, EventArgs ea)
		{
			optionComboBox.Populate();
			ControlExtensions.LoadControlValues(this, command, null);
		}

		
		public GameMapEventCommand EditOption(GameMapEventCommand value)
		{
			// Controls are loaded from a clone, so a cancelled dialog leaves the caller's command
			// untouched; null input starts from a new command.
			command = value != null ? Helpers.DeepCloneMessage(value) : new GameMapEventCommand();
			Helpers.SetArg(command, StringTable.GetString18(), StringTable.GetString351());
			if (ShowDialog() == DialogResult.OK)
			{
				if (value != null)
				{
					// With an existing command, OK saves into the caller's original object rather
					// than the clone, so it is changed in place and also returned.
					command = value;
				}
				ControlExtensions.SaveControlValues(this, command, null);
				return command;
			}
			return null;
		}

		
		private void helpLabel_Click(object obj, EventArgs ea)
		{
			// Any language other than the two compared codes opens the default help URL.
			string a = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToLower();
			if (a == StringTable.HelpLanguageCode1())
			{
				System.Diagnostics.Process.Start(StringTable.ouu(), StringTable.HelpUrl1());
				return;
			}
			if (a == StringTable.HelpLanguageCode2())
			{
				System.Diagnostics.Process.Start(StringTable.ouu(), StringTable.HelpUrl2());
				return;
			}
			System.Diagnostics.Process.Start(StringTable.ouu(), StringTable.DefaultHelpUrl());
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
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(DatabaseDialog_AddOption));
			cancelButton = new Button();
			okButton = new Button();
			groupBox = new GroupBox();
			firstLabel = new Label();
			secondLabel = new Label();
			extraLabel = new Label();
			toolTip = new ToolTip(components);
			modeGroup = new RadioButtonGroup();
			helpLabel = new Label();
			firstModeRadio = new AdvancedRadioButton();
			secondModeRadio = new AdvancedRadioButton();
			firstValueInput = new NumericInput();
			optionRadio = new AdvancedRadioButton();
			optionComboBox = new DelimitedComboBox();
			secondValueInput = new NumericInput();
			valueRadio = new AdvancedRadioButton();
			extraValueInput = new NumericInput();
			groupBox.SuspendLayout();
			modeGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) firstValueInput).BeginInit();
			((System.ComponentModel.ISupportInitialize) secondValueInput).BeginInit();
			((System.ComponentModel.ISupportInitialize) extraValueInput).BeginInit();
			SuspendLayout();
			resources.ApplyResources(cancelButton, StringTable.CancelButtonName());
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Name = StringTable.CancelButtonName();
			cancelButton.UseVisualStyleBackColor = true;
			resources.ApplyResources(okButton, StringTable.OkButtonName());
			okButton.DialogResult = DialogResult.OK;
			okButton.Name = StringTable.OkButtonName();
			okButton.UseVisualStyleBackColor = true;
			resources.ApplyResources(groupBox, StringTable.GroupBoxName());
			groupBox.Controls.Add(firstLabel);
			groupBox.Controls.Add(firstValueInput);
			groupBox.Controls.Add(optionRadio);
			groupBox.Controls.Add(secondLabel);
			groupBox.Controls.Add(optionComboBox);
			groupBox.Controls.Add(secondValueInput);
			groupBox.Controls.Add(valueRadio);
			groupBox.Name = StringTable.GroupBoxName();
			groupBox.TabStop = false;
			resources.ApplyResources(firstLabel, StringTable.ScaleLabelName());
			firstLabel.Name = StringTable.ScaleLabelName();
			resources.ApplyResources(secondLabel, StringTable.IntensityLabelName());
			secondLabel.Name = StringTable.IntensityLabelName();
			resources.ApplyResources(extraLabel, StringTable.ExtraLabelName());
			extraLabel.Name = StringTable.ExtraLabelName();
			modeGroup.Controls.Add(helpLabel);
			modeGroup.Controls.Add(firstModeRadio);
			modeGroup.Controls.Add(secondModeRadio);
			resources.ApplyResources(modeGroup, StringTable.ModeGroupName());
			modeGroup.Name = StringTable.ModeGroupName();
			modeGroup.Selected = 0;
			modeGroup.TabStop = false;
			resources.ApplyResources(helpLabel, StringTable.DurationLabelName());
			helpLabel.BorderStyle = BorderStyle.FixedSingle;
			helpLabel.ForeColor = System.Drawing.SystemColors.HotTrack;
			helpLabel.Name = StringTable.DurationLabelName();
			toolTip.SetToolTip(helpLabel, resources.GetString(StringTable.HelpLabelToolTipKey()));
			helpLabel.Click += helpLabel_Click;
			resources.ApplyResources(firstModeRadio, StringTable.FirstModeRadioName());
			firstModeRadio.Checked = true;
			firstModeRadio.CheckState = CheckState.Checked;
			firstModeRadio.GroupName = null;
			firstModeRadio.Name = StringTable.FirstModeRadioName();
			firstModeRadio.Tag = StringTable.FirstModeRadioTag();
			firstModeRadio.UseVisualStyleBackColor = true;
			resources.ApplyResources(secondModeRadio, StringTable.SecondModeRadioName());
			secondModeRadio.GroupName = null;
			secondModeRadio.Name = StringTable.SecondModeRadioName();
			secondModeRadio.Tag = StringTable.SecondModeRadioTag();
			secondModeRadio.UseVisualStyleBackColor = true;
			firstValueInput.DecimalPlaces = 2;
			resources.ApplyResources(firstValueInput, StringTable.FirstValueInputName());
			firstValueInput.Maximum = new decimal(new int[] {10000000, 0, 0, 0});
			firstValueInput.Minimum = new decimal(new int[] {10000000, 0, 0, int.MinValue});
			firstValueInput.Name = StringTable.FirstValueInputName();
			firstValueInput.Tag = StringTable.GetString129();
			resources.ApplyResources(optionRadio, StringTable.OptionRadioName());
			optionRadio.GroupName = StringTable.OptionGroupName();
			optionRadio.Name = StringTable.OptionRadioName();
			optionRadio.Tag = StringTable.OptionRadioTag();
			optionRadio.UseVisualStyleBackColor = true;
			optionComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			optionComboBox.FormattingEnabled = true;
			optionComboBox.Items.AddRange(new object[]
				{
					resources.GetString(StringTable.OptionItemKey01()), resources.GetString(StringTable.OptionItemKey02()),
					resources.GetString(StringTable.OptionItemKey03()), resources.GetString(StringTable.OptionItemKey04()),
					resources.GetString(StringTable.OptionItemKey05()), resources.GetString(StringTable.OptionItemKey06()),
					resources.GetString(StringTable.OptionItemKey07()), resources.GetString(StringTable.OptionItemKey08()),
					resources.GetString(StringTable.OptionItemKey09()), resources.GetString(StringTable.OptionItemKey10()),
					resources.GetString(StringTable.OptionItemKey11()), resources.GetString(StringTable.OptionItemKey12()),
					resources.GetString(StringTable.OptionItemKey13()), resources.GetString(StringTable.OptionItemKey14()),
					resources.GetString(StringTable.OptionItemKey15()), resources.GetString(StringTable.OptionItemKey16()),
					resources.GetString(StringTable.OptionItemKey17()), resources.GetString(StringTable.OptionItemKey18()),
					resources.GetString(StringTable.OptionItemKey19()), resources.GetString(StringTable.OptionItemKey20()),
					resources.GetString(StringTable.OptionItemKey21()), resources.GetString(StringTable.OptionItemKey22()),
					resources.GetString(StringTable.OptionItemKey23()), resources.GetString(StringTable.OptionItemKey24()),
					resources.GetString(StringTable.OptionItemKey25()), resources.GetString(StringTable.OptionItemKey26()),
					resources.GetString(StringTable.OptionItemKey27()), resources.GetString(StringTable.OptionItemKey28()),
					resources.GetString(StringTable.OptionItemKey29()), resources.GetString(StringTable.OptionItemKey30()),
					resources.GetString(StringTable.OptionItemKey31()), resources.GetString(StringTable.OptionItemKey32()),
					resources.GetString(StringTable.OptionItemKey33()), resources.GetString(StringTable.OptionItemKey34()),
					resources.GetString(StringTable.OptionItemKey35()), resources.GetString(StringTable.OptionItemKey36()),
					resources.GetString(StringTable.OptionItemKey37()), resources.GetString(StringTable.OptionItemKey38()),
					resources.GetString(StringTable.OptionItemKey39()), resources.GetString(StringTable.OptionItemKey40())
				});
			resources.ApplyResources(optionComboBox, StringTable.OptionComboBoxName());
			optionComboBox.Name = StringTable.OptionComboBoxName();
			optionComboBox.Tag = StringTable.OptionComboBoxTag();
			secondValueInput.DecimalPlaces = 2;
			resources.ApplyResources(secondValueInput, StringTable.GetString132());
			secondValueInput.Maximum = new decimal(new int[] {10000000, 0, 0, 0});
			secondValueInput.Minimum = new decimal(new int[] {10000000, 0, 0, int.MinValue});
			secondValueInput.Name = StringTable.GetString132();
			secondValueInput.Tag = StringTable.GetString128();
			resources.ApplyResources(valueRadio, StringTable.ValueRadioName());
			valueRadio.Checked = true;
			valueRadio.CheckState = CheckState.Checked;
			valueRadio.GroupName = StringTable.OptionGroupName();
			valueRadio.Name = StringTable.ValueRadioName();
			valueRadio.Tag = StringTable.ValueMethodRadioTag();
			valueRadio.UseVisualStyleBackColor = true;
			resources.ApplyResources(extraValueInput, StringTable.ExtraValueInputName());
			extraValueInput.DecimalPlaces = 2;
			extraValueInput.Name = StringTable.ExtraValueInputName();
			extraValueInput.Tag = StringTable.ExtraValueInputTag();
			resources.ApplyResources(this, StringTable.FormResourceName());
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = cancelButton;
			Controls.Add(modeGroup);
			Controls.Add(groupBox);
			Controls.Add(extraValueInput);
			Controls.Add(extraLabel);
			Controls.Add(cancelButton);
			Controls.Add(okButton);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = StringTable.AddOptionDialogName();
			ShowIcon = false;
			SizeGripStyle = SizeGripStyle.Hide;
			Load += DatabaseDialog_AddOption_Load;
			groupBox.ResumeLayout(false);
			groupBox.PerformLayout();
			modeGroup.ResumeLayout(false);
			modeGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize) firstValueInput).EndInit();
			((System.ComponentModel.ISupportInitialize) secondValueInput).EndInit();
			((System.ComponentModel.ISupportInitialize) extraValueInput).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
