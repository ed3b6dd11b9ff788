/*
 * Modal editor for a map event command of type 61. Edit clones the given command, or creates one,
 * and stores it in editedCommand before showing the form. The Load handler fills the event list
 * and copies the command into the controls. On OK, Edit copies the control values back into the
 * copy. Refresh and the selection handler keep the refresh button's state in step with the
 * selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Actions;
using App.Sheets.Translation;
using Creator.Components;
using Dialogs;
using GameData;
using Localization;

#pragma warning disable IDE0068 // Use recommended dispose pattern // because it MAKES MORE SENSE

namespace Creator
{
	public class EventCommandDialog_ShowEmoticon : EventCommandDialogBase
	{
		System.ComponentModel.IContainer components;
		Button btn_Accept;
		Button btn_Cancel;
		Label lbl_Character;
		ComboBox combo;
		ComboBox character_Emoticon;
		Label lbl_Emoticon;
		Button btn_refresh;
		Label lbl_Refresh;

		public EventCommandDialog_ShowEmoticon()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Returns null when the dialog is not accepted. The caller's data is left untouched,
		/// because only the deep clone is written to.
		/// </summary>
		public GameMapEventCommand Edit(GameMapEventCommand data = null)
		{
			GameMapEventCommand command = data == null ? new GameMapEventCommand
			{
				type = 61
			}
			: Helpers.DeepCloneMessage<GameMapEventCommand>(data);

			// Must be set before ShowDialog because the Load handler reads it to fill the
			// controls.
			editedCommand = command;

			if (base.ShowDialog() == DialogResult.OK)
			{
				ControlExtensions.SaveControlValues(this, editedCommand, null);

				return editedCommand;
			}
			return null;
		}



		void btn_Accept_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}


        public override void Refresh()
        {
            base.Refresh();
			// Enabled only when index 0, the empty entry inserted at Load, is selected and the
			// project's gameType is 1.
			btn_refresh.Enabled = combo.SelectedIndex == 0 && Project.instance.ProjectData.gameType == 1;
			UpdateTargetButtonText(btn_refresh, null);
		}

		private void combo_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Same rule as in Refresh, checked again on every selection change.
			btn_refresh.Enabled = combo.SelectedIndex == 0 && Project.instance.ProjectData.gameType == 1;
		}

		void EventCommandDialog_ShowEmoticon_Load(object sender, EventArgs e)
		{
			List<NameData<string>> cList = Project.instance.selectedMap.GetEventNames();
			// Index 0 is an empty entry with a null value, which the refresh button's rule depends
			// on.
			cList.Insert(0, new NameData<string>(StringTable.EmptyEntryText(), null));
			ControlExtensions.FillComboBox(combo, cList, false);

			ControlExtensions.LoadControlValues(this, editedCommand, null);
			// Called after LoadControlValues so the button state matches the loaded selection.
			Refresh();
		}

		private void btn_refresh_Click(object sender, EventArgs e)
		{
			SelectTargetPlayers();
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) { components.Dispose(); }
			base.Dispose(disposing);
		}

		/// <summary>
		/// The emoticon combo is filled with ten resource strings in a fixed order.
		/// </summary>
		void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(EventCommandDialog_ShowEmoticon));
			btn_Accept = new Button();
			btn_Cancel = new Button();
			lbl_Character = new Label();
			combo = new ComboBox();
			lbl_Emoticon = new Label();
			character_Emoticon = new ComboBox();
			btn_refresh = new Button();
			lbl_Refresh = new Label();
			SuspendLayout();
			// btn_Accept
			resources.ApplyResources(btn_Accept, StringTable.OkButtonName());
			btn_Accept.DialogResult = DialogResult.OK;
			btn_Accept.Name = StringTable.OkButtonName();
			btn_Accept.UseVisualStyleBackColor = true;
			btn_Accept.Click += new EventHandler(btn_Accept_Click);
			// btn_Cancel
			resources.ApplyResources(btn_Cancel, StringTable.CancelButtonName());
			btn_Cancel.DialogResult = DialogResult.Cancel;
			btn_Cancel.Name = StringTable.CancelButtonName();
			btn_Cancel.UseVisualStyleBackColor = true;
			// lbl_Character
			resources.ApplyResources(lbl_Character, StringTable.IntensityLabelName());
			lbl_Character.Name = StringTable.IntensityLabelName();
			// combo
			combo.DropDownStyle = ComboBoxStyle.DropDownList;
			combo.FormattingEnabled = true;
			resources.ApplyResources(combo, StringTable.CharacterComboName());
			combo.Name = StringTable.CharacterComboName();
			combo.Tag = StringTable.CharacterComboTag();
			combo.SelectedIndexChanged += new EventHandler(combo_SelectedIndexChanged);
			// lbl_Emoticon
			resources.ApplyResources(lbl_Emoticon, StringTable.DurationLabelName());
			lbl_Emoticon.Name = StringTable.DurationLabelName();
			// character_Emoticon
			character_Emoticon.DropDownStyle = ComboBoxStyle.DropDownList;
			character_Emoticon.FormattingEnabled = true;
			character_Emoticon.Items.AddRange(new object[]
			{
				resources.GetString(StringTable.EmoticonItem1()),
				resources.GetString(StringTable.EmoticonItem2()),
				resources.GetString(StringTable.EmoticonItem3()),
				resources.GetString(StringTable.EmoticonItem4()),
				resources.GetString(StringTable.EmoticonItem5()),
				resources.GetString(StringTable.EmoticonItem6()),
				resources.GetString(StringTable.EmoticonItem7()),
				resources.GetString(StringTable.EmoticonItem8()),
				resources.GetString(StringTable.EmoticonItem9()),
				resources.GetString(StringTable.EmoticonItem10())
			});
			resources.ApplyResources(character_Emoticon, StringTable.EmoticonComboName());
			character_Emoticon.Name = StringTable.EmoticonComboName();
			character_Emoticon.Tag = StringTable.GetString236();
			// btn_refresh
			resources.ApplyResources(btn_refresh, StringTable.RefreshButtonName());
			btn_refresh.Name = StringTable.RefreshButtonName();
			btn_refresh.UseVisualStyleBackColor = true;
			btn_refresh.Click += new EventHandler(btn_refresh_Click);
			// lbl_Refresh
			resources.ApplyResources(lbl_Refresh, StringTable.RefreshLabelName());
			lbl_Refresh.Name = StringTable.RefreshLabelName();
			// form
			AcceptButton = btn_Accept;
			resources.ApplyResources(this, StringTable.FormResourceName());
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = btn_Cancel;
			Controls.Add(btn_refresh);
			Controls.Add(lbl_Refresh);
			Controls.Add(character_Emoticon);
			Controls.Add(lbl_Emoticon);
			Controls.Add(combo);
			Controls.Add(lbl_Character);
			Controls.Add(btn_Cancel);
			Controls.Add(btn_Accept);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = StringTable.ShowEmoticonFormName();
			ShowIcon = false;
			SizeGripStyle = SizeGripStyle.Hide;
			Load += new EventHandler(EventCommandDialog_ShowEmoticon_Load);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
#pragma warning restore IDE0068 // Use recommended dispose pattern
