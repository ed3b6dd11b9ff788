/*
 * Edits one map event in a modal dialog. ShowEvent loads the event at a map cell as a deep clone,
 * or creates a new one, and builds one tab per page. Refresh then binds the event-level controls
 * to that clone and the condition controls to the page of the selected tab; it runs again on every
 * tab switch and image pick. Apply writes the clone back through the map's helper and SetEvent,
 * and OK runs Apply before closing. Edits in hooked controls, the command tree, the page buttons
 * and a TeleportPlayer editor message all only re-enable the Apply button. The dialog registers as
 * an editor listener in its constructor and unregisters when it closes.
 */
using System;
using System.Linq;

using Actions;
using AutoSave;
using Dialogs;
using GameData;
using Localization;
using App.Sheets.Translation;

using Commons;
using Creator.Components;
using System.Drawing;
using System.Windows.Forms;
using MapEvent = GameData.MapEvent;

namespace Creator
{
	public partial class EventDialog:Form, NekoEventListener
	{
		/// <summary>
		/// Set by ShowEvent to the id of the event being edited. Because it is static, all dialog
		/// instances share it, and the most recently shown dialog wins.
		/// </summary>
		public static string CurrentEventId;

		/// <summary>
		/// 表示対象のイベント
		/// </summary>
		private MapEvent ev;

		/// <summary>
		/// The cell coordinates from ShowEvent. They are used both to read the event from
		/// map.events and to write it back on Apply.
		/// </summary>
		private int eventX;

		private int eventY;

		/// <summary>
		/// Marks unsaved changes by enabling Apply, which buttonApply_Click disables again. The
		/// default parameters let code call it directly, without a real sender.
		/// </summary>
		private void control_Edited(object sender = null, EventArgs e = null)
		{
			this.buttonApply.Enabled = true;
		}

		/// <summary>
		/// The listener added here is removed in EventDialog_FormClosed, so every constructed
		/// dialog must be closed to unregister.
		/// </summary>
		public EventDialog()
		{
			this.InitializeComponent();
			EditorState.AddListener(this);
			this.tabControl.SelectedIndexChanged += this.TabControl_SelectedIndexChanged;
			this.FormClosed += this.EventDialog_FormClosed;

			// TreeListView関係
			this.treeListViewSpriteUI.AddChangedHandler(new CommandTreeView.ChangedHandler(this.treeListViewSpriteUI_Changed));
		}

		/// <summary>
		/// Only TeleportPlayer messages react here, and they count as an edit by enabling Apply.
		/// Every other message type is ignored.
		/// </summary>
		public void HandleEvent(Core.GameEvent message)
		{
			if (message.Type == Core.PacketId.TeleportPlayer)
			{
				this.control_Edited(null, null);
			}
		}

		/// <summary>
		/// Apply runs first, so the event is already written to the map before setting DialogResult
		/// closes the modal dialog.
		/// </summary>
		private void ButtonOK_Click(object sender, EventArgs e)
		{
			this.buttonApply_Click(sender, e);
			this.DialogResult = DialogResult.OK;
		}

