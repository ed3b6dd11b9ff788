/*
 * Edits one event command that shows a picture, as a modal WinForms dialog. ShowPictureDialog
 * prepares editedCommand, and the Load handler copies its values into the controls. Refresh then
 * shows the chosen picture's name and toggles which inputs are enabled. When OK closes the dialog,
 * the control values are saved back into editedCommand and returned; any other result yields null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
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
	/// イベントコマンド[ピクチャの表示]の設定ダイアログです。
	/// </summary>
	public class EventCommandDialog_ShowPicture : EventCommandDialogBase
	{
		/// <summary>
		/// Type number stamped on commands created from scratch by ShowPictureDialog.
		/// </summary>
		private const int ShowPictureCommandType = 32;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Label labelPictureNumber;
		private NumericInput numericUpDownPictureNumber;
		private System.Windows.Forms.Button buttonTransparentColorFilePath;
		private System.Windows.Forms.Label labelPictureFile;
		private System.Windows.Forms.GroupBox groupBoxMode;
		private System.Windows.Forms.RadioButton radioButtonModeB;
		private System.Windows.Forms.RadioButton radioButtonModeA;
		private System.Windows.Forms.RadioButton radioButtonDirect;
		private System.Windows.Forms.RadioButton radioButtonUseVariable;
		private NumericInput numericUpDownX;
		private System.Windows.Forms.Label labelX;
		private NumericInput numericUpDownY;
		private System.Windows.Forms.Label labelY;
		private System.Windows.Forms.Label labelVariableX;
		private System.Windows.Forms.Label labelVariableY;
		private System.Windows.Forms.GroupBox groupBoxZoom;
		private NumericInput numericUpDownZoomY;
		private System.Windows.Forms.Label labelZoomY;
		private NumericInput numericUpDownZoomX;
		private System.Windows.Forms.Label labelZoomX;
		private NumericInput numericUpDownOpacity;
		private System.Windows.Forms.Label labelOpacity;
		private System.Windows.Forms.Label labelBlendMode;
		private System.Windows.Forms.ComboBox comboBoxBlendMode;
		private System.Windows.Forms.Label labelZoomUnit;
		private System.Windows.Forms.Label labelZoomNote;
		private System.Windows.Forms.ComboBox comboBoxViewportToUse;
		private System.Windows.Forms.ComboBox comboBoxPictureNumberToUse;
		private System.Windows.Forms.ComboBox comboBoxOrigin;
		private System.Windows.Forms.Label labelOrigin;

		public EventCommandDialog_ShowPicture()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 設定済みのデータがあるなら渡してください。
		/// null ならば新規作成になります。
		/// </summary>
		public GameMapEventCommand ShowPictureDialog(GameMapEventCommand data = null)
		{
			// Edits go to the result of DeepCloneMessage, never to data itself. A new command
			// starts with zoom X and Y at 100 and the GetString239 arg at 255. That key is the
			// opacity input's Tag, and 255 is also that input's default and maximum.
			editedCommand = data != null ?
				Helpers.DeepCloneMessage(data) :
				Helpers.SetArg(
					Helpers.SetArg(
						Helpers.SetArg(new GameMapEventCommand { type = ShowPictureCommandType }, StringTable.ZoomXKey(), 100),
						StringTable.ZoomYKey(), 100),
					StringTable.GetString239(), 255);

			// Control values reach editedCommand only on OK, so Cancel returns null without saving
			// them.
			if (base.ShowDialog() == DialogResult.OK)
			{
				ControlExtensions.SaveControlValues(this, editedCommand, null);
				return editedCommand;
			}
			else
				return null;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		private void EventCommandDialog_ShowPicture_Load(object sender, EventArgs e)
		{
			// Both variable lists are filled before LoadControlValues, so their items already
			// exist when stored values are applied.
			ControlExtensions.FillComboBox<GameVariable>(comboBoxViewportToUse, Project.instance.ProjectData.variables.Select(x => new NameData<GameVariable>(x.name, x)), true);
			ControlExtensions.FillComboBox<GameVariable>(comboBoxPictureNumberToUse, Project.instance.ProjectData.variables.Select(x => new NameData<GameVariable>(x.name, x)), true);
			ControlExtensions.LoadControlValues(this, editedCommand, null);
			// Sets the picture button's text and the enabled state from the freshly loaded values.
			Refresh();
		}

		private void buttonTransparentColorFilePath_Click(object sender, EventArgs e)
		{
			// Opens the picture picker with the currently stored id as its starting selection. On
			// OK, the static PickedId is written under the same key.
			var dialog = new ResourceManagerDialog(true, StringTable.PictureResourceType(), Helpers.GetArg<string>(editedCommand, StringTable.GetString238(), null));
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				Helpers.SetArg(editedCommand, StringTable.GetString238(), ResourceManagerDialog.PickedId);
				Refresh();
			}
		}

		public override void Refresh()
		{
			base.Refresh();
			// Shows the resource name for the id held under GetString238, refreshed after each
			// pick.
			buttonTransparentColorFilePath.Text = Project.instance.GetResourceName(Helpers.GetArg<string>(editedCommand, StringTable.GetString238(), null));
			UpdateUI();
		}
		
		/// <summary>
		/// Wired to radioButtonDirect; the handler below is wired to radioButtonUseVariable, and
		/// both simply call UpdateUI.
		/// </summary>
		private void pictureNumberOrVarRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			UpdateUI();
		}

		private void useViewportCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			UpdateUI();
		}

		private void UpdateUI()
		{
			// Direct mode enables the X/Y number inputs, and any other state enables the two
			// variable combos instead. radioButtonDirect starts checked.
			numericUpDownX.Enabled = radioButtonDirect.Checked;
			numericUpDownY.Enabled = radioButtonDirect.Checked;
			comboBoxViewportToUse.Enabled = !radioButtonDirect.Checked;
			comboBoxPictureNumberToUse.Enabled = !radioButtonDirect.Checked;
		}

		private void buttonShowDialog_Click(object sender, EventArgs e)
		{
			SelectTargetPlayers();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout from form resources and StringTable names. The X, Y and zoom inputs
		/// range from -10000 to 10000, because the decimal bits {10000,0,0,-2147483648} set only
		/// the sign flag. Opacity runs from 0 to 255.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventCommandDialog_ShowPicture));
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.labelPictureNumber = new System.Windows.Forms.Label();
			this.numericUpDownPictureNumber = new NumericInput();
			this.buttonTransparentColorFilePath = new System.Windows.Forms.Button();
			this.labelPictureFile = new System.Windows.Forms.Label();
			this.groupBoxMode = new System.Windows.Forms.GroupBox();
			this.radioButtonModeA = new System.Windows.Forms.RadioButton();
			this.radioButtonModeB = new System.Windows.Forms.RadioButton();
			this.radioButtonDirect = new System.Windows.Forms.RadioButton();
			this.radioButtonUseVariable = new System.Windows.Forms.RadioButton();
			this.numericUpDownX = new NumericInput();
			this.labelX = new System.Windows.Forms.Label();
			this.numericUpDownY = new NumericInput();
			this.labelY = new System.Windows.Forms.Label();
			this.labelVariableX = new System.Windows.Forms.Label();
			this.labelVariableY = new System.Windows.Forms.Label();
			this.groupBoxZoom = new System.Windows.Forms.GroupBox();
			this.labelZoomUnit = new System.Windows.Forms.Label();
			this.labelZoomNote = new System.Windows.Forms.Label();
			this.numericUpDownZoomY = new NumericInput();
			this.labelZoomY = new System.Windows.Forms.Label();
			this.numericUpDownZoomX = new NumericInput();
			this.labelZoomX = new System.Windows.Forms.Label();
			this.numericUpDownOpacity = new NumericInput();
			this.labelOpacity = new System.Windows.Forms.Label();
			this.labelBlendMode = new System.Windows.Forms.Label();
			this.comboBoxBlendMode = new System.Windows.Forms.ComboBox();
			this.comboBoxViewportToUse = new System.Windows.Forms.ComboBox();
			this.comboBoxPictureNumberToUse = new System.Windows.Forms.ComboBox();
			this.comboBoxOrigin = new System.Windows.Forms.ComboBox();
			this.labelOrigin = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPictureNumber)).BeginInit();
			this.groupBoxMode.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownY)).BeginInit();
			this.groupBoxZoom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOpacity)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, StringTable.OkButtonName());
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Name = StringTable.OkButtonName();
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, StringTable.CancelButtonName());
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = StringTable.CancelButtonName();
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// labelPictureNumber
			// 
			resources.ApplyResources(this.labelPictureNumber, StringTable.IntensityLabelName());
			this.labelPictureNumber.Name = StringTable.IntensityLabelName();
			// 
			// numericUpDownPictureNumber
			// 
			resources.ApplyResources(this.numericUpDownPictureNumber, StringTable.PictureNumberInputName());
			this.numericUpDownPictureNumber.Name = StringTable.PictureNumberInputName();
			this.numericUpDownPictureNumber.Tag = StringTable.PictureNumberTag();
			// 
			// buttonTransparentColorFilePath
			// 
			resources.ApplyResources(this.buttonTransparentColorFilePath, StringTable.PictureFileButtonName());
			this.buttonTransparentColorFilePath.Name = StringTable.PictureFileButtonName();
			this.buttonTransparentColorFilePath.UseVisualStyleBackColor = true;
			this.buttonTransparentColorFilePath.Click += new System.EventHandler(this.buttonTransparentColorFilePath_Click);
			// 
			// labelPictureFile
			// 
			resources.ApplyResources(this.labelPictureFile, StringTable.PictureFileLabelName());
			this.labelPictureFile.Name = StringTable.PictureFileLabelName();
			// 
			// groupBoxMode
			// 
			this.groupBoxMode.Controls.Add(this.radioButtonModeA);
			this.groupBoxMode.Controls.Add(this.radioButtonModeB);
			resources.ApplyResources(this.groupBoxMode, StringTable.GroupBoxName());
			this.groupBoxMode.Name = StringTable.GroupBoxName();
			this.groupBoxMode.TabStop = false;
			// 
			// radioButtonModeA
			// 
			resources.ApplyResources(this.radioButtonModeA, StringTable.ModeRadioAName());
			this.radioButtonModeA.Name = StringTable.ModeRadioAName();
			this.radioButtonModeA.TabStop = true;
			this.radioButtonModeA.Tag = StringTable.ModeRadioATag();
			this.radioButtonModeA.UseVisualStyleBackColor = true;
			// 
			// radioButtonModeB
			// 
			resources.ApplyResources(this.radioButtonModeB, StringTable.ModeRadioBName());
			this.radioButtonModeB.Checked = true;
			this.radioButtonModeB.Name = StringTable.ModeRadioBName();
			this.radioButtonModeB.TabStop = true;
			this.radioButtonModeB.Tag = StringTable.ModeRadioBTag();
			this.radioButtonModeB.UseVisualStyleBackColor = true;
			// 
			// radioButtonDirect
			// 
			resources.ApplyResources(this.radioButtonDirect, StringTable.DirectRadioName());
			this.radioButtonDirect.Checked = true;
			this.radioButtonDirect.Name = StringTable.DirectRadioName();
			this.radioButtonDirect.TabStop = true;
			this.radioButtonDirect.Tag = StringTable.DefaultWeatherTag();
			this.radioButtonDirect.UseVisualStyleBackColor = true;
			this.radioButtonDirect.CheckedChanged += new System.EventHandler(this.pictureNumberOrVarRadioButton_CheckedChanged);
			// 
			// radioButtonUseVariable
			// 
			resources.ApplyResources(this.radioButtonUseVariable, StringTable.VariableRadioName());
			this.radioButtonUseVariable.Name = StringTable.VariableRadioName();
			this.radioButtonUseVariable.TabStop = true;
			this.radioButtonUseVariable.Tag = StringTable.SecondWeatherTag();
			this.radioButtonUseVariable.UseVisualStyleBackColor = true;
			this.radioButtonUseVariable.CheckedChanged += new System.EventHandler(this.useViewportCheckBox_CheckedChanged);
			// 
			// numericUpDownX
			// 
			resources.ApplyResources(this.numericUpDownX, StringTable.XInputName());
			this.numericUpDownX.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numericUpDownX.Minimum = new decimal(new int[] { 10000, 0, 0, -2147483648 });
			this.numericUpDownX.Name = StringTable.XInputName();
			this.numericUpDownX.Tag = StringTable.GetString216();
			// 
			// labelX
			// 
			resources.ApplyResources(this.labelX, StringTable.ScaleLabelName());
			this.labelX.Name = StringTable.ScaleLabelName();
			// 
			// numericUpDownY
			// 
			resources.ApplyResources(this.numericUpDownY, StringTable.YInputName());
			this.numericUpDownY.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numericUpDownY.Minimum = new decimal(new int[] { 10000, 0, 0, -2147483648 });
			this.numericUpDownY.Name = StringTable.YInputName();
			this.numericUpDownY.Tag = StringTable.GetString217();
			// 
			// labelY
			// 
			resources.ApplyResources(this.labelY, StringTable.YLabelName());
			this.labelY.Name = StringTable.YLabelName();
			// 
			// labelVariableX
			// 
			resources.ApplyResources(this.labelVariableX, StringTable.VariableXLabelName());
			this.labelVariableX.Name = StringTable.VariableXLabelName();
			// 
			// labelVariableY
			// 
			resources.ApplyResources(this.labelVariableY, StringTable.VariableYLabelName());
			this.labelVariableY.Name = StringTable.VariableYLabelName();
			// 
			// groupBoxZoom
			// 
			this.groupBoxZoom.Controls.Add(this.labelZoomUnit);
			this.groupBoxZoom.Controls.Add(this.labelZoomNote);
			this.groupBoxZoom.Controls.Add(this.numericUpDownZoomY);
			this.groupBoxZoom.Controls.Add(this.labelZoomY);
			this.groupBoxZoom.Controls.Add(this.numericUpDownZoomX);
			this.groupBoxZoom.Controls.Add(this.labelZoomX);
			resources.ApplyResources(this.groupBoxZoom, StringTable.ZoomGroupBoxName());
			this.groupBoxZoom.Name = StringTable.ZoomGroupBoxName();
			this.groupBoxZoom.TabStop = false;
			// 
			// labelZoomUnit
			// 
			resources.ApplyResources(this.labelZoomUnit, StringTable.DurationLabelName());
			this.labelZoomUnit.Name = StringTable.DurationLabelName();
			// 
			// labelZoomNote
			// 
			resources.ApplyResources(this.labelZoomNote, StringTable.ZoomNoteLabelName());
			this.labelZoomNote.Name = StringTable.ZoomNoteLabelName();
			// 
			// numericUpDownZoomY
			// 
			resources.ApplyResources(this.numericUpDownZoomY, StringTable.ZoomYInputName());
			this.numericUpDownZoomY.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numericUpDownZoomY.Minimum = new decimal(new int[] { 10000, 0, 0, -2147483648 });
			this.numericUpDownZoomY.Name = StringTable.ZoomYInputName();
			this.numericUpDownZoomY.Tag = StringTable.ZoomYKey();
			this.numericUpDownZoomY.Value = new decimal(new int[] { 100, 0, 0, 0 });
			// 
			// labelZoomY
			// 
			resources.ApplyResources(this.labelZoomY, StringTable.ZoomYLabelName());
			this.labelZoomY.Name = StringTable.ZoomYLabelName();
			// 
			// numericUpDownZoomX
			// 
			resources.ApplyResources(this.numericUpDownZoomX, StringTable.ZoomXInputName());
			this.numericUpDownZoomX.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numericUpDownZoomX.Minimum = new decimal(new int[] { 10000, 0, 0, -2147483648 });
			this.numericUpDownZoomX.Name = StringTable.ZoomXInputName();
			this.numericUpDownZoomX.Tag = StringTable.ZoomXKey();
			this.numericUpDownZoomX.Value = new decimal(new int[] { 100, 0, 0, 0 });
			// 
			// labelZoomX
			// 
			resources.ApplyResources(this.labelZoomX, StringTable.ZoomXLabelName());
			this.labelZoomX.Name = StringTable.ZoomXLabelName();
			// 
			// numericUpDownOpacity
			// 
			resources.ApplyResources(this.numericUpDownOpacity, StringTable.OpacityInputName());
			this.numericUpDownOpacity.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
			this.numericUpDownOpacity.Name = StringTable.OpacityInputName();
			this.numericUpDownOpacity.Tag = StringTable.GetString239();
			this.numericUpDownOpacity.Value = new decimal(new int[] { 255, 0, 0, 0 });
			// 
			// labelOpacity
			// 
			resources.ApplyResources(this.labelOpacity, StringTable.OpacityLabelName());
			this.labelOpacity.Name = StringTable.OpacityLabelName();
			// 
			// labelBlendMode
			// 
			resources.ApplyResources(this.labelBlendMode, StringTable.BlendModeLabelName());
			this.labelBlendMode.Name = StringTable.BlendModeLabelName();
			// 
			// comboBoxBlendMode
			// 
			this.comboBoxBlendMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBlendMode.FormattingEnabled = true;
			this.comboBoxBlendMode.Items.AddRange(new object[] {
			resources.GetString(StringTable.BlendModeItemKey())});
			resources.ApplyResources(this.comboBoxBlendMode, StringTable.BlendModeComboName());
			this.comboBoxBlendMode.Name = StringTable.BlendModeComboName();
			this.comboBoxBlendMode.Tag = StringTable.BlendModeTag();
			// 
			// comboBoxViewportToUse
			// 
			this.comboBoxViewportToUse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxViewportToUse.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxViewportToUse, StringTable.GetString243());
			this.comboBoxViewportToUse.Name = StringTable.GetString243();
			this.comboBoxViewportToUse.Tag = StringTable.GetString243();
			// 
			// comboBoxPictureNumberToUse
			// 
			this.comboBoxPictureNumberToUse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPictureNumberToUse.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxPictureNumberToUse, StringTable.GetString244());
			this.comboBoxPictureNumberToUse.Name = StringTable.GetString244();
			this.comboBoxPictureNumberToUse.Tag = StringTable.GetString244();
			// 
			// comboBoxOrigin
			// 
			this.comboBoxOrigin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxOrigin.FormattingEnabled = true;
			this.comboBoxOrigin.Items.AddRange(new object[] {
			resources.GetString(StringTable.OriginItem1Key()),
			resources.GetString(StringTable.OriginItem2Key()),
			resources.GetString(StringTable.OriginItem3Key()),
			resources.GetString(StringTable.OriginItem4Key()),
			resources.GetString(StringTable.OriginItem5Key()),
			resources.GetString(StringTable.OriginItem6Key()),
			resources.GetString(StringTable.OriginItem7Key()),
			resources.GetString(StringTable.OriginItem8Key()),
			resources.GetString(StringTable.OriginItem9Key())});
			resources.ApplyResources(this.comboBoxOrigin, StringTable.OriginComboName());
			this.comboBoxOrigin.Name = StringTable.OriginComboName();
			this.comboBoxOrigin.Tag = StringTable.OriginTag();
			// 
			// labelOrigin
			// 
			resources.ApplyResources(this.labelOrigin, StringTable.OriginLabelName());
			this.labelOrigin.Name = StringTable.OriginLabelName();
			// 
			// EventCommandDialog_ShowPicture
			// 
			this.AcceptButton = this.buttonOK;
			resources.ApplyResources(this, StringTable.FormResourceName());
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.comboBoxOrigin);
			this.Controls.Add(this.labelOrigin);
			this.Controls.Add(this.comboBoxPictureNumberToUse);
			this.Controls.Add(this.comboBoxViewportToUse);
			this.Controls.Add(this.comboBoxBlendMode);
			this.Controls.Add(this.labelBlendMode);
			this.Controls.Add(this.numericUpDownOpacity);
			this.Controls.Add(this.labelOpacity);
			this.Controls.Add(this.groupBoxZoom);
			this.Controls.Add(this.labelVariableX);
			this.Controls.Add(this.labelVariableY);
			this.Controls.Add(this.numericUpDownY);
			this.Controls.Add(this.labelY);
			this.Controls.Add(this.numericUpDownX);
			this.Controls.Add(this.labelX);
			this.Controls.Add(this.radioButtonUseVariable);
			this.Controls.Add(this.radioButtonDirect);
			this.Controls.Add(this.groupBoxMode);
			this.Controls.Add(this.labelPictureFile);
			this.Controls.Add(this.buttonTransparentColorFilePath);
			this.Controls.Add(this.numericUpDownPictureNumber);
			this.Controls.Add(this.labelPictureNumber);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = StringTable.ShowPictureDialogName();
			this.ShowIcon = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Load += new System.EventHandler(this.EventCommandDialog_ShowPicture_Load);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPictureNumber)).EndInit();
			this.groupBoxMode.ResumeLayout(false);
			this.groupBoxMode.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownY)).EndInit();
			this.groupBoxZoom.ResumeLayout(false);
			this.groupBoxZoom.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOpacity)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
