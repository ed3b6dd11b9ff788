/*
 * Lets the user check players and special targets in a modal list and returns their ids. The list
 * starts with eight fixed targets, ids -1 to -8, followed by one entry per player, ids 0 to
 * maxPlayers-1. SelectPlayers rebuilds the player part for the chosen project, Load checks the
 * entries whose ids were passed in, and after OK the checked ids are collected. BuildLabels turns
 * ids back into text with the same scheme.
 */
using Actions;
using GameData;
using Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Dialogs
{
	public class PlayerSelectDialog : Form
	{
		/// <summary>
		/// Pairs display text with the id it stands for; ToString supplies the text the
		/// CheckedListBox shows.
		/// </summary>
		private class PlayerItem
		{
			private string text;

			public int PlayerId;

			public PlayerItem(string str, int num)
			{
				text = str;
				PlayerId = num;
			}

			public override string ToString()
			{
				return text;
			}
		}

		private GameProject project;

		private IContainer components;

		private Button okButton;

		private Button cancelButton;

		private GroupBox playerGroupBox;

		private CheckedListBox playerListBox;

		/// <summary>
		/// Ids -1 to -8 get fixed labels, and ids from 0 get the player prefix with a one-based
		/// number, so 2 becomes prefix plus 3. Ids below -8 are skipped, so the result can be
		/// shorter than the input.
		/// </summary>
		internal static List<string> BuildLabels(List<int> list)
		{
			List<string> list2 = new List<string>();
			foreach (int item in list)
			{
				if (item == -1)
				{
					list2.Add(StringTable.TargetLabel1());
				}
				else if (item == -2)
				{
					list2.Add(StringTable.TargetLabel2());
				}
				else if (item == -3)
				{
					list2.Add(StringTable.TargetLabel3());
				}
				else if (item == -4)
				{
					list2.Add(StringTable.TargetLabel4());
				}
				else if (item == -5)
				{
					list2.Add(StringTable.TargetLabel5());
				}
				else if (item == -6)
				{
					list2.Add(StringTable.TargetLabel6());
				}
				else if (item == -7)
				{
					list2.Add(StringTable.TargetLabel7());
				}
				else if (item == -8)
				{
					list2.Add(StringTable.TargetLabel8());
				}
				else if (item >= 0)
				{
					list2.Add(StringTable.PlayerLabelPrefix() + (item + 1));
				}
			}
			return list2;
		}

		private List<int> selectedPlayers = new List<int>();

		public PlayerSelectDialog()
		{
			this.InitializeComponent();
			// Removes the designer's string items so every entry is a PlayerItem, which the casts
			// in SelectPlayers and Load rely on. Id -1 shows TargetItem1 here, while BuildLabels
			// uses TargetLabel1.
			playerListBox.Items.Clear();
			playerListBox.Items.Add(new PlayerSelectDialog.PlayerItem(StringTable.TargetItem1(), -1));
			playerListBox.Items.Add(new PlayerSelectDialog.PlayerItem(StringTable.TargetLabel2(), -2));
			playerListBox.Items.Add(new PlayerSelectDialog.PlayerItem(StringTable.TargetLabel3(), -3));
			playerListBox.Items.Add(new PlayerSelectDialog.PlayerItem(StringTable.TargetLabel4(), -4));
			playerListBox.Items.Add(new PlayerSelectDialog.PlayerItem(StringTable.TargetLabel5(), -5));
			playerListBox.Items.Add(new PlayerSelectDialog.PlayerItem(StringTable.TargetLabel6(), -6));
			playerListBox.Items.Add(new PlayerSelectDialog.PlayerItem(StringTable.TargetLabel7(), -7));
			playerListBox.Items.Add(new PlayerSelectDialog.PlayerItem(StringTable.TargetLabel8(), -8));
			// project has no value yet during construction, so this always takes the current
			// project's data.
			if (project == null)
			{
				project = Project.instance.ProjectData;
			}
			for (int i = 0; i < project.maxPlayers; i++)
			{
				playerListBox.Items.Add(new PlayerSelectDialog.PlayerItem(StringTable.PlayerLabelPrefix() + (i + 1), i));
			}
		}

		public List<int> SelectPlayers(List<int> list = null, GameProject gameProject = null)
		{
			this.selectedPlayers = ((list == null) ? new List<int>() : new List<int>(list));
			project = (gameProject == null) ? Project.instance.ProjectData : gameProject;
			// Keeps the eight fixed targets and drops the old player entries; with maxPlayers 4
			// the list ends with 8 + 4 = 12 items, player ids 0 to 3.
			while (playerListBox.Items.Count > 8)
			{
				playerListBox.Items.RemoveAt(8);
			}
			for (int j = 0; j < project.maxPlayers; j++)
			{
				playerListBox.Items.Add(new PlayerSelectDialog.PlayerItem(StringTable.PlayerLabelPrefix() + (j + 1), j));
			}
			if (base.ShowDialog() == DialogResult.OK)
			{
				// The result holds only checked ids, in list order. A passed id with no entry,
				// such as 5 when maxPlayers is 4, is not returned.
				selectedPlayers.Clear();
				for (int i = 0; i < playerListBox.CheckedItems.Count; i++)
				{
					selectedPlayers.Add((playerListBox.CheckedItems[i] as PlayerSelectDialog.PlayerItem).PlayerId);
				}
				return selectedPlayers;
			}
			return null;
		}

		private void OkButton_Click(object obj, EventArgs eventArgs)
		{
			base.DialogResult = DialogResult.OK;
		}

		private void PlayerSelectDialog_Load(object obj, EventArgs eventArgs)
		{
			for (int i = 0; i < playerListBox.Items.Count; i++)
			{
				PlayerSelectDialog.PlayerItem playerItem = (playerListBox.Items[i] as PlayerSelectDialog.PlayerItem);
				if (selectedPlayers.Contains(playerItem.PlayerId))
				{
					playerListBox.SetItemChecked(i, true);
				}
			}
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
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(PlayerSelectDialog));
			okButton = new Button();
			cancelButton = new Button();
			playerGroupBox = new GroupBox();
			playerListBox = new CheckedListBox();
			playerGroupBox.SuspendLayout();
			SuspendLayout();
			componentResourceManager.ApplyResources(okButton, StringTable.OkButtonName());
			okButton.DialogResult = DialogResult.OK;
			okButton.Name = StringTable.OkButtonName();
			okButton.UseVisualStyleBackColor = true;
			okButton.Click += new EventHandler(OkButton_Click);
			componentResourceManager.ApplyResources(cancelButton, StringTable.CancelButtonName());
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Name = StringTable.CancelButtonName();
			cancelButton.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(playerGroupBox, StringTable.GroupBoxName());
			playerGroupBox.Controls.Add(playerListBox);
			playerGroupBox.Name = StringTable.GroupBoxName();
			playerGroupBox.TabStop = false;
			componentResourceManager.ApplyResources(playerListBox, StringTable.PlayerListName());
			playerListBox.FormattingEnabled = true;
			playerListBox.Items.AddRange(new object[]
			{
				componentResourceManager.GetString(StringTable.PlayerListItem0()),
				componentResourceManager.GetString(StringTable.PlayerListItem1()),
				componentResourceManager.GetString(StringTable.PlayerListItem2()),
				componentResourceManager.GetString(StringTable.PlayerListItem3()),
				componentResourceManager.GetString(StringTable.PlayerListItem4()),
				componentResourceManager.GetString(StringTable.PlayerListItem5()),
				componentResourceManager.GetString(StringTable.PlayerListItem6()),
				componentResourceManager.GetString(StringTable.PlayerListItem7()),
				componentResourceManager.GetString(StringTable.PlayerListItem8()),
				componentResourceManager.GetString(StringTable.PlayerListItem9()),
				componentResourceManager.GetString(StringTable.PlayerListItem10()),
				componentResourceManager.GetString(StringTable.PlayerListItem11()),
				componentResourceManager.GetString(StringTable.PlayerListItem12()),
				componentResourceManager.GetString(StringTable.PlayerListItem13()),
				componentResourceManager.GetString(StringTable.PlayerListItem14()),
				componentResourceManager.GetString(StringTable.PlayerListItem15()),
				componentResourceManager.GetString(StringTable.PlayerListItem16()),
				componentResourceManager.GetString(StringTable.PlayerListItem17())
			});
			playerListBox.Name = StringTable.PlayerListName();
			AcceptButton = okButton;
			componentResourceManager.ApplyResources(this, StringTable.FormResourceName());
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = cancelButton;
			Controls.Add(playerGroupBox);
			Controls.Add(cancelButton);
			Controls.Add(okButton);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = StringTable.PlayerSelectFormName();
			ShowIcon = false;
			SizeGripStyle = SizeGripStyle.Hide;
			Load += new EventHandler(PlayerSelectDialog_Load);
			playerGroupBox.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