		#region InstanceMethod
		/// <summary>
		/// For a new event, the name uses the current event count plus one. For example, with 4
		/// events on the map the name is formatted with 5. An existing event is deep-cloned, so
		/// edits stay off the map until Apply, and Cancel simply discards the clone.
		/// </summary>
		public virtual void ShowEvent(int x, int y)
		{
			this.eventX = x;
			this.eventY = y;
			var map = Project.instance.selectedMap;
			this.ev = map.events[this.eventX, this.eventY];
			int eventCount;
			if (this.ev == null)
			{
				eventCount = map.GetEvents().Count;
				this.ev = new MapEvent
				{
					name = string.Format(StringTable.NewEventNameFormat(), (object)(eventCount + 1)),
					id = Project.GenerateId(),
					walkAction = true
				};
				this.ev.pages.Add(new MapEventPage());
			}
			else
			{
				this.ev = Helpers.DeepCloneMessage(this.ev);
			}
			CurrentEventId = this.ev.id;
			// OnPropertyChanged pushes each keystroke into the cloned event as the user types.
			ControlExtensions.BindControlSafe(this.textName, StringTable.TextBoxBindingProperty(), this.ev, StringTable.GetString278(), false, DataSourceUpdateMode.OnPropertyChanged);
			ControlExtensions.BindControlSafe(this.textBoxSpriteUIFileName, StringTable.TextBoxBindingProperty(), this.ev, StringTable.SpriteFileNameMember(), false, DataSourceUpdateMode.OnPropertyChanged);
			this.Text = this.Text + string.Format(StringTable.TitlePositionFormat(), x, y);
			// The tabs are added with placeholder text only. rename_tabpage, called from Refresh,
			// numbers them and sets each tab's Tag to the page at the same position.
			this.tabControl.TabPages.Clear();
			foreach (MapEventPage page in this.ev.pages)
				this.tabControl.TabPages.Add(StringTable.GetString34());
			this.Refresh();
			this.buttonApply.Enabled = false;
			// Blocks until the dialog closes. Load runs inside this call and hooks the edit
			// tracking.
			this.ShowDialog();
		}

		#region FormConfirmBinding
		/// <summary>
		/// Walks the control tree and attaches control_Edited to change events. It recurses into
		/// GroupBox, Panel and TabPage children, and hooks TextBox, RichTextBox, CheckBox,
		/// RadioButton and DateTimePicker leaves. A control that is a Panel or GroupBox is recursed
		/// into rather than hooked. Any type not listed, such as the combo boxes, is not tracked
		/// here.
		/// </summary>
		private void EnableFormConfirmBinding(Control.ControlCollection controls)
		{
			foreach (Control obj2 in controls)
			{
				if (obj2 is GroupBox)
				{
					this.EnableFormConfirmBinding(((GroupBox)((object)obj2)).Controls);
				}
				else if (obj2 is Panel)
				{
					this.EnableFormConfirmBinding(((Panel)((object)obj2)).Controls);
				}
				else if (obj2 is TabControl)
				{
					foreach (TabPage tabPage in ((TabControl)((object)obj2)).TabPages)
					{
						this.EnableFormConfirmBinding(((Control)(tabPage)).Controls);
					}
				}
				else if (obj2 is TextBox)
				{
					((TextBox)(obj2)).TextChanged += this.control_Edited;
				}
				else if (obj2 is RichTextBox)
				{
					((RichTextBox)(obj2)).TextChanged += this.control_Edited;
				}
				else if (obj2 is CheckBox)
				{
					((CheckBox)((object)obj2)).CheckedChanged += this.control_Edited;
				}
				else if (obj2 is RadioButton)
				{
					((RadioButton)((object)obj2)).CheckedChanged += this.control_Edited;
				}
				else if (obj2 is DateTimePicker)
				{
					((DateTimePicker)((object)obj2)).ValueChanged += this.control_Edited;
				}
			}
		}
		#endregion

		/// <summary>
		/// When the cell is empty, a Create EditAction carrying the layer, the cell and the event
		/// is pushed to the map helper; otherwise ReplaceTileRef is called. After the first Apply
		/// on a new event the cell is filled, so later Apply clicks take the replace branch.
		/// SetEvent clears the cell with null before the clone is set.
		/// </summary>
		private void buttonApply_Click(object obj, EventArgs e)
		{
			var currentMap = Project.instance.selectedMap;
			if (currentMap.events[this.eventX, this.eventY] == null)
			{
				var cmd = new EditAction(ErrorCode.Create);
				cmd.Layer = currentMap;
				cmd.FirstCell = new Point?(new Point(this.eventX, this.eventY));
				cmd.Tile = this.ev;
				currentMap.helper.Push(cmd);
			}
			else
			{
				currentMap.helper.ReplaceTileRef(this.ev);
			}
			this.ev.name = this.textName.Text;

			currentMap.SetEvent(this.eventX, this.eventY, null, false);
			currentMap.SetEvent(this.eventX, this.eventY, this.ev, true);
			this.buttonApply.Enabled = false;
		}

