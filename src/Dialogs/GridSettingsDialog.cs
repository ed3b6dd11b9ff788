/*
 * Edits panorama layout settings in a modal form. EditSettings works on a clone of the given
 * GamePanorama, or a new one for null, and copies its scale, offset, gap, distance and loop fields
 * into the controls before showing the dialog. On OK it writes the controls back into the clone
 * and returns it; on Cancel it returns null, and the caller's object is never changed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Localization;
using GameData;

namespace Dialogs
{
	/// <summary>パノラマ設定ダイアログ。</summary>
	public class GridSettingsDialog : Form
	{
		private GamePanorama panorama;
		private System.ComponentModel.IContainer components;
		private Button cancelButton;
		private Button okButton;
		private Label scaleXLabel;
		private NumericInput scaleXInput;
		private Label scaleYLabel;
		private NumericInput scaleYInput;
		private Label offsetXLabel;
		private NumericInput offsetXInput;
		private Label offsetYLabel;
		private NumericInput offsetYInput;
		private Label gapXLabel;
		private NumericInput gapXInput;
		private Label gapYLabel;
		private NumericInput gapYInput;
		private Label distanceXLabel;
		private NumericInput distanceXInput;
		private Label distanceYLabel;
		private NumericInput distanceYInput;
		private CheckBox loopXCheckBox;
		private CheckBox loopYCheckBox;

		
		public GridSettingsDialog()
		{
			InitializeComponent();
		}

		
		private void GridSettingsDialog_Load(object obj, EventArgs ea)
		{
		}

		
		public GamePanorama EditSettings(GamePanorama value)
		{
			panorama = value != null ? Helpers.DeepCloneMessage(value) : new GamePanorama();
			// A float-to-decimal cast throws OverflowException for NaN or infinity.
			// InitializeComponent gives each input a range of -10000 to 10000, steps of 0.0001 and
			// two shown decimal places.
			scaleXInput.Value = (decimal) panorama.scaleX;
			scaleYInput.Value = (decimal) panorama.scaleY;
			offsetXInput.Value = (decimal) panorama.offsetX;
			offsetYInput.Value = (decimal) panorama.offsetY;
			gapXInput.Value = (decimal) panorama.gapX;
			gapYInput.Value = (decimal) panorama.gapY;
			loopXCheckBox.Checked = panorama.loopX;
			loopYCheckBox.Checked = panorama.loopY;
			distanceXInput.Value = (decimal) panorama.distanceX;
			distanceYInput.Value = (decimal) panorama.distanceY;
			if (ShowDialog() == DialogResult.OK)
			{
				// Converting decimal back to float may lose precision, so a returned value can
				// differ slightly from what the input showed.
				panorama.scaleX = (float) scaleXInput.Value;
				panorama.scaleY = (float) scaleYInput.Value;
				panorama.offsetX = (float) offsetXInput.Value;
				panorama.offsetY = (float) offsetYInput.Value;
				panorama.gapX = (float) gapXInput.Value;
				panorama.gapY = (float) gapYInput.Value;
				panorama.loopX = loopXCheckBox.Checked;
				panorama.loopY = loopYCheckBox.Checked;
				panorama.distanceX = (float) distanceXInput.Value;
				panorama.distanceY = (float) distanceYInput.Value;
				return panorama;
			}
			return null;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GridSettingsDialog));
			cancelButton = new Button();
			okButton = new Button();
			scaleXLabel = new Label();
			scaleXInput = new NumericInput();
			scaleYLabel = new Label();
			scaleYInput = new NumericInput();
			offsetXLabel = new Label();
			offsetXInput = new NumericInput();
			offsetYLabel = new Label();
			offsetYInput = new NumericInput();
			gapXLabel = new Label();
			gapXInput = new NumericInput();
			gapYLabel = new Label();
			gapYInput = new NumericInput();
			distanceXLabel = new Label();
			distanceXInput = new NumericInput();
			distanceYLabel = new Label();
			distanceYInput = new NumericInput();
			loopXCheckBox = new CheckBox();
			loopYCheckBox = new CheckBox();
			((System.ComponentModel.ISupportInitialize) scaleXInput).BeginInit();
			((System.ComponentModel.ISupportInitialize) scaleYInput).BeginInit();
			((System.ComponentModel.ISupportInitialize) offsetXInput).BeginInit();
			((System.ComponentModel.ISupportInitialize) offsetYInput).BeginInit();
			((System.ComponentModel.ISupportInitialize) gapXInput).BeginInit();
			((System.ComponentModel.ISupportInitialize) gapYInput).BeginInit();
			((System.ComponentModel.ISupportInitialize) distanceXInput).BeginInit();
			((System.ComponentModel.ISupportInitialize) distanceYInput).BeginInit();
			SuspendLayout();
			resources.ApplyResources(cancelButton, StringTable.CancelButtonName());
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Name = StringTable.CancelButtonName();
			cancelButton.UseVisualStyleBackColor = true;
			resources.ApplyResources(okButton, StringTable.OkButtonName());
			okButton.DialogResult = DialogResult.OK;
			okButton.Name = StringTable.OkButtonName();
			okButton.UseVisualStyleBackColor = true;
			resources.ApplyResources(scaleXLabel, StringTable.ScaleLabelName());
			scaleXLabel.Name = StringTable.ScaleLabelName();
			scaleXInput.DecimalPlaces = 2;
			scaleXInput.Increment = new decimal(new int[] {1, 0, 0, 262144});
			resources.ApplyResources(scaleXInput, StringTable.ScaleXInputName());
			scaleXInput.Maximum = new decimal(new int[] {10000, 0, 0, 0});
			scaleXInput.Minimum = new decimal(new int[] {10000, 0, 0, int.MinValue});
			scaleXInput.Name = StringTable.ScaleXInputName();
			scaleXInput.Value = new decimal(new int[] {1, 0, 0, 0});
			resources.ApplyResources(scaleYLabel, StringTable.IntensityLabelName());
			scaleYLabel.Name = StringTable.IntensityLabelName();
			scaleYInput.DecimalPlaces = 2;
			scaleYInput.Increment = new decimal(new int[] {1, 0, 0, 262144});
			resources.ApplyResources(scaleYInput, StringTable.ScaleYInputName());
			scaleYInput.Maximum = new decimal(new int[] {10000, 0, 0, 0});
			scaleYInput.Minimum = new decimal(new int[] {10000, 0, 0, int.MinValue});
			scaleYInput.Name = StringTable.ScaleYInputName();
			scaleYInput.Value = new decimal(new int[] {1, 0, 0, 0});
			resources.ApplyResources(offsetXLabel, StringTable.DurationLabelName());
			offsetXLabel.Name = StringTable.DurationLabelName();
			offsetXInput.DecimalPlaces = 2;
			offsetXInput.Increment = new decimal(new int[] {1, 0, 0, 262144});
			resources.ApplyResources(offsetXInput, StringTable.OffsetXInputName());
			offsetXInput.Maximum = new decimal(new int[] {10000, 0, 0, 0});
			offsetXInput.Minimum = new decimal(new int[] {10000, 0, 0, int.MinValue});
			offsetXInput.Name = StringTable.OffsetXInputName();
			offsetXInput.Value = new decimal(new int[] {1, 0, 0, 0});
			resources.ApplyResources(offsetYLabel, StringTable.OffsetYLabelName());
			offsetYLabel.Name = StringTable.OffsetYLabelName();
			offsetYInput.DecimalPlaces = 2;
			offsetYInput.Increment = new decimal(new int[] {1, 0, 0, 262144});
			resources.ApplyResources(offsetYInput, StringTable.OffsetYInputName());
			offsetYInput.Maximum = new decimal(new int[] {10000, 0, 0, 0});
			offsetYInput.Minimum = new decimal(new int[] {10000, 0, 0, int.MinValue});
			offsetYInput.Name = StringTable.OffsetYInputName();
			offsetYInput.Value = new decimal(new int[] {1, 0, 0, 0});
			resources.ApplyResources(gapXLabel, StringTable.GapXLabelName());
			gapXLabel.Name = StringTable.GapXLabelName();
			gapXInput.DecimalPlaces = 2;
			gapXInput.Increment = new decimal(new int[] {1, 0, 0, 262144});
			resources.ApplyResources(gapXInput, StringTable.GapXInputName());
			gapXInput.Maximum = new decimal(new int[] {10000, 0, 0, 0});
			gapXInput.Minimum = new decimal(new int[] {10000, 0, 0, int.MinValue});
			gapXInput.Name = StringTable.GapXInputName();
			gapXInput.Value = new decimal(new int[] {1, 0, 0, 0});
			resources.ApplyResources(gapYLabel, StringTable.GapYLabelName());
			gapYLabel.Name = StringTable.GapYLabelName();
			gapYInput.DecimalPlaces = 2;
			gapYInput.Increment = new decimal(new int[] {1, 0, 0, 262144});
			resources.ApplyResources(gapYInput, StringTable.GapYInputName());
			gapYInput.Maximum = new decimal(new int[] {10000, 0, 0, 0});
			gapYInput.Minimum = new decimal(new int[] {10000, 0, 0, int.MinValue});
			gapYInput.Name = StringTable.GapYInputName();
			gapYInput.Value = new decimal(new int[] {1, 0, 0, 0});
			resources.ApplyResources(distanceXLabel, StringTable.DistanceXLabelName());
			distanceXLabel.Name = StringTable.DistanceXLabelName();
			distanceXInput.DecimalPlaces = 2;
			distanceXInput.Increment = new decimal(new int[] {1, 0, 0, 262144});
			resources.ApplyResources(distanceXInput, StringTable.DistanceXInputName());
			distanceXInput.Maximum = new decimal(new int[] {10000, 0, 0, 0});
			distanceXInput.Minimum = new decimal(new int[] {10000, 0, 0, int.MinValue});
			distanceXInput.Name = StringTable.DistanceXInputName();
			distanceXInput.Value = new decimal(new int[] {1, 0, 0, 0});
			resources.ApplyResources(distanceYLabel, StringTable.DistanceYLabelName());
			distanceYLabel.Name = StringTable.DistanceYLabelName();
			distanceYInput.DecimalPlaces = 2;
			distanceYInput.Increment = new decimal(new int[] {1, 0, 0, 262144});
			resources.ApplyResources(distanceYInput, StringTable.DistanceYInputName());
			distanceYInput.Maximum = new decimal(new int[] {10000, 0, 0, 0});
			distanceYInput.Minimum = new decimal(new int[] {10000, 0, 0, int.MinValue});
			distanceYInput.Name = StringTable.DistanceYInputName();
			distanceYInput.Value = new decimal(new int[] {1, 0, 0, 0});
			resources.ApplyResources(loopXCheckBox, StringTable.LoopXCheckBoxName());
			loopXCheckBox.Name = StringTable.LoopXCheckBoxName();
			loopXCheckBox.UseVisualStyleBackColor = true;
			resources.ApplyResources(loopYCheckBox, StringTable.LoopYCheckBoxName());
			loopYCheckBox.Name = StringTable.LoopYCheckBoxName();
			loopYCheckBox.UseVisualStyleBackColor = true;
			resources.ApplyResources(this, StringTable.FormResourceName());
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = cancelButton;
			Controls.Add(loopYCheckBox);
			Controls.Add(loopXCheckBox);
			Controls.Add(distanceYLabel);
			Controls.Add(distanceYInput);
			Controls.Add(distanceXLabel);
			Controls.Add(distanceXInput);
			Controls.Add(gapYLabel);
			Controls.Add(gapYInput);
			Controls.Add(gapXLabel);
			Controls.Add(gapXInput);
			Controls.Add(offsetYLabel);
			Controls.Add(offsetYInput);
			Controls.Add(offsetXLabel);
			Controls.Add(offsetXInput);
			Controls.Add(scaleYLabel);
			Controls.Add(scaleYInput);
			Controls.Add(scaleXLabel);
			Controls.Add(scaleXInput);
			Controls.Add(cancelButton);
			Controls.Add(okButton);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = StringTable.GridSettingsDialogName();
			ShowIcon = false;
			SizeGripStyle = SizeGripStyle.Hide;
			Load += GridSettingsDialog_Load;
			((System.ComponentModel.ISupportInitialize) scaleXInput).EndInit();
			((System.ComponentModel.ISupportInitialize) scaleYInput).EndInit();
			((System.ComponentModel.ISupportInitialize) offsetXInput).EndInit();
			((System.ComponentModel.ISupportInitialize) offsetYInput).EndInit();
			((System.ComponentModel.ISupportInitialize) gapXInput).EndInit();
			((System.ComponentModel.ISupportInitialize) gapYInput).EndInit();
			((System.ComponentModel.ISupportInitialize) distanceXInput).EndInit();
			((System.ComponentModel.ISupportInitialize) distanceYInput).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
