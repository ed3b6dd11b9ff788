/*
 * Lets the user edit working copies of the project's teams and player slots on two tabs: one for
 * team membership, names, numbers, flags and tags, and one for slot colors. The constructor
 * deep-clones both lists from Project.instance, brings the slot list to maxPlayers entries and
 * lets TeamBalancer adjust the teams. It then binds the team controls to the copies and subscribes
 * change tracking, so edits call Project.instance.MarkChanged. A slot moves between teams by drag
 * and drop, relayed through the draggedSlot field. The project's lists are replaced by the copies
 * when the form closes.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Actions;
using App.Sheets.Translation;
using Core;
using Creator;
using Creator.Components;
using GameData;
using Localization;

namespace Dialogs
{
	public class TeamEditorForm : Form
	{
		/// <summary>
		/// Working copies of the project's teams. The constructor reads teams[0] to teams[3]
		/// directly, so at least four must exist once balancing is done.
		/// </summary>
		List<GameTeam> teams;

		/// <summary>
		/// Working copies of the player slots. A slot's list index plus one is the player number
		/// shown everywhere in this form.
		/// </summary>
		List<GamePlayerSlot> playerSlots;

		/// <summary>
		/// Index of the slot being dragged between team lists, or -1 when no drag is pending. Team
		/// lists accept a drop only while it is zero or more.
		/// </summary>
		int draggedSlot = -1;

		IContainer components;

		GroupBox team2GroupBox;
		CheckBox team2FirstCheckBox;
		CheckBox team2SecondCheckBox;
		ListBox team2SlotsListBox;
		TextBox team2NameTextBox;
		Label team2NameLabel;
		GroupBox team4GroupBox;

		CheckBox team4FirstCheckBox;
		CheckBox team4SecondCheckBox;
		ListBox team4SlotsListBox;
		TextBox team4NameTextBox;
		Label team4NameLabel;
		GroupBox team3GroupBox;

		CheckBox team3FirstCheckBox;
		CheckBox team3SecondCheckBox;
		ListBox team3SlotsListBox;
		TextBox team3NameTextBox;
		Label team3NameLabel;
		BufferedTabControl tabControl;
		TabPage slotsTabPage;
		BufferedListView slotsListView;
		ColumnHeader slotColumnHeader;
		ColumnHeader colorColumnHeader;
		TabPage teamsTabPage;
		GroupBox slotGroupBox;
		TextBox slotNameTextBox;
		Label slotNameLabel;
		ColorDialog colorDialog;
		Button pickColorButton;
		PictureBox colorPreviewBox;
		Label colorLabel;
		GroupBox paletteGroupBox;
		TableLayoutPanel paletteTable;
		PictureBox swatch1;
		PictureBox swatch2;
		PictureBox swatch3;
		PictureBox swatch4;
		PictureBox swatch5;
		PictureBox swatch6;
		PictureBox swatch7;
		PictureBox swatch8;
		PictureBox swatch9;
		PictureBox swatch10;
		PictureBox swatch11;
		PictureBox swatch12;
		PictureBox swatch13;
		PictureBox swatch14;
		PictureBox swatch15;
		PictureBox swatch16;
		Button team2TagButton;

		Button team4TagButton;

		Button team3TagButton;
		GroupBox team1GroupBox;
		Button team1TagButton;
		CheckBox team1FirstCheckBox;
		CheckBox team1SecondCheckBox;
		ListBox team1SlotsListBox;
		TextBox team1NameTextBox;
		Label team1NameLabel;

		Label team2NumberLabel;

		NumericInput team2NumberInput;

		Label team4NumberLabel;

		NumericInput team4NumberInput;

		Label team3NumberLabel;

		NumericInput team3NumberInput;

		Label team1NumberLabel;

		NumericInput team1NumberInput;

		public TeamEditorForm()
		{
			InitializeComponent();
			// Deep clones keep edits off the project's own objects until OnFormClosing copies the
			// lists back.
			teams = Enumerable.ToList(Enumerable.Select(Project.instance.ProjectData.teams, team => Helpers.DeepCloneMessage(team)));
			playerSlots = Enumerable.ToList(Enumerable.Select(Project.instance.ProjectData.playerSlots, slot => Helpers.DeepCloneMessage(slot)));
			// A slot count that differs from maxPlayers is resized here, and this counts as a
			// change to the project.
			if (playerSlots.Count != Project.instance.ProjectData.maxPlayers)
			{
				Helpers.Resize(playerSlots, Project.instance.ProjectData.maxPlayers);
				OnValueChanged();
			}
			// BalanceTeams returns true when it altered the teams, so the project is flagged as
			// changed before the user edits anything.
			if (TeamBalancer.BalanceTeams(teams, Project.instance.ProjectData))
			{
				OnValueChanged();
			}
			// Only these calls pass justCreated, so each list's drag handlers and each tag
			// button's click handler are attached once. RefreshTeamLists later rebinds only the
			// contents.
			BindTeam(team1SlotsListBox, team1TagButton, 0, justCreated: true);
			BindTeam(team2SlotsListBox, team2TagButton, 1, justCreated: true);
			BindTeam(team3SlotsListBox, team3TagButton, 2, justCreated: true);
			BindTeam(team4SlotsListBox, team4TagButton, 3, justCreated: true);
			base.DragDrop += OnFormDragDrop;
			// OnPropertyChanged writes every keystroke or check straight into the matching team
			// copy, not only when the control loses focus.
			ControlExtensions.BindControlSafe(team1NameTextBox, StringTable.TextPropertyName(), teams[0], StringTable.GetString278(), false, DataSourceUpdateMode.OnPropertyChanged);
			ControlExtensions.BindControlSafe(team2NameTextBox, StringTable.TextPropertyName(), teams[1], StringTable.GetString278(), false, DataSourceUpdateMode.OnPropertyChanged);
			ControlExtensions.BindControlSafe(team3NameTextBox, StringTable.TextPropertyName(), teams[2], StringTable.GetString278(), false, DataSourceUpdateMode.OnPropertyChanged);
			ControlExtensions.BindControlSafe(team4NameTextBox, StringTable.TextPropertyName(), teams[3], StringTable.GetString278(), false, DataSourceUpdateMode.OnPropertyChanged);
			ControlExtensions.BindControlSafe(team1NumberInput, StringTable.ValuePropertyName(), teams[0], StringTable.TeamValueMemberName(), false, DataSourceUpdateMode.OnPropertyChanged);
			ControlExtensions.BindControlSafe(team2NumberInput, StringTable.ValuePropertyName(), teams[1], StringTable.TeamValueMemberName(), false, DataSourceUpdateMode.OnPropertyChanged);
			ControlExtensions.BindControlSafe(team3NumberInput, StringTable.ValuePropertyName(), teams[2], StringTable.TeamValueMemberName(), false, DataSourceUpdateMode.OnPropertyChanged);
			ControlExtensions.BindControlSafe(team4NumberInput, StringTable.ValuePropertyName(), teams[3], StringTable.TeamValueMemberName(), false, DataSourceUpdateMode.OnPropertyChanged);
			ControlExtensions.BindControlSafe(team1FirstCheckBox, StringTable.CheckedPropertyName(), teams[0], StringTable.TeamFirstFlagMemberName(), false, DataSourceUpdateMode.OnPropertyChanged);
			ControlExtensions.BindControlSafe(team2FirstCheckBox, StringTable.CheckedPropertyName(), teams[1], StringTable.TeamFirstFlagMemberName(), false, DataSourceUpdateMode.OnPropertyChanged);
			ControlExtensions.BindControlSafe(team3FirstCheckBox, StringTable.CheckedPropertyName(), teams[2], StringTable.TeamFirstFlagMemberName(), false, DataSourceUpdateMode.OnPropertyChanged);
			ControlExtensions.BindControlSafe(team4FirstCheckBox, StringTable.CheckedPropertyName(), teams[3], StringTable.TeamFirstFlagMemberName(), false, DataSourceUpdateMode.OnPropertyChanged);
			ControlExtensions.BindControlSafe(team1SecondCheckBox, StringTable.CheckedPropertyName(), teams[0], StringTable.TeamSecondFlagMemberName(), false, DataSourceUpdateMode.OnPropertyChanged);
			ControlExtensions.BindControlSafe(team2SecondCheckBox, StringTable.CheckedPropertyName(), teams[1], StringTable.TeamSecondFlagMemberName(), false, DataSourceUpdateMode.OnPropertyChanged);
			ControlExtensions.BindControlSafe(team3SecondCheckBox, StringTable.CheckedPropertyName(), teams[2], StringTable.TeamSecondFlagMemberName(), false, DataSourceUpdateMode.OnPropertyChanged);
			ControlExtensions.BindControlSafe(team4SecondCheckBox, StringTable.CheckedPropertyName(), teams[3], StringTable.TeamSecondFlagMemberName(), false, DataSourceUpdateMode.OnPropertyChanged);
			// Runs after the bindings are set up, so the initial values pushed into the controls
			// happen before these handlers exist.
			HookChangeEvents(base.Controls);
			base.FormClosing += OnFormClosing;
			Refresh();
		}

		/// <summary>
		/// Walks the control tree, recursing through group boxes, panels (including the palette
		/// table) and each tab page. It subscribes OnValueChanged to the change events of text
		/// boxes, rich text boxes, check boxes, radio buttons and date pickers. The read-only slot
		/// name box is included, so OnSlotSelected setting its text also calls MarkChanged.
		/// </summary>
		void HookChangeEvents(Control.ControlCollection controls)
		{
			foreach (Control item in controls)
			{
				if (item is GroupBox)
				{
					HookChangeEvents(item.Controls);
				}
				else if (item is Panel)
				{
					HookChangeEvents(item.Controls);
				}
				else
				{
					if (item is TabControl)
					{
						foreach (TabPage tabPage in ((TabControl)item).TabPages)
						{
							HookChangeEvents(tabPage.Controls);
						}
						// The tab control itself gets no handler; only the controls on its pages
						// do.
						continue;
					}
					if (item is TextBox)
					{
						((TextBox)item).TextChanged += OnValueChanged;
					}
					else if (item is RichTextBox)
					{
						((RichTextBox)item).TextChanged += OnValueChanged;
					}
					else if (item is CheckBox)
					{
						((CheckBox)item).CheckedChanged += OnValueChanged;
					}
					else if (item is RadioButton)
					{
						((RadioButton)item).CheckedChanged += OnValueChanged;
					}
					else if (item is DateTimePicker)
					{
						((DateTimePicker)item).ValueChanged += OnValueChanged;
					}
				}
			}
		}

		/// <summary>
		/// The default arguments let code call this without parameters, and the same method serves
		/// as an EventHandler.
		/// </summary>
		void OnValueChanged(object sender = null, EventArgs e = null)
		{
			Project.instance.MarkChanged();
		}

		void RefreshTeamLists()
		{
			BindTeam(team1SlotsListBox, team1TagButton, 0);
			BindTeam(team2SlotsListBox, team2TagButton, 1);
			BindTeam(team3SlotsListBox, team3TagButton, 2);
			BindTeam(team4SlotsListBox, team4TagButton, 3);
		}

		/// <summary>
		/// Fills the list with one entry per slot number, labelled with the player prefix and the
		/// number plus one (slot 0 shows as player 1), and uses the slot number as the value. The
		/// tag button shows the no-tag text for 0, or else the flag names joined by the separator.
		/// An index past the end of teams does nothing.
		/// </summary>
		void BindTeam(ListBox listBox, Button tagButton, int index, bool justCreated = false)
		{
			GameTeam team = Helpers.GetAtOrDefault(teams, index, null);
			if (team == null)
			{
				return;
			}
			ControlExtensions.FillListBox(listBox, Enumerable.Select(team.playerSlots, slot => new NameData<int>(StringTable.PlayerPrefix() + (slot + 1), slot)), null, false);
			tagButton.Text = ((team.teamTag == 0) ? StringTable.NoTagText() : string.Join(StringTable.TagSeparator(), EventCommandDialog_SetTeamTag.FlagsToNames(team.teamTag)));
			if (justCreated)
			{
				listBox.AllowDrop = true;
				// When the drag leaves its source list, the selected slot of that list becomes the
				// slot to move.
				listBox.DragLeave += delegate
				{
					if (listBox.SelectedValue != null)
					{
						draggedSlot = (int)listBox.SelectedValue;
					}
				};
				// Without a recorded slot, the effect stays None and the drop is refused.
				listBox.DragEnter += delegate(object _, DragEventArgs args)
				{
					if (draggedSlot >= 0)
					{
						args.Effect = DragDropEffects.Copy;
					}
				};
				// Removing the slot from every team first keeps each slot in at most one team. For
				// example, dropping slot 2 from [0,2] onto [1,4] gives [0] and [1,2,4]. Dropping a
				// slot back on its own list leaves that list unchanged.
				listBox.DragDrop += delegate
				{
					if (draggedSlot >= 0)
					{
						foreach (GameTeam item in teams)
						{
							item.playerSlots.RemoveAll((int val) => val == draggedSlot);
						}
						team.playerSlots.Add(draggedSlot);
						team.playerSlots.Sort((int left, int right) => left.CompareTo(right));
						RefreshTeamLists();
						OnValueChanged();
					}
				};
				// Clearing draggedSlot first means a drag that never leaves its list cannot reuse
				// an older slot. IndexFromPoint returns a negative index when the click is below
				// the last item, so no drag starts.
				listBox.MouseDown += delegate(object _, MouseEventArgs args)
				{
					draggedSlot = -1;
					if (listBox.Items.Count != 0)
					{
						int itemIndex = listBox.IndexFromPoint(args.X, args.Y);
						if (itemIndex >= 0)
						{
							object data = listBox.Items[itemIndex];
							DoDragDrop(data, DragDropEffects.All);
						}
					}
				};
				// The tag is edited through the set-team-tag command dialog by passing it in and
				// reading it back as a command argument. A null result means the dialog was
				// cancelled, and the old tag stays.
				tagButton.Click += delegate
				{
					GameMapEventCommand command = new GameMapEventCommand();
					Helpers.SetArg(command, StringTable.GetString262(), team.teamTag);
					command = new EventCommandDialog_SetTeamTag().Edit(command);
					if (command != null)
					{
						team.teamTag = Helpers.GetArg(command, StringTable.GetString262(), 0u);
						tagButton.Text = ((team.teamTag == 0) ? StringTable.NoTagText() : string.Join(StringTable.TagSeparator(), EventCommandDialog_SetTeamTag.FlagsToNames(team.teamTag)));
					}
				};
			}
		}

		/// <summary>
		/// Rebuilds the slot list from playerSlots. The counter gives labels 1, 2, 3 and so on, and
		/// the color column holds the formatted color value. UseItemStyleForSubItems must be false,
		/// or the color column's ForeColor is ignored. Casting the uint to int keeps the ARGB bits,
		/// so 0xFFFF0000 becomes opaque red.
		/// </summary>
		public override void Refresh()
		{
			base.Refresh();
			int num = 0;
			ControlExtensions.FillListView(slotsListView, Enumerable.Select(playerSlots, (GamePlayerSlot slot) => new NameData<GamePlayerSlot>(StringTable.PlayerPrefix() + ++num, slot, StringTable.ColorPrefix() + slot.color.ToString(StringTable.ColorFormat()))), false);
			for (int i = 0; i < playerSlots.Count; i++)
			{
				slotsListView.Items[i].SubItems[1].ForeColor = Color.FromArgb((int)playerSlots[i].color);
				slotsListView.Items[i].UseItemStyleForSubItems = false;
			}
		}

		/// <summary>
		/// The item Tag holds the slot itself, so its number comes from its position in
		/// playerSlots. With nothing selected, the preview falls back to black.
		/// </summary>
		void OnSlotSelected(object sender, EventArgs e)
		{
			if (slotsListView.SelectedItems.Count > 0)
			{
				GamePlayerSlot slot = slotsListView.SelectedItems[0].Tag as GamePlayerSlot;
				slotNameTextBox.Text = StringTable.PlayerPrefix() + (playerSlots.IndexOf(slot) + 1);
				colorPreviewBox.BackColor = Color.FromArgb((int)slot.color);
			}
			else
			{
				slotNameTextBox.Text = StringTable.GetString34();
				colorPreviewBox.BackColor = Color.Black;
			}
		}

		/// <summary>
		/// The chosen color is stored as its ARGB bits. If no slot is selected when the dialog
		/// closes, the color is dropped.
		/// </summary>
		void OnPickColorClick(object sender, EventArgs e)
		{
			if (colorDialog.ShowDialog() == DialogResult.OK && slotsListView.SelectedItems.Count > 0)
			{
				(slotsListView.SelectedItems[0].Tag as GamePlayerSlot).color = (uint)colorDialog.Color.ToArgb();
				Refresh();
			}
		}

		/// <summary>
		/// A swatch applies its own BackColor to the selected slot in the same way as the color
		/// dialog does.
		/// </summary>
		void OnSwatchClick(object sender, EventArgs e)
		{
			PictureBox pictureBox = sender as PictureBox;
			if (slotsListView.SelectedItems.Count > 0)
			{
				(slotsListView.SelectedItems[0].Tag as GamePlayerSlot).color = (uint)pictureBox.BackColor.ToArgb();
				Refresh();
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

		/// <summary>
		/// Builds the layout. Text and positions come from the form's resources, looked up under
		/// names supplied by StringTable, and every swatch and the color button are wired to their
		/// handlers.
		/// </summary>
		void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(TeamEditorForm));
			team2GroupBox = new GroupBox();
			team2TagButton = new Button();
			team2FirstCheckBox = new CheckBox();
			team2SecondCheckBox = new CheckBox();
			team2SlotsListBox = new ListBox();
			team2NameTextBox = new TextBox();
			team2NameLabel = new Label();
			team4GroupBox = new GroupBox();
			team4TagButton = new Button();
			team4FirstCheckBox = new CheckBox();
			team4SecondCheckBox = new CheckBox();
			team4SlotsListBox = new ListBox();
			team4NameTextBox = new TextBox();
			team4NameLabel = new Label();
			team3GroupBox = new GroupBox();
			team3TagButton = new Button();
			team3FirstCheckBox = new CheckBox();
			team3SecondCheckBox = new CheckBox();
			team3SlotsListBox = new ListBox();
			team3NameTextBox = new TextBox();
			team3NameLabel = new Label();
			tabControl = new BufferedTabControl();
			teamsTabPage = new TabPage();
			slotsTabPage = new TabPage();
			slotGroupBox = new GroupBox();
			paletteGroupBox = new GroupBox();
			paletteTable = new TableLayoutPanel();
			swatch16 = new PictureBox();
			swatch14 = new PictureBox();
			swatch15 = new PictureBox();
			swatch1 = new PictureBox();
			swatch2 = new PictureBox();
			swatch3 = new PictureBox();
			swatch4 = new PictureBox();
			swatch5 = new PictureBox();
			swatch6 = new PictureBox();
			swatch7 = new PictureBox();
			swatch8 = new PictureBox();
			swatch9 = new PictureBox();
			swatch10 = new PictureBox();
			swatch11 = new PictureBox();
			swatch12 = new PictureBox();
			swatch13 = new PictureBox();
			pickColorButton = new Button();
			colorPreviewBox = new PictureBox();
			colorLabel = new Label();
			slotNameTextBox = new TextBox();
			slotNameLabel = new Label();
			slotsListView = new BufferedListView();
			slotColumnHeader = new ColumnHeader();
			colorColumnHeader = new ColumnHeader();
			colorDialog = new ColorDialog();
			team1NameLabel = new Label();
			team1NameTextBox = new TextBox();
			team1SlotsListBox = new ListBox();
			team1SecondCheckBox = new CheckBox();
			team1FirstCheckBox = new CheckBox();
			team1TagButton = new Button();
			team1GroupBox = new GroupBox();
			team1NumberLabel = new Label();
			team1NumberInput = new NumericInput();
			team2NumberLabel = new Label();
			team2NumberInput = new NumericInput();
			team3NumberLabel = new Label();
			team3NumberInput = new NumericInput();
			team4NumberLabel = new Label();
			team4NumberInput = new NumericInput();
			team2GroupBox.SuspendLayout();
			team4GroupBox.SuspendLayout();
			team3GroupBox.SuspendLayout();
			tabControl.SuspendLayout();
			teamsTabPage.SuspendLayout();
			slotsTabPage.SuspendLayout();
			slotGroupBox.SuspendLayout();
			paletteGroupBox.SuspendLayout();
			paletteTable.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)swatch16).BeginInit();
			((System.ComponentModel.ISupportInitialize)swatch14).BeginInit();
			((System.ComponentModel.ISupportInitialize)swatch15).BeginInit();
			((System.ComponentModel.ISupportInitialize)swatch1).BeginInit();
			((System.ComponentModel.ISupportInitialize)swatch2).BeginInit();
			((System.ComponentModel.ISupportInitialize)swatch3).BeginInit();
			((System.ComponentModel.ISupportInitialize)swatch4).BeginInit();
			((System.ComponentModel.ISupportInitialize)swatch5).BeginInit();
			((System.ComponentModel.ISupportInitialize)swatch6).BeginInit();
			((System.ComponentModel.ISupportInitialize)swatch7).BeginInit();
			((System.ComponentModel.ISupportInitialize)swatch8).BeginInit();
			((System.ComponentModel.ISupportInitialize)swatch9).BeginInit();
			((System.ComponentModel.ISupportInitialize)swatch10).BeginInit();
			((System.ComponentModel.ISupportInitialize)swatch11).BeginInit();
			((System.ComponentModel.ISupportInitialize)swatch12).BeginInit();
			((System.ComponentModel.ISupportInitialize)swatch13).BeginInit();
			((System.ComponentModel.ISupportInitialize)colorPreviewBox).BeginInit();
			team1GroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)team1NumberInput).BeginInit();
			((System.ComponentModel.ISupportInitialize)team2NumberInput).BeginInit();
			((System.ComponentModel.ISupportInitialize)team3NumberInput).BeginInit();
			((System.ComponentModel.ISupportInitialize)team4NumberInput).BeginInit();
			SuspendLayout();
			team2GroupBox.Controls.Add(team2NumberLabel);
			team2GroupBox.Controls.Add(team2NumberInput);
			team2GroupBox.Controls.Add(team2TagButton);
			team2GroupBox.Controls.Add(team2FirstCheckBox);
			team2GroupBox.Controls.Add(team2SecondCheckBox);
			team2GroupBox.Controls.Add(team2SlotsListBox);
			team2GroupBox.Controls.Add(team2NameTextBox);
			team2GroupBox.Controls.Add(team2NameLabel);
			componentResourceManager.ApplyResources(team2GroupBox, StringTable.Team2GroupBoxName());
			team2GroupBox.Name = StringTable.Team2GroupBoxName();
			team2GroupBox.TabStop = false;
			componentResourceManager.ApplyResources(team2TagButton, StringTable.Team2TagButtonName());
			team2TagButton.Name = StringTable.Team2TagButtonName();
			team2TagButton.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(team2FirstCheckBox, StringTable.Team2FirstCheckBoxName());
			team2FirstCheckBox.Name = StringTable.Team2FirstCheckBoxName();
			team2FirstCheckBox.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(team2SecondCheckBox, StringTable.Team2SecondCheckBoxName());
			team2SecondCheckBox.Name = StringTable.Team2SecondCheckBoxName();
			team2SecondCheckBox.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(team2SlotsListBox, StringTable.Team2SlotsListBoxName());
			team2SlotsListBox.FormattingEnabled = true;
			team2SlotsListBox.Name = StringTable.Team2SlotsListBoxName();
			componentResourceManager.ApplyResources(team2NameTextBox, StringTable.Team2NameTextBoxName());
			team2NameTextBox.Name = StringTable.Team2NameTextBoxName();
			componentResourceManager.ApplyResources(team2NameLabel, StringTable.DurationLabelName());
			team2NameLabel.Name = StringTable.DurationLabelName();
			team4GroupBox.Controls.Add(team4NumberLabel);
			team4GroupBox.Controls.Add(team4NumberInput);
			team4GroupBox.Controls.Add(team4TagButton);
			team4GroupBox.Controls.Add(team4FirstCheckBox);
			team4GroupBox.Controls.Add(team4SecondCheckBox);
			team4GroupBox.Controls.Add(team4SlotsListBox);
			team4GroupBox.Controls.Add(team4NameTextBox);
			team4GroupBox.Controls.Add(team4NameLabel);
			componentResourceManager.ApplyResources(team4GroupBox, StringTable.Team4GroupBoxName());
			team4GroupBox.Name = StringTable.Team4GroupBoxName();
			team4GroupBox.TabStop = false;
			componentResourceManager.ApplyResources(team4TagButton, StringTable.Team4TagButtonName());
			team4TagButton.Name = StringTable.Team4TagButtonName();
			team4TagButton.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(team4FirstCheckBox, StringTable.Team4FirstCheckBoxName());
			team4FirstCheckBox.Name = StringTable.Team4FirstCheckBoxName();
			team4FirstCheckBox.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(team4SecondCheckBox, StringTable.Team4SecondCheckBoxName());
			team4SecondCheckBox.Name = StringTable.Team4SecondCheckBoxName();
			team4SecondCheckBox.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(team4SlotsListBox, StringTable.Team4SlotsListBoxName());
			team4SlotsListBox.FormattingEnabled = true;
			team4SlotsListBox.Name = StringTable.Team4SlotsListBoxName();
			componentResourceManager.ApplyResources(team4NameTextBox, StringTable.Team4NameTextBoxName());
			team4NameTextBox.Name = StringTable.Team4NameTextBoxName();
			componentResourceManager.ApplyResources(team4NameLabel, StringTable.ScaleLabelName());
			team4NameLabel.Name = StringTable.ScaleLabelName();
			team3GroupBox.Controls.Add(team3NumberLabel);
			team3GroupBox.Controls.Add(team3NumberInput);
			team3GroupBox.Controls.Add(team3TagButton);
			team3GroupBox.Controls.Add(team3FirstCheckBox);
			team3GroupBox.Controls.Add(team3SecondCheckBox);
			team3GroupBox.Controls.Add(team3SlotsListBox);
			team3GroupBox.Controls.Add(team3NameTextBox);
			team3GroupBox.Controls.Add(team3NameLabel);
			componentResourceManager.ApplyResources(team3GroupBox, StringTable.Team3GroupBoxName());
			team3GroupBox.Name = StringTable.Team3GroupBoxName();
			team3GroupBox.TabStop = false;
			componentResourceManager.ApplyResources(team3TagButton, StringTable.Team3TagButtonName());
			team3TagButton.Name = StringTable.Team3TagButtonName();
			team3TagButton.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(team3FirstCheckBox, StringTable.Team3FirstCheckBoxName());
			team3FirstCheckBox.Name = StringTable.Team3FirstCheckBoxName();
			team3FirstCheckBox.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(team3SecondCheckBox, StringTable.Team3SecondCheckBoxName());
			team3SecondCheckBox.Name = StringTable.Team3SecondCheckBoxName();
			team3SecondCheckBox.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(team3SlotsListBox, StringTable.Team3SlotsListBoxName());
			team3SlotsListBox.FormattingEnabled = true;
			team3SlotsListBox.Name = StringTable.Team3SlotsListBoxName();
			componentResourceManager.ApplyResources(team3NameTextBox, StringTable.Team3NameTextBoxName());
			team3NameTextBox.Name = StringTable.Team3NameTextBoxName();
			componentResourceManager.ApplyResources(team3NameLabel, StringTable.Team3NameLabelName());
			team3NameLabel.Name = StringTable.Team3NameLabelName();
			tabControl.Controls.Add(teamsTabPage);
			tabControl.Controls.Add(slotsTabPage);
			componentResourceManager.ApplyResources(tabControl, StringTable.TabControlName());
			tabControl.Name = StringTable.TabControlName();
			tabControl.SelectedIndex = 0;
			teamsTabPage.Controls.Add(team1GroupBox);
			teamsTabPage.Controls.Add(team4GroupBox);
			teamsTabPage.Controls.Add(team2GroupBox);
			teamsTabPage.Controls.Add(team3GroupBox);
			componentResourceManager.ApplyResources(teamsTabPage, StringTable.TeamsTabPageName());
			teamsTabPage.Name = StringTable.TeamsTabPageName();
			teamsTabPage.UseVisualStyleBackColor = true;
			slotsTabPage.Controls.Add(slotGroupBox);
			slotsTabPage.Controls.Add(slotsListView);
			componentResourceManager.ApplyResources(slotsTabPage, StringTable.SlotsTabPageName());
			slotsTabPage.Name = StringTable.SlotsTabPageName();
			slotsTabPage.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(slotGroupBox, StringTable.SlotGroupBoxName());
			slotGroupBox.Controls.Add(paletteGroupBox);
			slotGroupBox.Controls.Add(pickColorButton);
			slotGroupBox.Controls.Add(colorPreviewBox);
			slotGroupBox.Controls.Add(colorLabel);
			slotGroupBox.Controls.Add(slotNameTextBox);
			slotGroupBox.Controls.Add(slotNameLabel);
			slotGroupBox.Name = StringTable.SlotGroupBoxName();
			slotGroupBox.TabStop = false;
			paletteGroupBox.Controls.Add(paletteTable);
			componentResourceManager.ApplyResources(paletteGroupBox, StringTable.PaletteGroupBoxName());
			paletteGroupBox.Name = StringTable.PaletteGroupBoxName();
			paletteGroupBox.TabStop = false;
			componentResourceManager.ApplyResources(paletteTable, StringTable.PaletteTableName());
			paletteTable.Controls.Add(swatch16, 0, 3);
			paletteTable.Controls.Add(swatch14, 0, 3);
			paletteTable.Controls.Add(swatch15, 0, 3);
			paletteTable.Controls.Add(swatch1, 0, 3);
			paletteTable.Controls.Add(swatch2, 3, 2);
			paletteTable.Controls.Add(swatch3, 2, 2);
			paletteTable.Controls.Add(swatch4, 1, 2);
			paletteTable.Controls.Add(swatch5, 0, 2);
			paletteTable.Controls.Add(swatch6, 3, 1);
			paletteTable.Controls.Add(swatch7, 2, 1);
			paletteTable.Controls.Add(swatch8, 1, 1);
			paletteTable.Controls.Add(swatch9, 0, 1);
			paletteTable.Controls.Add(swatch10, 3, 0);
			paletteTable.Controls.Add(swatch11, 2, 0);
			paletteTable.Controls.Add(swatch12, 1, 0);
			paletteTable.Controls.Add(swatch13, 0, 0);
			paletteTable.Name = StringTable.PaletteTableName();
			swatch16.BackColor = Color.FromArgb(35, 35, 35);
			swatch16.BorderStyle = BorderStyle.FixedSingle;
			componentResourceManager.ApplyResources(swatch16, StringTable.Swatch16Name());
			swatch16.Name = StringTable.Swatch16Name();
			swatch16.TabStop = false;
			swatch16.Click += OnSwatchClick;
			swatch14.BackColor = Color.FromArgb(150, 255, 145);
			swatch14.BorderStyle = BorderStyle.FixedSingle;
			componentResourceManager.ApplyResources(swatch14, StringTable.Swatch14Name());
			swatch14.Name = StringTable.Swatch14Name();
			swatch14.TabStop = false;
			swatch14.Click += OnSwatchClick;
			swatch15.BackColor = Color.FromArgb(82, 84, 148);
			swatch15.BorderStyle = BorderStyle.FixedSingle;
			componentResourceManager.ApplyResources(swatch15, StringTable.Swatch15Name());
			swatch15.Name = StringTable.Swatch15Name();
			swatch15.TabStop = false;
			swatch15.Click += OnSwatchClick;
			swatch1.BackColor = Color.FromArgb(229, 91, 176);
			swatch1.BorderStyle = BorderStyle.FixedSingle;
			componentResourceManager.ApplyResources(swatch1, StringTable.Swatch1Name());
			swatch1.Name = StringTable.Swatch1Name();
			swatch1.TabStop = false;
			swatch1.Click += OnSwatchClick;
			swatch2.BackColor = Color.FromArgb(78, 72, 4);
			swatch2.BorderStyle = BorderStyle.FixedSingle;
			componentResourceManager.ApplyResources(swatch2, StringTable.Swatch2Name());
			swatch2.Name = StringTable.Swatch2Name();
			swatch2.TabStop = false;
			swatch2.Click += OnSwatchClick;
			swatch3.BackColor = Color.FromArgb(16, 98, 70);
			swatch3.BorderStyle = BorderStyle.FixedSingle;
			componentResourceManager.ApplyResources(swatch3, StringTable.Swatch3Name());
			swatch3.Name = StringTable.Swatch3Name();
			swatch3.TabStop = false;
			swatch3.Click += OnSwatchClick;
			swatch4.BackColor = Color.FromArgb(31, 1, 201);
			swatch4.BorderStyle = BorderStyle.FixedSingle;
			componentResourceManager.ApplyResources(swatch4, StringTable.Swatch4Name());
			swatch4.Name = StringTable.Swatch4Name();
			swatch4.TabStop = false;
			swatch4.Click += OnSwatchClick;
			swatch5.BackColor = Color.FromArgb(208, 166, 252);
			swatch5.BorderStyle = BorderStyle.FixedSingle;
			componentResourceManager.ApplyResources(swatch5, StringTable.Swatch5Name());
			swatch5.Name = StringTable.Swatch5Name();
			swatch5.TabStop = false;
			swatch5.Click += OnSwatchClick;
			swatch6.BackColor = Color.FromArgb(22, 128, 0);
			swatch6.BorderStyle = BorderStyle.FixedSingle;
			componentResourceManager.ApplyResources(swatch6, StringTable.Swatch6Name());
			swatch6.Name = StringTable.Swatch6Name();
			swatch6.TabStop = false;
			swatch6.Click += OnSwatchClick;
			swatch7.BackColor = Color.FromArgb(254, 138, 14);
			swatch7.BorderStyle = BorderStyle.FixedSingle;
			componentResourceManager.ApplyResources(swatch7, StringTable.Swatch7Name());
			swatch7.Name = StringTable.Swatch7Name();
			swatch7.TabStop = false;
			swatch7.Click += OnSwatchClick;
			swatch8.BackColor = Color.FromArgb(235, 225, 41);
			swatch8.BorderStyle = BorderStyle.FixedSingle;
			componentResourceManager.ApplyResources(swatch8, StringTable.Swatch8Name());
			swatch8.Name = StringTable.Swatch8Name();
			swatch8.TabStop = false;
			swatch8.Click += OnSwatchClick;
			swatch9.BackColor = Color.FromArgb(51, 26, 200);
			swatch9.BorderStyle = BorderStyle.FixedSingle;
			componentResourceManager.ApplyResources(swatch9, StringTable.Swatch9Name());
			swatch9.Name = StringTable.Swatch9Name();
			swatch9.TabStop = false;
			swatch9.Click += OnSwatchClick;
			swatch10.BackColor = Color.FromArgb(28, 167, 234);
			swatch10.BorderStyle = BorderStyle.FixedSingle;
			componentResourceManager.ApplyResources(swatch10, StringTable.Swatch10Name());
			swatch10.Name = StringTable.Swatch10Name();
			swatch10.TabStop = false;
			swatch10.Click += OnSwatchClick;
			swatch11.BackColor = Color.FromArgb(0, 66, 255);
			swatch11.BorderStyle = BorderStyle.FixedSingle;
			componentResourceManager.ApplyResources(swatch11, StringTable.Swatch11Name());
			swatch11.Name = StringTable.Swatch11Name();
			swatch11.TabStop = false;
			swatch11.Click += OnSwatchClick;
			swatch12.BackColor = Color.FromArgb(180, 20, 30);
			swatch12.BorderStyle = BorderStyle.FixedSingle;
			componentResourceManager.ApplyResources(swatch12, StringTable.Swatch12Name());
			swatch12.Name = StringTable.Swatch12Name();
			swatch12.TabStop = false;
			swatch12.Click += OnSwatchClick;
			swatch13.BackColor = Color.White;
			swatch13.BorderStyle = BorderStyle.FixedSingle;
			componentResourceManager.ApplyResources(swatch13, StringTable.Swatch13Name());
			swatch13.Name = StringTable.Swatch13Name();
			swatch13.TabStop = false;
			swatch13.Click += OnSwatchClick;
			componentResourceManager.ApplyResources(pickColorButton, StringTable.PickColorButtonName());
			pickColorButton.Name = StringTable.PickColorButtonName();
			pickColorButton.UseVisualStyleBackColor = true;
			pickColorButton.Click += OnPickColorClick;
			colorPreviewBox.BackColor = Color.DimGray;
			colorPreviewBox.BorderStyle = BorderStyle.FixedSingle;
			componentResourceManager.ApplyResources(colorPreviewBox, StringTable.ColorPreviewName());
			colorPreviewBox.Name = StringTable.ColorPreviewName();
			colorPreviewBox.TabStop = false;
			componentResourceManager.ApplyResources(colorLabel, StringTable.ColorLabelName());
			colorLabel.Name = StringTable.ColorLabelName();
			componentResourceManager.ApplyResources(slotNameTextBox, StringTable.SlotNameTextBoxName());
			slotNameTextBox.Name = StringTable.SlotNameTextBoxName();
			slotNameTextBox.ReadOnly = true;
			componentResourceManager.ApplyResources(slotNameLabel, StringTable.SlotNameLabelName());
			slotNameLabel.Name = StringTable.SlotNameLabelName();
			componentResourceManager.ApplyResources(slotsListView, StringTable.SlotsListViewName());
			slotsListView.Columns.AddRange(new ColumnHeader[2] { slotColumnHeader, colorColumnHeader });
			slotsListView.HideSelection = false;
			slotsListView.Name = StringTable.SlotsListViewName();
			slotsListView.UseCompatibleStateImageBehavior = false;
			slotsListView.View = View.Details;
			slotsListView.SelectedIndexChanged += OnSlotSelected;
			componentResourceManager.ApplyResources(slotColumnHeader, StringTable.SlotColumnHeaderName());
			componentResourceManager.ApplyResources(colorColumnHeader, StringTable.ColorColumnHeaderName());
			componentResourceManager.ApplyResources(team1NameLabel, StringTable.IntensityLabelName());
			team1NameLabel.Name = StringTable.IntensityLabelName();
			componentResourceManager.ApplyResources(team1NameTextBox, StringTable.Team1NameTextBoxName());
			team1NameTextBox.Name = StringTable.Team1NameTextBoxName();
			componentResourceManager.ApplyResources(team1SlotsListBox, StringTable.Team1SlotsListBoxName());
			team1SlotsListBox.FormattingEnabled = true;
			team1SlotsListBox.Name = StringTable.Team1SlotsListBoxName();
			componentResourceManager.ApplyResources(team1SecondCheckBox, StringTable.Team1SecondCheckBoxName());
			team1SecondCheckBox.Name = StringTable.Team1SecondCheckBoxName();
			team1SecondCheckBox.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(team1FirstCheckBox, StringTable.Team1FirstCheckBoxName());
			team1FirstCheckBox.Name = StringTable.Team1FirstCheckBoxName();
			team1FirstCheckBox.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(team1TagButton, StringTable.Team1TagButtonName());
			team1TagButton.Name = StringTable.Team1TagButtonName();
			team1TagButton.UseVisualStyleBackColor = true;
			team1GroupBox.Controls.Add(team1NumberLabel);
			team1GroupBox.Controls.Add(team1NumberInput);
			team1GroupBox.Controls.Add(team1TagButton);
			team1GroupBox.Controls.Add(team1FirstCheckBox);
			team1GroupBox.Controls.Add(team1SecondCheckBox);
			team1GroupBox.Controls.Add(team1SlotsListBox);
			team1GroupBox.Controls.Add(team1NameTextBox);
			team1GroupBox.Controls.Add(team1NameLabel);
			componentResourceManager.ApplyResources(team1GroupBox, StringTable.GroupBoxName());
			team1GroupBox.Name = StringTable.GroupBoxName();
			team1GroupBox.TabStop = false;
			componentResourceManager.ApplyResources(team1NumberLabel, StringTable.Team1NumberLabelName());
			team1NumberLabel.Name = StringTable.Team1NumberLabelName();
			componentResourceManager.ApplyResources(team1NumberInput, StringTable.Team1NumberInputName());
			team1NumberInput.Name = StringTable.Team1NumberInputName();
			componentResourceManager.ApplyResources(team2NumberLabel, StringTable.Team2NumberLabelName());
			team2NumberLabel.Name = StringTable.Team2NumberLabelName();
			componentResourceManager.ApplyResources(team2NumberInput, StringTable.Team2NumberInputName());
			team2NumberInput.Name = StringTable.Team2NumberInputName();
			componentResourceManager.ApplyResources(team3NumberLabel, StringTable.Team3NumberLabelName());
			team3NumberLabel.Name = StringTable.Team3NumberLabelName();
			componentResourceManager.ApplyResources(team3NumberInput, StringTable.Team3NumberInputName());
			team3NumberInput.Name = StringTable.Team3NumberInputName();
			componentResourceManager.ApplyResources(team4NumberLabel, StringTable.Team4NumberLabelName());
			team4NumberLabel.Name = StringTable.Team4NumberLabelName();
			componentResourceManager.ApplyResources(team4NumberInput, StringTable.Team4NumberInputName());
			team4NumberInput.Name = StringTable.Team4NumberInputName();
			componentResourceManager.ApplyResources(this, StringTable.FormResourceName());
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(tabControl);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = StringTable.FormName();
			base.ShowIcon = false;
			base.SizeGripStyle = SizeGripStyle.Hide;
			team2GroupBox.ResumeLayout(performLayout: false);
			team2GroupBox.PerformLayout();
			team4GroupBox.ResumeLayout(performLayout: false);
			team4GroupBox.PerformLayout();
			team3GroupBox.ResumeLayout(performLayout: false);
			team3GroupBox.PerformLayout();
			tabControl.ResumeLayout(performLayout: false);
			teamsTabPage.ResumeLayout(performLayout: false);
			slotsTabPage.ResumeLayout(performLayout: false);
			slotGroupBox.ResumeLayout(performLayout: false);
			slotGroupBox.PerformLayout();
			paletteGroupBox.ResumeLayout(performLayout: false);
			paletteTable.ResumeLayout(performLayout: false);
			((System.ComponentModel.ISupportInitialize)swatch16).EndInit();
			((System.ComponentModel.ISupportInitialize)swatch14).EndInit();
			((System.ComponentModel.ISupportInitialize)swatch15).EndInit();
			((System.ComponentModel.ISupportInitialize)swatch1).EndInit();
			((System.ComponentModel.ISupportInitialize)swatch2).EndInit();
			((System.ComponentModel.ISupportInitialize)swatch3).EndInit();
			((System.ComponentModel.ISupportInitialize)swatch4).EndInit();
			((System.ComponentModel.ISupportInitialize)swatch5).EndInit();
			((System.ComponentModel.ISupportInitialize)swatch6).EndInit();
			((System.ComponentModel.ISupportInitialize)swatch7).EndInit();
			((System.ComponentModel.ISupportInitialize)swatch8).EndInit();
			((System.ComponentModel.ISupportInitialize)swatch9).EndInit();
			((System.ComponentModel.ISupportInitialize)swatch10).EndInit();
			((System.ComponentModel.ISupportInitialize)swatch11).EndInit();
			((System.ComponentModel.ISupportInitialize)swatch12).EndInit();
			((System.ComponentModel.ISupportInitialize)swatch13).EndInit();
			((System.ComponentModel.ISupportInitialize)colorPreviewBox).EndInit();
			team1GroupBox.ResumeLayout(performLayout: false);
			team1GroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)team1NumberInput).EndInit();
			((System.ComponentModel.ISupportInitialize)team2NumberInput).EndInit();
			((System.ComponentModel.ISupportInitialize)team3NumberInput).EndInit();
			((System.ComponentModel.ISupportInitialize)team4NumberInput).EndInit();
			ResumeLayout(performLayout: false);
		}

		/// <summary>
		/// A drop onto the form, outside any team list, clears the pending slot so a later
		/// DragEnter does not accept it.
		/// </summary>
		void OnFormDragDrop(object sender, DragEventArgs e)
		{
			draggedSlot = -1;
		}

		/// <summary>
		/// Replaces the project's lists with the working copies on every close, in place, so other
		/// holders of those list objects see the new contents.
		/// </summary>
		void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			Project.instance.ProjectData.teams.Clear();
			Project.instance.ProjectData.teams.AddRange(teams);
			Project.instance.ProjectData.playerSlots.Clear();
			Project.instance.ProjectData.playerSlots.AddRange(playerSlots);
		}
	}
}