		/// <summary>
		/// Appends an empty page and a tab, so the tab count keeps matching the page count.
		/// Selecting the last tab raises SelectedIndexChanged, which makes Refresh show the new
		/// page.
		/// </summary>
		private void buttonPageAdd_Click(object obj, EventArgs e)
		{
			this.ev.pages.Add(new MapEventPage());
			this.tabControl.TabPages.Add(StringTable.GetString34());
			this.rename_tabpage();
			this.tabControl.SelectedIndex = this.ev.pages.Count - 1;
			this.control_Edited(null, null);
		}

		/// <summary>
		/// The clone is inserted right after the selected page, but its tab is appended at the end.
		/// This still works because rename_tabpage reassigns every Tag by position. Example: pages
		/// A,B,C with index 1 selected become A,B,B',C, and selection moves to 2, which shows B'.
		/// </summary>
		private void buttonPageCopy_Click(object obj, EventArgs e)
		{
			var page = this.tabControl.SelectedTab.Tag as MapEventPage;
			this.ev.pages.Insert(this.tabControl.SelectedIndex + 1, Helpers.DeepCloneMessage(page));
			this.tabControl.TabPages.Add(StringTable.GetString34());
			this.rename_tabpage();
			this.tabControl.SelectedIndex = this.tabControl.SelectedIndex + 1;
			this.control_Edited(null, null);
		}

		/// <summary>
		/// Refuses to delete the only tab, so at least one page always remains. The tab is captured
		/// before the selection moves to the previous tab. Example: with 3 tabs and index 2
		/// selected, index 1 is selected and then the tab at old index 2 and its page are removed.
		/// </summary>
		private void buttonPageDelete_Click(object obj, EventArgs e)
		{
			if (this.tabControl.TabCount == 1)
			{
				return;
			}
			var removedTab = this.tabControl.SelectedTab;

			if (this.tabControl.SelectedIndex > 0)
			{
				this.tabControl.SelectedIndex = Math.Max(0, this.tabControl.SelectedIndex - 1);
			}

			var page = removedTab.Tag as MapEventPage;
			this.ev.pages.Remove(page);
			this.tabControl.TabPages.Remove(removedTab);
			this.rename_tabpage();
			this.control_Edited(sender: null, e: null);
		}

		/// <summary>
		/// Maps tab i to ev.pages[i] and labels it with the prefix and the 1-based number, for
		/// example the prefix followed by 1 for the first tab. It needs at least as many pages as
		/// tabs. If nothing is selected it selects tab 0, which raises SelectedIndexChanged and
		/// Refresh.
		/// </summary>
		private void rename_tabpage()
		{
			var nextIndex = 1;
			foreach (TabPage tabPage in this.tabControl.TabPages)
			{
				Control tab = tabPage;

				tab.Tag = this.ev.pages[nextIndex - 1];
				tab.Text = StringTable.PageTabPrefix() + nextIndex++.ToString();
				tab.BackColor = Color.White;
			}

			if (this.tabControl.SelectedIndex < 0)
			{
				this.tabControl.SelectedIndex = 0;
			}
		}

