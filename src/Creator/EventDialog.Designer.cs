using Localization;

namespace Creator
{
	public partial class EventDialog
	{
		private global::System.ComponentModel.IContainer components;
		private global::System.Windows.Forms.Label label2;
		private global::System.Windows.Forms.TextBox textName;
		private global::System.Windows.Forms.Button buttonOK;
		private global::System.Windows.Forms.Button buttonCancel;
		private global::System.Windows.Forms.Button buttonApply;
		private global::System.Windows.Forms.TabControl tabControl;
		private global::System.Windows.Forms.Button buttonPageAdd;
		private global::System.Windows.Forms.Button buttonPageCopy;
		private global::System.Windows.Forms.Button buttonPageDelete;
		private global::System.Windows.Forms.Panel tab;
		private global::App.Sheets.Translation.RadioButtonGroup radioButtonGroup;
		private global::System.Windows.Forms.RadioButton radioButton3;
		private global::System.Windows.Forms.RadioButton radioButton4;
		private global::System.Windows.Forms.GroupBox groupBox5;
		private global::System.Windows.Forms.CheckBox checkBox8;
		private global::System.Windows.Forms.GroupBox groupBox6;
		private global::System.Windows.Forms.ComboBox comboBoxMoveMode;
		private global::System.Windows.Forms.Label label7;
		private global::System.Windows.Forms.ComboBox comboBoxMoveFrequency;
		private global::System.Windows.Forms.Label label12;
		private global::App.Sheets.Translation.CenteredPictureBox pictureBoxEx;
		private global::System.Windows.Forms.Label label9;
		private global::System.Windows.Forms.GroupBox groupBox3;
		private global::System.Windows.Forms.GroupBox groupBoxCondition1;
		private global::System.Windows.Forms.ComboBox comboBoxCondition2ConditionFlag;
		private global::System.Windows.Forms.CheckBox checkBoxCondition2ConditionFlagEnabled;
		private global::System.Windows.Forms.ComboBox comboBoxCondition1ConditionFlag;
		private global::System.Windows.Forms.CheckBox checkBoxCondition1ConditionFlagEnabled;
		private global::System.Windows.Forms.Label label29;
		private global::System.Windows.Forms.ComboBox comboBoxCondition1ConditionBoolean;
		private global::System.Windows.Forms.CheckBox checkBoxCondition1ConditionBoolean;
		private global::System.Windows.Forms.Label label19;
		private global::Dialogs.NumericInput numericUpDownCondition1ConditionValue;
		private global::System.Windows.Forms.Label label18;
		private global::Dialogs.NumericInput numericUpDownCondition2ConditionValue;
		private global::System.Windows.Forms.RadioButton radioButton2;
		private global::System.Windows.Forms.CheckBox checkBoxOptionStopEvent;
		private global::AutoSave.CommandTreeView treeListViewSpriteUI;
		private global::System.Windows.Forms.CheckBox checkBoxOptionWalkAction;
		private global::System.Windows.Forms.CheckBox checkBoxOptionPenetrate;
		private global::System.Windows.Forms.CheckBox checkBoxOptionHideByPicture;
		private global::System.Windows.Forms.TextBox textBoxSpriteUIFileName;
		private global::System.Windows.Forms.Label label10;
		private global::System.Windows.Forms.RadioButton radioButton1;
		private global::System.Windows.Forms.Button buttonSetMoveRoutePath;
		private global::System.Windows.Forms.ComboBox eventHandlingComboBoxCustomMove;
		private global::System.Windows.Forms.Button buttonSetFieldVariable;
		private global::System.Windows.Forms.Button buttonSetVariable;
		private global::System.Windows.Forms.CheckBox checkBoxOption;
		private global::System.Windows.Forms.Button buttonSetWorldVariable;
		private global::System.Windows.Forms.Label label5;
		private global::Dialogs.NumericInput numericUpDownConditionWorldValue;
		private global::System.Windows.Forms.ComboBox comboBoxConditionWorldFlag;
		private global::System.Windows.Forms.CheckBox checkBoxWorldFlagEnabled;
		private global::System.Windows.Forms.RadioButton radioButton5;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventDialog));
			this.label2 = new System.Windows.Forms.Label();
			this.textName = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonApply = new System.Windows.Forms.Button();
			this.tabControl = new global::Dialogs.BufferedTabControl();
			this.buttonPageAdd = new System.Windows.Forms.Button();
			this.buttonPageCopy = new System.Windows.Forms.Button();
			this.buttonPageDelete = new System.Windows.Forms.Button();
			this.tab = new System.Windows.Forms.Panel();
			this.radioButtonGroup = new global::App.Sheets.Translation.RadioButtonGroup();
			this.radioButton5 = new System.Windows.Forms.RadioButton();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton3 = new System.Windows.Forms.RadioButton();
			this.radioButton4 = new System.Windows.Forms.RadioButton();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.checkBoxOption = new System.Windows.Forms.CheckBox();
			this.checkBoxOptionHideByPicture = new System.Windows.Forms.CheckBox();
			this.checkBoxOptionWalkAction = new System.Windows.Forms.CheckBox();
			this.checkBoxOptionPenetrate = new System.Windows.Forms.CheckBox();
			this.checkBoxOptionStopEvent = new System.Windows.Forms.CheckBox();
			this.checkBox8 = new System.Windows.Forms.CheckBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.eventHandlingComboBoxCustomMove = new System.Windows.Forms.ComboBox();
			this.buttonSetMoveRoutePath = new System.Windows.Forms.Button();
			this.comboBoxMoveMode = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.comboBoxMoveFrequency = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.pictureBoxEx = new global::App.Sheets.Translation.CenteredPictureBox();
			this.label9 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.treeListViewSpriteUI = new global::AutoSave.CommandTreeView();
			this.groupBoxCondition1 = new System.Windows.Forms.GroupBox();
			this.buttonSetWorldVariable = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.numericUpDownConditionWorldValue = new global::Dialogs.NumericInput();
			this.comboBoxConditionWorldFlag = new System.Windows.Forms.ComboBox();
			this.checkBoxWorldFlagEnabled = new System.Windows.Forms.CheckBox();
			this.buttonSetFieldVariable = new System.Windows.Forms.Button();
			this.buttonSetVariable = new System.Windows.Forms.Button();
			this.label18 = new System.Windows.Forms.Label();
			this.numericUpDownCondition2ConditionValue = new global::Dialogs.NumericInput();
			this.label19 = new System.Windows.Forms.Label();
			this.numericUpDownCondition1ConditionValue = new global::Dialogs.NumericInput();
			this.label29 = new System.Windows.Forms.Label();
			this.comboBoxCondition1ConditionBoolean = new System.Windows.Forms.ComboBox();
			this.checkBoxCondition1ConditionBoolean = new System.Windows.Forms.CheckBox();
			this.comboBoxCondition2ConditionFlag = new System.Windows.Forms.ComboBox();
			this.checkBoxCondition2ConditionFlagEnabled = new System.Windows.Forms.CheckBox();
			this.comboBoxCondition1ConditionFlag = new System.Windows.Forms.ComboBox();
			this.checkBoxCondition1ConditionFlagEnabled = new System.Windows.Forms.CheckBox();
			this.textBoxSpriteUIFileName = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.tab.SuspendLayout();
			this.radioButtonGroup.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx)).BeginInit();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeListViewSpriteUI)).BeginInit();
			this.groupBoxCondition1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownConditionWorldValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCondition2ConditionValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCondition1ConditionValue)).BeginInit();
			this.SuspendLayout();
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, StringTable.IntensityLabelName());
			this.label2.Name = StringTable.IntensityLabelName();
			// 
			// textName
			// 
			resources.ApplyResources(this.textName, StringTable.NameTextBoxName());
			this.textName.Name = StringTable.NameTextBoxName();
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, StringTable.OkButtonName());
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Name = StringTable.OkButtonName();
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.ButtonOK_Click);
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, StringTable.CancelButtonName());
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = StringTable.CancelButtonName();
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// buttonApply
			// 
			resources.ApplyResources(this.buttonApply, StringTable.ApplyButtonName());
			this.buttonApply.Name = StringTable.ApplyButtonName();
			this.buttonApply.UseVisualStyleBackColor = true;
			this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// tabControl
			// 
			resources.ApplyResources(this.tabControl, StringTable.TabControlName());
			this.tabControl.Name = StringTable.TabControlName();
			this.tabControl.SelectedIndex = 0;
			// 
			// buttonPageAdd
			// 
			resources.ApplyResources(this.buttonPageAdd, StringTable.PageAddButtonName());
			this.buttonPageAdd.Name = StringTable.PageAddButtonName();
			this.buttonPageAdd.UseVisualStyleBackColor = true;
			this.buttonPageAdd.Click += new System.EventHandler(this.buttonPageAdd_Click);
			// 
			// buttonPageCopy
			// 
			resources.ApplyResources(this.buttonPageCopy, StringTable.PageCopyButtonName());
			this.buttonPageCopy.Name = StringTable.PageCopyButtonName();
			this.buttonPageCopy.UseVisualStyleBackColor = true;
			this.buttonPageCopy.Click += new System.EventHandler(this.buttonPageCopy_Click);
			// 
			// buttonPageDelete
			// 
			resources.ApplyResources(this.buttonPageDelete, StringTable.PageDeleteButtonName());
			this.buttonPageDelete.Name = StringTable.PageDeleteButtonName();
			this.buttonPageDelete.UseVisualStyleBackColor = true;
			this.buttonPageDelete.Click += new System.EventHandler(this.buttonPageDelete_Click);
			// 
			// tab
			// 
			resources.ApplyResources(this.tab, StringTable.PanelName());
			this.tab.BackColor = System.Drawing.Color.White;
			this.tab.Controls.Add(this.radioButtonGroup);
			this.tab.Controls.Add(this.groupBox5);
			this.tab.Controls.Add(this.groupBox6);
			this.tab.Controls.Add(this.pictureBoxEx);
			this.tab.Controls.Add(this.label9);
			this.tab.Controls.Add(this.groupBox3);
			this.tab.Controls.Add(this.groupBoxCondition1);
			this.tab.Name = StringTable.PanelName();
			// 
			// radioButtonGroup
			// 
			this.radioButtonGroup.Controls.Add(this.radioButton5);
			this.radioButtonGroup.Controls.Add(this.radioButton1);
			this.radioButtonGroup.Controls.Add(this.radioButton2);
			this.radioButtonGroup.Controls.Add(this.radioButton3);
			this.radioButtonGroup.Controls.Add(this.radioButton4);
			resources.ApplyResources(this.radioButtonGroup, StringTable.RadioButtonGroupName());
			this.radioButtonGroup.Name = StringTable.RadioButtonGroupName();
			this.radioButtonGroup.Selected = 0;
			this.radioButtonGroup.TabStop = false;
			// 
			// radioButton5
			// 
			resources.ApplyResources(this.radioButton5, StringTable.RadioButton5Name());
			this.radioButton5.Name = StringTable.RadioButton5Name();
			this.radioButton5.TabStop = true;
			this.radioButton5.Tag = StringTable.RadioButton5Tag();
			this.radioButton5.UseVisualStyleBackColor = true;
			// 
			// radioButton1
			// 
			resources.ApplyResources(this.radioButton1, StringTable.RadioButton1Name());
			this.radioButton1.Name = StringTable.RadioButton1Name();
			this.radioButton1.TabStop = true;
			this.radioButton1.Tag = StringTable.RadioButton1Tag();
			this.radioButton1.UseVisualStyleBackColor = true;
			// 
			// radioButton2
			// 
			resources.ApplyResources(this.radioButton2, StringTable.RadioButton2Name());
			this.radioButton2.Name = StringTable.RadioButton2Name();
			this.radioButton2.TabStop = true;
			this.radioButton2.Tag = StringTable.RadioButton2Tag();
			this.radioButton2.UseVisualStyleBackColor = true;
			// 
			// radioButton3
			// 
			resources.ApplyResources(this.radioButton3, StringTable.RadioButton3Name());
			this.radioButton3.Name = StringTable.RadioButton3Name();
			this.radioButton3.TabStop = true;
			this.radioButton3.Tag = StringTable.RadioButton3Tag();
			this.radioButton3.UseVisualStyleBackColor = true;
			// 
			// radioButton4
			// 
			resources.ApplyResources(this.radioButton4, StringTable.RadioButton4Name());
			this.radioButton4.Checked = true;
			this.radioButton4.Name = StringTable.RadioButton4Name();
			this.radioButton4.TabStop = true;
			this.radioButton4.Tag = StringTable.GetString30();
			this.radioButton4.UseVisualStyleBackColor = true;
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.checkBoxOption);
			this.groupBox5.Controls.Add(this.checkBoxOptionHideByPicture);
			this.groupBox5.Controls.Add(this.checkBoxOptionWalkAction);
			this.groupBox5.Controls.Add(this.checkBoxOptionPenetrate);
			this.groupBox5.Controls.Add(this.checkBoxOptionStopEvent);
			this.groupBox5.Controls.Add(this.checkBox8);
			resources.ApplyResources(this.groupBox5, StringTable.OptionsGroupBoxName());
			this.groupBox5.Name = StringTable.OptionsGroupBoxName();
			this.groupBox5.TabStop = false;
			// 
			// checkBoxOption
			// 
			resources.ApplyResources(this.checkBoxOption, StringTable.OptionCheckBoxName());
			this.checkBoxOption.Name = StringTable.OptionCheckBoxName();
			this.checkBoxOption.UseVisualStyleBackColor = true;
			// 
			// checkBoxOptionHideByPicture
			// 
			resources.ApplyResources(this.checkBoxOptionHideByPicture, StringTable.HideByPictureCheckBoxName());
			this.checkBoxOptionHideByPicture.Name = StringTable.HideByPictureCheckBoxName();
			this.checkBoxOptionHideByPicture.UseVisualStyleBackColor = true;
			// 
			// checkBoxOptionWalkAction
			// 
			resources.ApplyResources(this.checkBoxOptionWalkAction, StringTable.WalkActionCheckBoxName());
			this.checkBoxOptionWalkAction.Name = StringTable.WalkActionCheckBoxName();
			this.checkBoxOptionWalkAction.UseVisualStyleBackColor = true;
			// 
			// checkBoxOptionPenetrate
			// 
			resources.ApplyResources(this.checkBoxOptionPenetrate, StringTable.PenetrateCheckBoxName());
			this.checkBoxOptionPenetrate.Name = StringTable.PenetrateCheckBoxName();
			this.checkBoxOptionPenetrate.UseVisualStyleBackColor = true;
			// 
			// checkBoxOptionStopEvent
			// 
			resources.ApplyResources(this.checkBoxOptionStopEvent, StringTable.StopEventCheckBoxName());
			this.checkBoxOptionStopEvent.Name = StringTable.StopEventCheckBoxName();
			this.checkBoxOptionStopEvent.UseVisualStyleBackColor = true;
			// 
			// checkBox8
			// 
			resources.ApplyResources(this.checkBox8, StringTable.CheckBox8Name());
			this.checkBox8.Name = StringTable.CheckBox8Name();
			this.checkBox8.UseVisualStyleBackColor = true;
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.eventHandlingComboBoxCustomMove);
			this.groupBox6.Controls.Add(this.buttonSetMoveRoutePath);
			this.groupBox6.Controls.Add(this.comboBoxMoveMode);
			this.groupBox6.Controls.Add(this.label7);
			this.groupBox6.Controls.Add(this.comboBoxMoveFrequency);
			this.groupBox6.Controls.Add(this.label12);
			resources.ApplyResources(this.groupBox6, StringTable.MoveGroupBoxName());
			this.groupBox6.Name = StringTable.MoveGroupBoxName();
			this.groupBox6.TabStop = false;
			// 
			// eventHandlingComboBoxCustomMove
			// 
			this.eventHandlingComboBoxCustomMove.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.eventHandlingComboBoxCustomMove.FormattingEnabled = true;
			this.eventHandlingComboBoxCustomMove.Items.AddRange(new object[] {
				resources.GetString(StringTable.CustomMoveItem1()),
				resources.GetString(StringTable.CustomMoveItem2()),
				resources.GetString(StringTable.CustomMoveItem3()),
				resources.GetString(StringTable.CustomMoveItem4())});
			resources.ApplyResources(this.eventHandlingComboBoxCustomMove, StringTable.CustomMoveComboBoxName());
			this.eventHandlingComboBoxCustomMove.Name = StringTable.CustomMoveComboBoxName();
			this.eventHandlingComboBoxCustomMove.SelectedIndexChanged += new System.EventHandler(this.eventHandlingComboBoxCustomMove_SelectedIndexChanged);
			// 
			// buttonSetMoveRoutePath
			// 
			resources.ApplyResources(this.buttonSetMoveRoutePath, StringTable.MoveRouteButtonName());
			this.buttonSetMoveRoutePath.Name = StringTable.MoveRouteButtonName();
			this.buttonSetMoveRoutePath.UseVisualStyleBackColor = true;
			this.buttonSetMoveRoutePath.Click += new System.EventHandler(this.button4_Click);
			// 
			// comboBoxMoveMode
			// 
			this.comboBoxMoveMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMoveMode.FormattingEnabled = true;
			this.comboBoxMoveMode.Items.AddRange(new object[] {
				resources.GetString(StringTable.MoveModeItem1()),
				resources.GetString(StringTable.MoveModeItem2()),
				resources.GetString(StringTable.MoveModeItem3()),
				resources.GetString(StringTable.MoveModeItem4()),
				resources.GetString(StringTable.MoveModeItem5()),
				resources.GetString(StringTable.MoveModeItem6())});
			resources.ApplyResources(this.comboBoxMoveMode, StringTable.MoveModeComboBoxName());
			this.comboBoxMoveMode.Name = StringTable.MoveModeComboBoxName();
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, StringTable.Label7Name());
			this.label7.Name = StringTable.Label7Name();
			// 
			// comboBoxMoveFrequency
			// 
			this.comboBoxMoveFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMoveFrequency.FormattingEnabled = true;
			this.comboBoxMoveFrequency.Items.AddRange(new object[] {
				resources.GetString(StringTable.MoveFrequencyItem1()),
				resources.GetString(StringTable.MoveFrequencyItem2()),
				resources.GetString(StringTable.MoveFrequencyItem3()),
				resources.GetString(StringTable.MoveFrequencyItem4()),
				resources.GetString(StringTable.MoveFrequencyItem5()),
				resources.GetString(StringTable.MoveFrequencyItem6())});
			resources.ApplyResources(this.comboBoxMoveFrequency, StringTable.MoveFrequencyComboBoxName());
			this.comboBoxMoveFrequency.Name = StringTable.MoveFrequencyComboBoxName();
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, StringTable.Label12Name());
			this.label12.Name = StringTable.Label12Name();
			// 
			// pictureBoxEx
			// 
			this.pictureBoxEx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.pictureBoxEx, StringTable.PictureBoxName());
			this.pictureBoxEx.Name = StringTable.PictureBoxName();
			this.pictureBoxEx.TabStop = false;
			this.pictureBoxEx.DoubleClick += new System.EventHandler(this.select_picture);
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, StringTable.DurationLabelName());
			this.label9.Name = StringTable.DurationLabelName();
			// 
			// groupBox3
			// 
			resources.ApplyResources(this.groupBox3, StringTable.CommandsGroupBoxName());
			this.groupBox3.Controls.Add(this.treeListViewSpriteUI);
			this.groupBox3.Name = StringTable.CommandsGroupBoxName();
			this.groupBox3.TabStop = false;
			// 
			// treeListViewSpriteUI
			// 
			resources.ApplyResources(this.treeListViewSpriteUI, StringTable.CommandTreeViewName());
			this.treeListViewSpriteUI.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.treeListViewSpriteUI.CellEditUseWholeCell = false;
			this.treeListViewSpriteUI.CopySelectionOnControlC = false;
			this.treeListViewSpriteUI.CopySelectionOnControlCUsesDragSource = false;
			this.treeListViewSpriteUI.FullRowSelect = true;
			this.treeListViewSpriteUI.HeaderMaximumHeight = 0;
			this.treeListViewSpriteUI.HeaderMinimumHeight = 0;
			this.treeListViewSpriteUI.HideSelection = false;
			this.treeListViewSpriteUI.Name = StringTable.CommandTreeViewName();
			this.treeListViewSpriteUI.ShowGroups = false;
			this.treeListViewSpriteUI.UseCompatibleStateImageBehavior = false;
			this.treeListViewSpriteUI.View = System.Windows.Forms.View.Details;
			this.treeListViewSpriteUI.VirtualMode = true;
			// 
			// groupBoxCondition1
			// 
			this.groupBoxCondition1.Controls.Add(this.buttonSetWorldVariable);
			this.groupBoxCondition1.Controls.Add(this.label5);
			this.groupBoxCondition1.Controls.Add(this.numericUpDownConditionWorldValue);
			this.groupBoxCondition1.Controls.Add(this.comboBoxConditionWorldFlag);
			this.groupBoxCondition1.Controls.Add(this.checkBoxWorldFlagEnabled);
			this.groupBoxCondition1.Controls.Add(this.buttonSetFieldVariable);
			this.groupBoxCondition1.Controls.Add(this.buttonSetVariable);
			this.groupBoxCondition1.Controls.Add(this.label18);
			this.groupBoxCondition1.Controls.Add(this.numericUpDownCondition2ConditionValue);
			this.groupBoxCondition1.Controls.Add(this.label19);
			this.groupBoxCondition1.Controls.Add(this.numericUpDownCondition1ConditionValue);
			this.groupBoxCondition1.Controls.Add(this.label29);
			this.groupBoxCondition1.Controls.Add(this.comboBoxCondition1ConditionBoolean);
			this.groupBoxCondition1.Controls.Add(this.checkBoxCondition1ConditionBoolean);
			this.groupBoxCondition1.Controls.Add(this.comboBoxCondition2ConditionFlag);
			this.groupBoxCondition1.Controls.Add(this.checkBoxCondition2ConditionFlagEnabled);
			this.groupBoxCondition1.Controls.Add(this.comboBoxCondition1ConditionFlag);
			this.groupBoxCondition1.Controls.Add(this.checkBoxCondition1ConditionFlagEnabled);
			resources.ApplyResources(this.groupBoxCondition1, StringTable.GroupBoxName());
			this.groupBoxCondition1.Name = StringTable.GroupBoxName();
			this.groupBoxCondition1.TabStop = false;
			// 
			// buttonSetWorldVariable
			// 
			resources.ApplyResources(this.buttonSetWorldVariable, StringTable.SetWorldVariableButtonName());
			this.buttonSetWorldVariable.Name = StringTable.SetWorldVariableButtonName();
			this.buttonSetWorldVariable.UseVisualStyleBackColor = true;
			this.buttonSetWorldVariable.Click += new System.EventHandler(this.buttonSetWorldFlag_Click);
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, StringTable.ScaleLabelName());
			this.label5.Name = StringTable.ScaleLabelName();
			// 
			// numericUpDownConditionWorldValue
			// 
			resources.ApplyResources(this.numericUpDownConditionWorldValue, StringTable.WorldConditionValueInputName());
			this.numericUpDownConditionWorldValue.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
			this.numericUpDownConditionWorldValue.Minimum = new decimal(new int[] { 2147483647, 0, 0, -2147483648 });
			this.numericUpDownConditionWorldValue.Name = StringTable.WorldConditionValueInputName();
			// 
			// comboBoxConditionWorldFlag
			// 
			this.comboBoxConditionWorldFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxConditionWorldFlag.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxConditionWorldFlag, StringTable.WorldConditionComboBoxName());
			this.comboBoxConditionWorldFlag.Name = StringTable.WorldConditionComboBoxName();
			// 
			// checkBoxWorldFlagEnabled
			// 
			resources.ApplyResources(this.checkBoxWorldFlagEnabled, StringTable.WorldConditionCheckBoxName());
			this.checkBoxWorldFlagEnabled.Name = StringTable.WorldConditionCheckBoxName();
			this.checkBoxWorldFlagEnabled.UseVisualStyleBackColor = true;
			this.checkBoxWorldFlagEnabled.CheckedChanged += new System.EventHandler(this.checkBoxWorldFlagEnabled_CheckedChanged);
			// 
			// buttonSetFieldVariable
			// 
			resources.ApplyResources(this.buttonSetFieldVariable, StringTable.SetFieldVariableButtonName());
			this.buttonSetFieldVariable.Name = StringTable.SetFieldVariableButtonName();
			this.buttonSetFieldVariable.UseVisualStyleBackColor = true;
			this.buttonSetFieldVariable.Click += new System.EventHandler(this.buttonSetMapFieldFlag_Click);
			// 
			// buttonSetVariable
			// 
			resources.ApplyResources(this.buttonSetVariable, StringTable.SetVariableButtonName());
			this.buttonSetVariable.Name = StringTable.SetVariableButtonName();
			this.buttonSetVariable.UseVisualStyleBackColor = true;
			this.buttonSetVariable.Click += new System.EventHandler(this.buttonSetVariable_Click);
			// 
			// label18
			// 
			resources.ApplyResources(this.label18, StringTable.Label18Name());
			this.label18.Name = StringTable.Label18Name();
			// 
			// numericUpDownCondition2ConditionValue
			// 
			resources.ApplyResources(this.numericUpDownCondition2ConditionValue, StringTable.Condition2ValueInputName());
			this.numericUpDownCondition2ConditionValue.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
			this.numericUpDownCondition2ConditionValue.Minimum = new decimal(new int[] { 2147483647, 0, 0, -2147483648 });
			this.numericUpDownCondition2ConditionValue.Name = StringTable.Condition2ValueInputName();
			// 
			// label19
			// 
			resources.ApplyResources(this.label19, StringTable.Label19Name());
			this.label19.Name = StringTable.Label19Name();
			// 
			// numericUpDownCondition1ConditionValue
			// 
			resources.ApplyResources(this.numericUpDownCondition1ConditionValue, StringTable.Condition1ValueInputName());
			this.numericUpDownCondition1ConditionValue.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
			this.numericUpDownCondition1ConditionValue.Minimum = new decimal(new int[] { 2147483647, 0, 0, -2147483648 });
			this.numericUpDownCondition1ConditionValue.Name = StringTable.Condition1ValueInputName();
			// 
			// label29
			// 
			resources.ApplyResources(this.label29, StringTable.Label29Name());
			this.label29.Name = StringTable.Label29Name();
			// 
			// comboBoxCondition1ConditionBoolean
			// 
			this.comboBoxCondition1ConditionBoolean.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCondition1ConditionBoolean.FormattingEnabled = true;
			this.comboBoxCondition1ConditionBoolean.Items.AddRange(new object[] {
				resources.GetString(StringTable.ConditionBooleanItem1()),
				resources.GetString(StringTable.ConditionBooleanItem2()),
				resources.GetString(StringTable.ConditionBooleanItem3()),
				resources.GetString(StringTable.ConditionBooleanItem4())});
			resources.ApplyResources(this.comboBoxCondition1ConditionBoolean, StringTable.ConditionBooleanComboBoxName());
			this.comboBoxCondition1ConditionBoolean.Name = StringTable.ConditionBooleanComboBoxName();
			// 
			// checkBoxCondition1ConditionBoolean
			// 
			resources.ApplyResources(this.checkBoxCondition1ConditionBoolean, StringTable.ConditionBooleanCheckBoxName());
			this.checkBoxCondition1ConditionBoolean.Name = StringTable.ConditionBooleanCheckBoxName();
			this.checkBoxCondition1ConditionBoolean.UseVisualStyleBackColor = true;
			this.checkBoxCondition1ConditionBoolean.CheckedChanged += new System.EventHandler(this.checkBoxCondition1ConditionBoolean_CheckedChanged);
			// 
			// comboBoxCondition2ConditionFlag
			// 
			this.comboBoxCondition2ConditionFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCondition2ConditionFlag.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxCondition2ConditionFlag, StringTable.Condition2ComboBoxName());
			this.comboBoxCondition2ConditionFlag.Name = StringTable.Condition2ComboBoxName();
			// 
			// checkBoxCondition2ConditionFlagEnabled
			// 
			resources.ApplyResources(this.checkBoxCondition2ConditionFlagEnabled, StringTable.Condition2CheckBoxName());
			this.checkBoxCondition2ConditionFlagEnabled.Name = StringTable.Condition2CheckBoxName();
			this.checkBoxCondition2ConditionFlagEnabled.UseVisualStyleBackColor = true;
			this.checkBoxCondition2ConditionFlagEnabled.CheckedChanged += new System.EventHandler(this.checkBoxCondition2ConditionFlagEnabled_CheckedChanged);
			// 
			// comboBoxCondition1ConditionFlag
			// 
			this.comboBoxCondition1ConditionFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCondition1ConditionFlag.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxCondition1ConditionFlag, StringTable.Condition1ComboBoxName());
			this.comboBoxCondition1ConditionFlag.Name = StringTable.Condition1ComboBoxName();
			// 
			// checkBoxCondition1ConditionFlagEnabled
			// 
			resources.ApplyResources(this.checkBoxCondition1ConditionFlagEnabled, StringTable.Condition1CheckBoxName());
			this.checkBoxCondition1ConditionFlagEnabled.Name = StringTable.Condition1CheckBoxName();
			this.checkBoxCondition1ConditionFlagEnabled.UseVisualStyleBackColor = true;
			this.checkBoxCondition1ConditionFlagEnabled.CheckedChanged += new System.EventHandler(this.checkBoxCondition1ConditionFlagEnabled_CheckedChanged);
			// 
			// textBoxSpriteUIFileName
			// 
			resources.ApplyResources(this.textBoxSpriteUIFileName, StringTable.SpriteFileNameTextBoxName());
			this.textBoxSpriteUIFileName.Name = StringTable.SpriteFileNameTextBoxName();
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, StringTable.Label10Name());
			this.label10.Name = StringTable.Label10Name();
			// 
			// EventDialog
			// 
			resources.ApplyResources(this, StringTable.FormResourceName());
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.textBoxSpriteUIFileName);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.tab);
			this.Controls.Add(this.buttonPageDelete);
			this.Controls.Add(this.buttonPageCopy);
			this.Controls.Add(this.buttonPageAdd);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.buttonApply);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textName);
			this.Controls.Add(this.label2);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = StringTable.FormName();
			this.ShowIcon = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Load += new System.EventHandler(this.EventDialog_Load);
			this.tab.ResumeLayout(false);
			this.tab.PerformLayout();
			this.radioButtonGroup.ResumeLayout(false);
			this.radioButtonGroup.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx)).EndInit();
			this.groupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treeListViewSpriteUI)).EndInit();
			this.groupBoxCondition1.ResumeLayout(false);
			this.groupBoxCondition1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownConditionWorldValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCondition2ConditionValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCondition1ConditionValue)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
