/*
 * Runs the animation page of the database dialog. It fills the animation list from the project and
 * binds the selected animation's fields and command list to editor controls. It also paints a
 * timed preview of the commands, opens a separate playback window, and applies one form's settings
 * to a range of commands. BindEditor sets up the page: when asked, it wires the list, buttons and
 * grid to handler methods, and it chooses which controls are enabled. The preview shares
 * previewTimer, startTicks and the commandAnimators map: PaintPreview creates one animator per
 * command once its start time passes, draws them all, and calls ResetPreview once, during a
 * running playback, the number of finished animators reaches the command count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Actions;
using App.Sheets.Translation;
using AutoSave;
using BrightIdeasSoftware;
using Commons;
using Creator.Components;
using Creator.Properties;
using Dialogs;
using GameData;
using Localization;

namespace Creator
{
	public partial class DatabaseDialog : Form, NekoEventListener
	{
		/// <summary>
		/// A non-null timer is the running-playback flag. PaintPreview passes it to each new
		/// animator and only stops playback while it is set, and ResetPreview clears it.
		/// </summary>
		private Timer previewTimer;
		/// <summary>
		/// Start of the preview clock in milliseconds, the same unit PaintPreview gets from
		/// DateTime.Now.Ticks / 10000. Elapsed seconds are measured from this value.
		/// </summary>
		private double startTicks;
		/// <summary>
		/// Only one visible playback window is kept. OpenPreviewWindow reuses the check on this
		/// reference and replaces it once the window is no longer visible.
		/// </summary>
		private PlaybackForm previewWindow;
		/// <summary>
		/// Source of the animation list that BindEditor fills and of the data handed to the command
		/// form in EditSelectedCommands.
		/// </summary>
		private GameProject projectData;
		private IContainer componentContainer;
		private TabPage mainTab;
		private TabPage previewTab;
		private Button changeImageButton;
		private Panel characterPanel;
		private Button applyButton;
		private Button toolButtonC;
		private Button toolButtonD;
		private TextBox nameTextBox;
		private Label nameLabel;
		private CenteredPictureBox imagePreview;
		private Label nameHintLabel;
		private TabPage extraTab;
		private Button extraButton;
		private TabPage settingsTab;
		private Panel ItemPanel;
		private PictureBox ItemImageBox;
		private Label settingsLabelA;
		private TextBox ItemNameBox;
		private Label settingsLabelB;
		private Button ItemBrowseButton;
		private Panel settingsSidePanel;
		private Button autotile7Button;
		private Button autotile6Button;
		private Button autotile5Button;
		private Button autotile4Button;
		private Button autotile3Button;
		private Button autotile2Button;
		private Button autotile1Button;
		private Button imageButton;
		private Label timingLabelA;
		private Label timingLabelB;
		private TextBox nameTextBox2;
		private Label timingLabelC;
		private Label timingLabelD;
		private TextBox timingTextBox2;
		private Label timingLabelE;
		private ComboBox defaultCharacterCombo;
		private TabPage tabPageA;
		private TabPage tabPageB;
		private TabPage tabPageC;
		private TabPage tabPageD;
		private Button actionButtonA;
		private Button actionButtonB;
		private Button actionButtonC;
		private Panel actionPanel;
		private TextBox actionTextBox;
		private Label actionLabel;
		private Panel previewPanel;
		private PictureBox previewCanvas;
		private Button pickImageButton;
		private Label imageLabel;
		private TextBox imageNameTextBox;
		private Label imageCaptionLabel;
		private ColumnHeader commandColumn;
		private ColumnHeader valueColumn;
		private PropertyGrid propertyGrid;
		private Button okButton;
		private Button cancelButton;
		private Button applyButton2;
		private Button resetButton;
		private Label summaryLabelA;
		private Label summaryLabelB;
		private Button JobRemoveButton;
		private Panel summaryPanel;
		private Label summaryLabelC;
		private Label summaryLabelD;
		private TextBox summaryTextBox;
		private Label summaryLabelE;
		private ComboBox summaryComboBox;
		private VScrollBar scrollBar;
		private FocusablePanel canvas;
		private TabPage commandsTab;
		private DelimitedComboBox modeSelector;
		private Label viewportLabel;
		private ComboBox subModeCombo;
		private Label viewportLabelB;
		private GroupBox optionsGroup;
		private CommandTreeView eventEditor;
		private GroupBox optionsGroupB;
		private GroupBox optionsGroupC;
		private Button optionsButton;
		private Label optionsLabel;
		private RadioButton movableRadio;
		private RadioButton priorityRadio;
		private RadioButton bushRadio;
		private TabPage tabPageE;
		private Button tabButton;
		private Label tabLabel;
		private CheckBox showGridCheck;
		private Label tabLabelB;
		private TextBox descriptionTextBox;
		private Panel JobPanel;
		private PictureBox JobSlot9;
		private Label iconLabel1;
		private PictureBox JobSlot8;
		private Label iconLabel2;
		private PictureBox JobSlot7;
		private Label iconLabel3;
		private PictureBox JobSlot6;
		private Label iconLabel4;
		private PictureBox JobSlot5;
		private Label iconLabel5;
		private PictureBox JobSlot4;
		private Label iconLabel6;
		private PictureBox JobSlot3;
		private Label iconLabel7;
		private Label iconLabel8;
		private PictureBox JobSlot2;
		private Label labelA;
		private TextBox JobNameBox;
		private Label labelB;
		private TraitListView JobTraitList;
		private Label labelC;
		private Label labelD;
		private TextBox JobDescriptionBox;
		private PictureBox JobSlot1;
		private Label labelE;
		private Label labelF;
		private TextBox textBoxC;
		private Label labelG;
		private TextBox textBoxD;
		private PictureBox pictureB;
		private Label labelH;
		private Label labelI;
		private NumericInput numberBoxA;
		private NumericInput numberBoxB;
		private Label labelJ;
		private Label labelK;
		private TraitListView editorB;
		private Label labelL;
		private TraitListView ItemTraitList;
		private Label labelM;
		private TextBox ItemDescriptionBox;
		private GroupBox groupA;
		private CheckBox ItemOptionCheck;
		private TextBox ItemPriceBox;
		private Label labelN;
		private ComboBox ItemCategoryCombo;
		private Label labelO;
		private Label labelP;
		private TextBox ItemNoteBox;
		private DelimitedComboBox ItemTypeList;
		private Label labelQ;
		private NumericInput ItemPowerNumeric;
		private Label labelR;
		private ComboBox AnimationCombo;
		private Label labelS;
		private NumericInput ItemValueNumeric;
		private Label labelT;
		private CheckBox ItemTradeCheck;
		private CheckBox ItemSellCheck;
		private CheckBox ItemDropCheck;
		private TabPage tabPageF;
		private Panel MonsterPanel;
		private CenteredPictureBox MonsterImagePreview;
		private Label labelU;
		private TextBox MonsterNameBox;
		private Label labelV;
		private Button MonsterClearButton;
		private NumericInput MonsterHpNumeric;
		private Label labelW;
		private NumericInput MonsterMpNumeric;
		private Label labelX;
		private NumericInput MonsterStrengthNumeric;
		private Label labelY;
		private NumericInput MonsterAgilityNumeric;
		private Label labelZ;
		private NumericInput MonsterDefenseNumeric;
		private Label labelAa;
		private NumericInput MonsterMagicNumeric;
		private Label labelAb;
		private NumericInput MonsterLevelNumeric;
		private Label labelAc;
		private NumericInput MonsterExpNumeric;
		private Label labelAd;
		private Label labelAe;
		private Label labelAf;
		private TraitListView MonsterTraitList;
		private Label labelAg;
		private TextBox MonsterDescriptionBox;
		private Label labelAh;
		private ListView MonsterDropList;
		private NumericInput MonsterIdNumeric;
		private Label labelAi;
		private NumericInput MonsterRareNumeric;
		private Label labelAj;
		private NumericInput MonsterCommonNumeric;
		private Label labelAk;
		private NumericInput MonsterGoldNumeric;
		private Label labelAl;
		private NumericInput MonsterBossRewardNumeric;
		private Label labelAm;
		private RadioButton radioD;
		private TabPage tabPageG;
		private Panel panelB;
		private GroupBox groupB;
		private CheckBox checkE;
		private TextBox textBoxJ;
		private Label labelAn;
		private ComboBox comboC;
		private Label labelAo;
		private Label labelAp;
		private TraitListView editorF;
		private NumericInput numberBoxR;
		private Label labelAq;
		private PictureBox pictureC;
		private Label labelAr;
		private Label labelAs;
		private TextBox textBoxK;
		private Label labelAt;
		private TextBox textBoxL;
		private ComboBox comboD;
		private Label labelAu;
		private Label labelAv;
		private TextBox textBoxM;
		private Label labelAw;
		private Button buttonB;
		private TraitListView editorG;
		private ListView JobSkillList;
		private ColumnHeader columnA;
		private ColumnHeader columnB;
		private DataBoundListView commandList;
		private EntityListControl characterList;
		private EntityListControl listSelectorB;
		private EntityListControl ItemList;
		private EntityListControl listSelectorD;
		/// <summary>
		/// Both properties return the same listSelectorD control, so either name reaches that one
		/// list.
		/// </summary>
		private EntityListControl skillListSelector => listSelectorD;
		private EntityListControl SkillList => listSelectorD;
		private EntityListControl animationList;
		private EntityListControl commonEventList;
		private EntityListControl JobList;
		private EntityListControl MonsterList;
		private EntityListControl listSelectorH;
		private ColumnHeader columnC;
		private ColumnHeader columnD;
		private ColumnHeader columnE;
		private ColumnHeader columnF;
		private RadioButton fourWayRadio;
		private BufferedTabControl previewOptions;
		private Button buttonC;
		private Label labelAx;
		private Button buttonD;
		private Label labelAy;
		private Label labelAz;
		private DelimitedComboBox MonsterAttackTypeList;
		private Label labelBa;
		private NumericInput MonsterMoveSpeedNumeric;
		private Label labelBb;
		private NumericInput numberBoxT;
		private Label labelBc;
		private Label labelBd;
		private NumericInput numberBoxU;
		private Label labelBe;
		private NumericInput MonsterWeightNumeric;
		private Label labelBf;
		private Label labelBg;
		private ComboBox MonsterElementCombo;
		private CheckBox checkF;
		private CheckBox MonsterFlyingCheck;
		private RadioButtonGroup boolEditorA;
		private AdvancedRadioButton colorFieldA;
		private AdvancedRadioButton colorFieldB;
		private TextBox ItemSummaryBox;
		private Label labelBh;
		private TextBox textBoxO;
		private Label labelBi;
		private Label labelBj;
		private NumericInput ItemEffectNumeric;
		private Label labelBk;
		private NumericInput MonsterRangeNumeric;
		private Label labelBl;
		private NumericInput JobLevelNumeric;
		private Label labelBm;
		private Button buttonE;
		private Label labelBn;
		private Button buttonF;
		private Label labelBo;
		private Button buttonG;
		private Label labelBp;
		private NumericInput ItemAccuracyNumeric;
		private Label labelBq;
		private FastObjectListView objectListView;
		private OLVColumn olvColumnA;
		private OLVColumn olvColumnB;
		private TabPage tabPageH;
		private Panel panelC;
		private NumericInput numberBoxAa;
		private Label labelBr;
		private DelimitedComboBox choiceEditorC;
		private Label labelBs;
		private Label labelBt;
		private TextBox textBoxP;
		private GroupBox groupC;
		private Label labelBu;
		private TraitListView editorH;
		private Label labelBv;
		private TextBox textBoxQ;
		private PictureBox pictureD;
		private Label labelBw;
		private TextBox textBoxR;
		private Label labelBx;
		private Button buttonH;
		private EntityListControl listSelectorI;
		private NumericInput numberBoxAb;
		private Label labelBy;
		private DelimitedComboBox choiceEditorD;
		private Label labelBz;
		private NumericInput numberBoxAc;
		private Label labelCa;
		private DelimitedComboBox choiceEditorE;
		private Label labelCb;
		private NumericInput numberBoxAd;
		private Label labelCc;
		private DelimitedComboBox choiceEditorF;
		private Label labelCd;
		private NumericInput numberBoxAe;
		private Label labelCe;
		private NumericInput numberBoxAf;
		private Label labelCf;
		private DelimitedComboBox choiceEditorG;
		private Label labelCg;
		private NumericInput numberBoxAg;
		private Label labelCh;
		private DelimitedComboBox choiceEditorH;
		private Label labelCi;
		private Button TeamTagButton;
		private TabPage advancedTab;
		private RadioButtonGroup boolEditorB;
		private AdvancedRadioButton colorFieldC;
		private AdvancedRadioButton colorFieldD;
		private AdvancedRadioButton colorFieldE;
		private NumericInput numberBoxAh;
		private Label labelCj;
		private CheckBox checkH;
		private ComboBox comboF;
		private ComboBox comboG;
		private Label labelCk;
		private RadioButtonGroup boolEditorC;
		private NumericInput numberBoxAi;
		private Label labelCl;
		private CheckBox checkI;
		private NumericInput MonsterRankNumeric;
		private Label labelCm;
		private Label labelCn;
		private Button buttonJ;
		private Label labelCo;
		private Button ItemAddButton;
		private Button buttonL;
		private Button JobAddButton;
		private Button MonsterAddButton;
		private Button buttonO;
		private Button buttonP;
		private Button buttonQ;
		private Button buttonR;
		private Button buttonS;
		private Button addEventButton;
		private CheckBox checkJ;
		private CheckBox checkK;
		private Button buttonU;
		private NumericInput numberBoxAk;
		private Label labelCp;
		private CheckBox checkL;
		private Label labelCq;
		private NumericInput numberBoxAl;
		private CheckBox checkM;
		private BufferedTabControl previewOptionsB;
		private TabPage tabPageJ;
		private TabPage tabPageK;
		private Label labelCr;
		private NumericInput MonsterShadowSizeNumeric;
		private CheckBox MonsterShadowCheck;
		private Button buttonV;
		private Button buttonW;
		private Button buttonX;
		private Button buttonY;
		private Button animation1Button;
		private Button animation5Button;
		private Button animation4Button;
		private Button animation3Button;
		private Button animation2Button;
		private Label labelCs;
		private NumericInput MonsterShadowXNumeric;
		private Label labelCt;
		private NumericInput MonsterShadowYNumeric;
		private CheckBox MonsterLockedCheck;
		private ColumnHeader columnG;
		private Button buttonAe;
		private Button buttonAf;
		private CheckBox ItemUsableCheck;
		private ComboBox comboH;
		private ComboBox comboI;
		private Label labelCu;
		private Label labelCv;
		private CheckBox MonsterBossCheck;
		private Label labelCw;
		private PictureBox ItemSpineImageBox;
		private CheckBox checkR;
		private DelimitedComboBox choiceEditorI;
		private Label labelCx;
		private NumericInput maxPlayersInput;
		private Label labelCy;
		private Label labelCz;
		private Button buttonAg;
		private TabControl tabControl;
		private TabPage tabPageL;
		private Button buttonAh;
		private ComboBox comboJ;
		private Label labelDa;
		private Label labelDb;
		private NumericInput numberBoxAq;
		private Label labelDc;
		private CheckBox checkS;
		private TextBox textBoxS;
		private TabPage tabPageM;
		private ComboBox comboK;
		private Label labelDd;
		private NumericInput numberBoxAr;
		private Label labelDe;
		private CheckBox checkT;
		private CheckBox checkU;
		private Label labelDf;
		private Button buttonAi;
		private CheckBox ItemEquippableCheck;
		private CheckBox ItemCraftCheck;
		private Button buttonAj;
		private Button buttonAk;
		private Button buttonAl;
		public const string TypeListLabel = "List<TGameDropItem>";
		private ContextMenu MonsterContextMenu;
		private const int previewMargin = 32;
		private uint? optionalUintValue;

		/// <summary>
		/// Ends a preview. After this runs, the next paint finds no animators and draws only the
		/// background until commands start again.
		/// </summary>
		private void ResetPreview() {
			// Stopping before dropping the reference keeps the old timer from firing ticks after
			// the preview is cleared.
			previewTimer?.Stop();
			previewTimer = null;
			// Each animator is disposed before the map is cleared, so none is dropped while still
			// holding its resources.
			foreach (var vData in commandAnimators) {
				vData.Value.Dispose2();
			}

			commandAnimators.Clear();

			// Invalidate forces a repaint, so animations vanish from the canvas at once instead of
			// on the next unrelated paint.
			previewCanvas.Invalidate();
			// previewTimer was set to null just above, so this always picks the second string,
			// StringTable.njf().
			applyButton2.Text = previewTimer != null ? StringTable.nje() : StringTable.njf();
		}

		/// <summary>
		/// Refreshes the page for the current selection; pass aHookEvents true only once, since
		/// each true call adds another set of event subscriptions. Later calls with false rebind
		/// the controls without adding handlers.
		/// </summary>
		private void BindEditor(bool aHookEvents = false) {
			// The handler object gets this dialog as owner, and its methods are the ones
			// subscribed below.
			var vHandlers = new DialogHandlers();
			vHandlers.owner = this;
			// Held true while lists are filled and bindings are rebuilt, then reset to false at
			// the end of this method.
			isLoading = true;
			// Select is a lazy projection, so the name list is built from projectData.animations
			// each time it is enumerated, not copied here.
			vHandlers.namedAnimations = projectData.animations.Select(new Func<Animation, NameData<Animation>>(DelegateCache.Instance.AnimationNameData));
			// The animation returned here decides the rest of the method: null leaves the preview
			// panel disabled and empties the command list.
			var vAnimation = ControlExtensions.FillListBox<Animation>(animationList, vHandlers.namedAnimations, null, true);
			// Control-to-handler pairings are set only here, so changing which button does what
			// means editing this block.
			if (aHookEvents) {
				FormClosing += vHandlers.OnFormClosing;
				animationList.CreateEntity<Animation>();
				animationList.EntryChanged += vHandlers.OnAnimationPasted;
				animationList.SelectedIndexChanged += vHandlers.OnSelectionRefresh;
				buttonP.Click += vHandlers.OnGotoRequested;
				actionButtonB.Click += vHandlers.OnSetMaximumRequested;
				cancelButton.Click += vHandlers.OnAddCommandRequested;
				okButton.Click += vHandlers.OnRemoveCommandRequested;
				resetButton.Click += vHandlers.OnDuplicateCommandRequested;
				applyButton2.Click += vHandlers.OnPlayRequested;
				commandList.ItemSelectionChanged += vHandlers.OnCommandSelectionChanged;
				commandList.KeyDown += vHandlers.OnCommandKeyDown;
				pickImageButton.Click += vHandlers.OnChooseImageRequested;
				propertyGrid.PropertyValueChanged += vHandlers.OnPropertyChanged;
			}

			// Children of the preview panel are usable only while an animation is returned, which
			// keeps edits from reaching a missing object.
			EditorState.SetChildrenEnabled(previewPanel, vAnimation != null);
			// Bindings are cleared in both branches, so a control never stays tied to the
			// previously selected animation.
			imageNameTextBox.DataBindings.Clear();
			checkJ.DataBindings.Clear();
			if (vAnimation != null) {
				// OnPropertyChanged mode writes each edit into the animation as it happens,
				// without waiting for the control to lose focus.
				ControlExtensions.BindControlSafe(imageNameTextBox, StringTable.nem(), vAnimation, StringTable.GetString278(), false, DataSourceUpdateMode.OnPropertyChanged);
				pickImageButton.Text = Project.instance.GetResourceName(vAnimation.imageID);
				// The command list is rebuilt from the animation's commands in their stored order.
				// EditSelectedCommands later reads each command back from an item's Tag.
				ControlExtensions.FillListView<AnimationCommand>(commandList, vAnimation.commands.Select(new Func<AnimationCommand, NameData<AnimationCommand>>(DelegateCache.Instance.AnimationCommandNameData)), false);
				// The property grid is enabled only while at least one command is selected,
				// because it has no command to show otherwise.
				propertyGrid.Enabled = commandList.SelectedIndices.Count > 0;
				ControlExtensions.BindControlSafe(checkJ, StringTable.nen(), vAnimation, StringTable.pxd(), false, DataSourceUpdateMode.OnPropertyChanged);
			}
			else {
				// With nothing selected, the play button text, the grid and the command list are
				// reset so no stale command stays editable.
				applyButton2.Text = StringTable.nje();
				propertyGrid.Enabled = false;
				commandList.Items.Clear();
			}

			isLoading = false;
		}

		/// <summary>
		/// Paints one preview frame in three steps: start commands that are due, draw every running
		/// animator, then stop playback once enough animators are finished.
		/// </summary>
		private void PaintPreview(object sender, PaintEventArgs e) {
			var vGraphics = e.Graphics;
			var vIsPreviewing = previewTimer != null;

			// The background and the player sprite are drawn before the selection check, so they
			// appear even when no animation is selected.
			vGraphics.DrawImage(Resources.tiles, new Point(0, 0));
			// The sprite sits at x 26 and y equal to half the canvas height minus 24. For a canvas
			// 200 pixels high, y is 100 - 24 = 76.
			vGraphics.DrawImage(Resources.player
				, new Point(26, previewCanvas.ClientSize.Height / 2 - 24));

			var selectedAnimation = animationList.SelectedValue as Animation;
			if (selectedAnimation == null)
				return;
			// Ticks count 100 ns units, so dividing by 10000 gives whole milliseconds. Subtracting
			// startTicks and dividing by 1000 gives seconds, so 2500 ms elapsed gives 2.5.
			var vTime = ((DateTime.Now.Ticks / 10000) - startTicks) / 1000d;
			//start animations
			for (var vIndex = 0; vIndex < selectedAnimation.commands.Count; vIndex++) {
				var vCommand = selectedAnimation.commands[vIndex];
				// Every command starts at the same point, x 50 and the vertical middle of the
				// canvas.
				var vPosition = previewCanvas.ClientSize.Height / 2;
				var vPoint = new PointF(50, vPosition);
				// The map is keyed by the command object, so each command gets one animator per
				// preview. A command waits until its Time is strictly below the elapsed seconds,
				// so a Time of 1.0 starts on the first frame after one second.
				if (commandAnimators.ContainsKey(vCommand) || !(vCommand.Time < vTime))
					continue;

				commandAnimators[vCommand] = new AnimationInstance(selectedAnimation, vCommand, vTime, vPoint, vIsPreviewing
					, checkK.Checked, pendingIds.Count != selectedAnimation.commands.Count ? (int?)null : pendingIds[vIndex], 0);
			}
			//render animations
			foreach (var vPair in commandAnimators) {
				// All animators are drawn on every paint, including ones that have finished, and
				// each gets the grid option from showGridCheck.
				vPair.Value.Draw(vGraphics, vTime, showGridCheck.Checked);
			}
			//stop animations
			if (previewTimer != null) {
				// Playback ends once the finished animators, counted by the shared predicate,
				// number at least as many as the commands. Without a running timer, finished
				// animators are kept.
				if (commandAnimators.Where(new Func<KeyValuePair<AnimationCommand, AnimationInstance>, bool>(DelegateCache.Instance.IsAnimationDestroyed)).Count() >= selectedAnimation.commands.Count) {
					ResetPreview();
				}
			}
		}

		/// <summary>
		/// Opens a separate playback window tied to the same list, checkbox options and start time
		/// as the in-dialog preview.
		/// </summary>
		private void OpenPreviewWindow(object sender, EventArgs e) {
			// A visible window is left as is. A hidden or closed one is replaced by a new
			// instance.
			if (previewWindow != null && previewWindow.Visible) {
				return;
			}
			previewWindow = new PlaybackForm();
			// Passing startTicks keeps the window's clock aligned with the in-dialog preview.
			previewWindow.Configure(animationList, checkK, showGridCheck, startTicks, true);
			previewWindow.Show();
		}

		/// <summary>
		/// Applies settings picked in a command form to several commands at once, then refreshes
		/// the grid and list so the new values show.
		/// </summary>
		private void EditSelectedCommands(object sender, EventArgs e) {
			var vContext = new CommandEditContext();
			// An empty list returns before any form is created, since there is no command to base
			// the form on.
			if (commandList.Items.Count <= 0)
				return;
			vContext.target = new AnimationCommandForm();
			// The form is primed with the last command's index, Count - 1. It also receives the
			// animation list, the project and the command list.
			vContext.target.OnCommandSelectionChanged(animationList, projectData, commandList.Items.Count - 1, commandList);
			// Anything but OK cancels the whole edit, and no command is changed.
			if (vContext.target.ShowDialog() != DialogResult.OK)
				return;
			// The edit proceeds only if the flags object's type has at least one property accepted
			// by IsVisibleProperty. Otherwise there is no setting to copy.
			var validParameter = vContext.target.commandFlags.GetType().GetProperties()
				.FirstOrDefault(vContext.IsVisibleProperty) != null;
			if (!validParameter)
				return;
			// A multi-selection takes priority over the range chosen in the form. With one or no
			// selected item, the form's range over all items is used.
			var multipleSelection = commandList.SelectedIndices.Count > 1;
			var vAllCommandItems = multipleSelection
				? commandList.SelectedItems.Cast<ListViewItem>().ToArray()
				: commandList.Items.Cast<ListViewItem>().ToArray();
			// In range mode both bounds come from the form and the end is inclusive. For example,
			// commandStart 2 and commandEnd 4 visit items 2, 3 and 4, so the range must lie inside
			// the list.
			var vStart = multipleSelection ? 0 : vContext.target.commandStart;
			var vEnd = multipleSelection ? vAllCommandItems.Count() : vContext.target.commandEnd + 1;
			for (var vIndex = vStart; vIndex < vEnd; vIndex++) {
				// Each list item's Tag holds its command, which BindEditor's FillListView
				// supplies.
				var vCommand = vAllCommandItems[vIndex].Tag as AnimationCommand;
				// The wrapper and flags from the form are passed together for each command, so
				// every target receives the same chosen settings.
				CopyAnimationSettings(vCommand, vContext.target.commandWrapper, vContext.target.commandFlags);
			}

			// Both views are refreshed after all copies, so edits made directly on the command
			// objects become visible.
			propertyGrid.Refresh();
			commandList.Refresh();
		}
	}
}