		#region override Method
		/// <summary>
		/// Rebinds all editors to the current event and the selected page. Each binding is cleared
		/// before BindControlSafe, so a control never carries two bindings for the same property
		/// after repeated refreshes. Here, tab is the shared panel holding the page editors, not a
		/// TabPage, and a null page hides it.
		/// </summary>
		public override void Refresh()
		{
			base.Refresh();
			rename_tabpage();

			var selectedPageIndex = this.tabControl.SelectedIndex;
			var currentPage = this.ev.pages[selectedPageIndex];
			if (currentPage == null)
			{
				tab.Visible = false;
				return;
			}
			tab.Visible = true;

			this.checkBox8.DataBindings.Clear();
			ControlExtensions.BindControlSafe(this.checkBox8, StringTable.CheckBoxBindingProperty(), this.ev, StringTable.EventOptionMember(), false, DataSourceUpdateMode.OnPropertyChanged);
			this.checkBoxOptionStopEvent.DataBindings.Clear();
			ControlExtensions.BindControlSafe(this.checkBoxOptionStopEvent, StringTable.CheckBoxBindingProperty(), this.ev, StringTable.StopEventMember(), false, DataSourceUpdateMode.OnPropertyChanged);
			this.checkBoxOptionPenetrate.DataBindings.Clear();
			ControlExtensions.BindControlSafe(this.checkBoxOptionPenetrate, StringTable.CheckBoxBindingProperty(), this.ev, StringTable.PenetrateMember(), false, DataSourceUpdateMode.OnPropertyChanged);
			this.checkBoxOptionWalkAction.DataBindings.Clear();
			ControlExtensions.BindControlSafe(this.checkBoxOptionWalkAction, StringTable.CheckBoxBindingProperty(), this.ev, StringTable.WalkActionMember(), false, DataSourceUpdateMode.OnPropertyChanged);
			this.checkBoxOptionHideByPicture.DataBindings.Clear();
			ControlExtensions.BindControlSafe(this.checkBoxOptionHideByPicture, StringTable.CheckBoxBindingProperty(), this.ev, StringTable.HideByPictureMember(), false, DataSourceUpdateMode.OnPropertyChanged);
			this.checkBoxOption.DataBindings.Clear();
			ControlExtensions.BindControlSafe(this.checkBoxOption, StringTable.CheckBoxBindingProperty(), this.ev, StringTable.ExtraOptionMember(), false, DataSourceUpdateMode.OnPropertyChanged);
			this.radioButtonGroup.DataBindings.Clear();
			ControlExtensions.BindControlSafe(this.radioButtonGroup, StringTable.RadioGroupBindingProperty(), this.ev, StringTable.RadioGroupMember(), false, DataSourceUpdateMode.OnPropertyChanged);

			this.eventHandlingComboBoxCustomMove.DataBindings.Clear();
			ControlExtensions.BindControlSafe(this.eventHandlingComboBoxCustomMove, StringTable.ComboBoxBindingProperty(), this.ev, StringTable.CustomMoveMember(), false, DataSourceUpdateMode.OnPropertyChanged);
			this.comboBoxMoveFrequency.DataBindings.Clear();
			ControlExtensions.BindControlSafe(this.comboBoxMoveFrequency, StringTable.ComboBoxBindingProperty(), this.ev, StringTable.MoveFrequencyMember(), false, DataSourceUpdateMode.OnPropertyChanged);
			this.comboBoxMoveMode.DataBindings.Clear();
			ControlExtensions.BindControlSafe(this.comboBoxMoveMode, StringTable.ComboBoxBindingProperty(), this.ev, StringTable.MoveModeMember(), false, DataSourceUpdateMode.OnPropertyChanged);

			// The variable lists are filled only while the combo boxes are empty. The player and
			// field lists are filled together when the player combo is empty. Afterwards only the
			// SetVariableDialog buttons refresh them.
			if (this.comboBoxCondition1ConditionFlag.Items.Count <= 0)
			{
				ControlExtensions.FillComboBox<GameVariable>(this.comboBoxCondition1ConditionFlag, Project.instance.ProjectData.variables.Select(x => new NameData<GameVariable>(x.name, x, Array.Empty<string>())), true);
				ControlExtensions.FillComboBox<GameVariable>(this.comboBoxCondition2ConditionFlag, Project.instance.ProjectData.fieldVariables.Select(x => new NameData<GameVariable>(x.name, x, Array.Empty<string>())), true);
			}
			if (this.comboBoxConditionWorldFlag.Items.Count <= 0)
			{
				ControlExtensions.FillComboBox<GameVariable>(this.comboBoxConditionWorldFlag, Project.instance.ProjectData.worldVariables.Select(x => new NameData<GameVariable>(x.name, x, Array.Empty<string>())), true);
			}

			this.checkBoxCondition1ConditionFlagEnabled.DataBindings.Clear();
			ControlExtensions.BindControlSafe(this.checkBoxCondition1ConditionFlagEnabled, StringTable.CheckBoxBindingProperty(), currentPage, StringTable.Condition1EnabledMember(), false, DataSourceUpdateMode.OnPropertyChanged);
			this.checkBoxCondition2ConditionFlagEnabled.DataBindings.Clear();
			ControlExtensions.BindControlSafe(this.checkBoxCondition2ConditionFlagEnabled, StringTable.CheckBoxBindingProperty(), currentPage, StringTable.Condition2EnabledMember(), false, DataSourceUpdateMode.OnPropertyChanged);
			this.checkBoxCondition1ConditionBoolean.DataBindings.Clear();
			ControlExtensions.BindControlSafe(this.checkBoxCondition1ConditionBoolean, StringTable.CheckBoxBindingProperty(), currentPage, StringTable.ConditionBooleanEnabledMember(), false, DataSourceUpdateMode.OnPropertyChanged);
			this.checkBoxWorldFlagEnabled.DataBindings.Clear();
			ControlExtensions.BindControlSafe(this.checkBoxWorldFlagEnabled, StringTable.CheckBoxBindingProperty(), currentPage, StringTable.WorldConditionEnabledMember(), false, DataSourceUpdateMode.OnPropertyChanged);

			this.comboBoxCondition1ConditionFlag.DataBindings.Clear();
			// Clamps each stored switch index into 0..Items.Count-1 before binding, so the bound
			// selection stays inside the list. For example, with 3 items an ID of 7 becomes 2 and
			// an ID of -4 becomes 0. With an empty list it becomes -1.
			currentPage.conditionSwitch1ID = Math.Min(Math.Max(0, currentPage.conditionSwitch1ID), this.comboBoxCondition1ConditionFlag.Items.Count - 1);
			ControlExtensions.BindControlSafe(this.comboBoxCondition1ConditionFlag, StringTable.ComboBoxBindingProperty(), currentPage, StringTable.Condition1SwitchMember(), false, DataSourceUpdateMode.OnPropertyChanged);
			this.comboBoxCondition2ConditionFlag.DataBindings.Clear();
			currentPage.conditionSwitch2ID = Math.Min(Math.Max(0, currentPage.conditionSwitch2ID), this.comboBoxCondition2ConditionFlag.Items.Count - 1);
			ControlExtensions.BindControlSafe(this.comboBoxCondition2ConditionFlag, StringTable.ComboBoxBindingProperty(), currentPage, StringTable.Condition2SwitchMember(), false, DataSourceUpdateMode.OnPropertyChanged);
			this.comboBoxCondition1ConditionBoolean.DataBindings.Clear();
			ControlExtensions.BindControlSafe(this.comboBoxCondition1ConditionBoolean, StringTable.ComboBoxBindingProperty(), currentPage, StringTable.ConditionBooleanMember(), false, DataSourceUpdateMode.OnPropertyChanged);
			currentPage.conditionWorldSwitch1ID = Math.Min(Math.Max(0, currentPage.conditionWorldSwitch1ID), this.comboBoxConditionWorldFlag.Items.Count - 1);
			this.comboBoxConditionWorldFlag.DataBindings.Clear();
			ControlExtensions.BindControlSafe(this.comboBoxConditionWorldFlag, StringTable.ComboBoxBindingProperty(), currentPage, StringTable.WorldConditionSwitchMember(), false, DataSourceUpdateMode.OnPropertyChanged);

			this.numericUpDownCondition1ConditionValue.DataBindings.Clear();
			ControlExtensions.BindControlSafe(this.numericUpDownCondition1ConditionValue, StringTable.NumericBindingProperty(), currentPage, StringTable.Condition1ValueMember(), false, DataSourceUpdateMode.OnPropertyChanged);
			this.numericUpDownCondition2ConditionValue.DataBindings.Clear();
			ControlExtensions.BindControlSafe(this.numericUpDownCondition2ConditionValue, StringTable.NumericBindingProperty(), currentPage, StringTable.Condition2ValueMember(), false, DataSourceUpdateMode.OnPropertyChanged);
			this.numericUpDownConditionWorldValue.DataBindings.Clear();
			ControlExtensions.BindControlSafe(this.numericUpDownConditionWorldValue, StringTable.NumericBindingProperty(), currentPage, StringTable.WorldConditionValueMember(), false, DataSourceUpdateMode.OnPropertyChanged);

			// Loads the selected page into the command tree, together with the selected map.
			this.treeListViewSpriteUI.LoadScript(currentPage, Project.instance.selectedMap);

			// When no resource matches imageID, both the image and the source region are cleared.
			var imageData = Project.instance.GetResource(this.ev.imageID);
			this.pictureBoxEx.Image = (imageData == null? null: imageData.image);
			this.pictureBoxEx.SourceRegion = imageData == null ? (Rectangle?)null : Helpers.GetSourceRectangle(this.ev);

			// Runs after binding, so the enabled states follow the freshly bound values.
			updateVisible();
		}

		private void treeListViewSpriteUI_Changed()
		{
			this.control_Edited(null, null);
		}

		/// <summary>
		/// The move-route button is enabled only when the fourth custom-move item, index 3, is
		/// chosen. Each condition checkbox enables or disables its own combo box and, for the flag
		/// conditions, the value input.
		/// </summary>
		private void updateVisible()
		{
			this.buttonSetMoveRoutePath.Enabled = this.eventHandlingComboBoxCustomMove.SelectedIndex == 3;
			this.numericUpDownCondition1ConditionValue.Enabled = this.comboBoxCondition1ConditionFlag.Enabled = this.checkBoxCondition1ConditionFlagEnabled.Checked;
			this.numericUpDownCondition2ConditionValue.Enabled = this.comboBoxCondition2ConditionFlag.Enabled = this.checkBoxCondition2ConditionFlagEnabled.Checked;
			this.numericUpDownConditionWorldValue.Enabled = this.comboBoxConditionWorldFlag.Enabled = this.checkBoxWorldFlagEnabled.Checked;
			this.comboBoxCondition1ConditionBoolean.Enabled = this.checkBoxCondition1ConditionBoolean.Checked;
		}
		#endregion

		#region EventHandler

		#region Button_Click
		/// <summary>
		/// Opened by double-clicking the picture. A null result means the selection was cancelled
		/// and the event is left unchanged. Otherwise the resource key and the rectangle are stored
		/// on the event, and Refresh redraws the picture.
		/// </summary>
		private void select_picture(object obj, EventArgs e)
		{
			var selection = new SetImageDialog().ShowFor(StringTable.SelectImageTitle(), this.ev.imageID, Helpers.GetSourceRectangle(this.ev));
			if (!selection.HasValue)
			{
				return;
			}
			this.ev.imageID = selection.Value.Key;
			this.ev.imagePartX = (uint) selection.Value.Value.X;
			this.ev.imagePartY = (uint) selection.Value.Value.Y;
			this.ev.imagePartWidth = (uint) selection.Value.Value.Width;
			this.ev.imagePartHeight = (uint) selection.Value.Value.Height;
			this.Refresh();
		}

		/// <summary>
		/// Returns early unless the selected tab is tagged with a page. An empty path command is
		/// created first so the dialog always has something to edit. A null result keeps the
		/// previous path and leaves Apply unchanged.
		/// </summary>
		private void button4_Click(object obj, EventArgs e)
		{
			if (!(this.tabControl.SelectedTab.Tag is MapEventPage))
			{
				return;
			}
			if (this.ev.customMovePath == null)
			{
				this.ev.customMovePath = new GameMapEventCommand();
			}

			GameMapEventCommand path = new EventCommandDialog_MovePath().EditCommand(this.ev.customMovePath, false);
			if (path != null)
			{
				this.ev.customMovePath = path;
				this.control_Edited(null, null);
			}
		}

		/// <summary>
		/// This handler and the four below only recompute the enabled states whenever a gating
		/// control changes.
		/// </summary>
		private void eventHandlingComboBoxCustomMove_SelectedIndexChanged(object obj, EventArgs e)
		{
			this.updateVisible();
		}

		private void checkBoxCondition1ConditionBoolean_CheckedChanged(object obj, EventArgs e)
		{
			this.updateVisible();
		}
		private void checkBoxCondition1ConditionFlagEnabled_CheckedChanged(object obj, EventArgs e)
		{
			this.updateVisible();
		}
		private void checkBoxCondition2ConditionFlagEnabled_CheckedChanged(object obj, EventArgs e)
		{
			this.updateVisible();
		}
		private void checkBoxWorldFlagEnabled_CheckedChanged(object obj, EventArgs e)
		{
			this.updateVisible();
		}
		/// <summary>
		/// After the variable dialog closes, the matching combo box is refilled, keeping its
		/// selected index, so new or renamed variables appear. World scope refills the world combo,
		/// Field refills condition 2 and Player refills condition 1.
		/// </summary>
		private void buttonSetWorldFlag_Click(object obj, EventArgs e)
		{
			new SetVariableDialog().ShowForScope(LoginStatus.World);
			ControlExtensions.FillComboBoxKeepIndex<GameVariable>(this.comboBoxConditionWorldFlag, Project.instance.ProjectData.worldVariables.Select(x => new NameData<GameVariable>(x.name, x, Array.Empty<string>())), true);
		}

		private void buttonSetMapFieldFlag_Click(object obj, EventArgs e)
		{
			new SetVariableDialog().ShowForScope(LoginStatus.Field);
			ControlExtensions.FillComboBoxKeepIndex<GameVariable>(this.comboBoxCondition2ConditionFlag, Project.instance.ProjectData.fieldVariables.Select(x => new NameData<GameVariable>(x.name, x, Array.Empty<string>())), true);
		}

		private void buttonSetVariable_Click(object obj, EventArgs e)
		{
			new SetVariableDialog().ShowForScope(LoginStatus.Player);
			ControlExtensions.FillComboBoxKeepIndex<GameVariable>(this.comboBoxCondition1ConditionFlag, Project.instance.ProjectData.variables.Select(x => new NameData<GameVariable>(x.name, x, Array.Empty<string>())), true);
		}
		#endregion  Button_Click

		/// <summary>
		/// Switching tabs rebinds every page-level editor to the newly selected page.
		/// </summary>
		private void TabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.Refresh();
		}
		/// <summary>
		/// Change tracking is hooked only here, after ShowEvent has bound and refreshed. Disabling
		/// Apply again means opening the dialog does not count as an edit.
		/// </summary>
		private void EventDialog_Load(object sender, EventArgs e)
		{
			this.EnableFormConfirmBinding(this.Controls);
			this.buttonApply.Enabled = false;
		}

		/// <summary>
		/// Pairs with the registration made in the constructor.
		/// </summary>
		private void EventDialog_FormClosed(object sender, FormClosedEventArgs e)
		{
			EditorState.RemoveListener(this);
		}
		#endregion EventHandler
		#endregion InstanceMethod
	}
}
