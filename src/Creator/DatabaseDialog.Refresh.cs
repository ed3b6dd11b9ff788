/*
 * Refreshes the monster, item and job pages of the database dialog from projectData. Each Refresh
 * method fills its entity list, takes the selected entry it returns (or null), enables the page
 * panel by whether a selection exists, clears every data binding and then rebinds the controls to
 * that selection. With init set, a method also wires its event handlers. Each += adds a new
 * handler, so init must be true on only one call per page or handlers run more than once. The two
 * string properties let a list control edit an int field of the current selection through parsing.
 * PaintMonsterShadow draws an ellipse under the monster preview from the shadow numerics.
 */
using Actions;
using App.Sheets.Translation;
using Creator.Components;
using Dialogs;
using GameData;
using Localization;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Creator
{
	public partial class DatabaseDialog : Form, NekoEventListener
	{
		private void RefreshMonsters(bool init = false)
		{
			// A new handler object is built on every refresh, but the events wired under init stay
			// tied to the instance created in that first call.
			ItemListHandlers handlers = new ItemListHandlers();
			handlers.dialog = this;
			// The flag stays true for the whole rebuild and is set back to false only at the end
			// of the method.
			isLoading = true;
			MonsterAttackTypeList.Populate();
			// FillListBox returns the selected monster, or null when nothing is selected. That
			// result drives the enabled state, the preview and every binding below.
			handlers.selectedMonster = ControlExtensions.FillListBox<GameMonster>(MonsterList, projectData.monsters.Select<GameMonster, NameData<GameMonster>>(DelegateCache.Instance.AnimationNameData), null, true);
			ImageAsset image;
			if (init)
			{
				KeyHandlers keys = new KeyHandlers();
				keys.ItemContext = handlers;
				// The timer ticks every 10 ms for as long as it runs. No reference to it is kept
				// here, so nothing in this file stops it.
				Timer timer = new Timer() { Interval = 10 };
				timer.Tick += new EventHandler(keys.ItemContext.OnDropItemsRefresh);
				timer.Start();
				// The key actions point at the same handler methods as the context menu entries
				// below, so a key press and a menu click take one path.
				keys.EnterAction = new Action(keys.ItemContext.AddDropItem);
				keys.SpaceAction = new Func<bool>(keys.ItemContext.TryAddDropItemFromSelection);
				keys.CutAction = new Action(keys.ItemContext.CutDropItems);
				keys.CopyAction = new Action(keys.ItemContext.CopyDropItems);
				keys.DeleteAction = new Action(keys.ItemContext.RemoveDropItems);
				keys.PasteAction = new Action(keys.ItemContext.PasteDropItems);
				MonsterContextMenu = new ContextMenu();
				MonsterContextMenu.MenuItems.Add(new MenuItem(StringTable.GetString2995(), new EventHandler(keys.InvokeEnterAction)));
				MonsterContextMenu.MenuItems.Add(new MenuItem(StringTable.GetString2072(), new EventHandler(keys.InvokeSpaceAction)));
				// This entry is created with no click handler and no shortcut.
				MonsterContextMenu.MenuItems.Add(new MenuItem(StringTable.GetString551()));
				MonsterContextMenu.MenuItems.Add(new MenuItem(StringTable.GetString2073(), new EventHandler(keys.InvokeCutAction), Shortcut.CtrlX));
				MonsterContextMenu.MenuItems.Add(new MenuItem(StringTable.GetString2074(), new EventHandler(keys.InvokeCopyAction), Shortcut.CtrlC));
				MonsterContextMenu.MenuItems.Add(new MenuItem(StringTable.GetString2075(), new EventHandler(keys.InvokePasteAction), Shortcut.CtrlV));
				MonsterContextMenu.MenuItems.Add(new MenuItem(StringTable.GetString2076(), new EventHandler(keys.InvokeDeleteAction), Shortcut.Del));
				MonsterList.SelectedIndexChanged += new EventHandler(keys.ItemContext.OnMonsterRefresh);
				MonsterList.CreateEntity<GameMonster>();
				MonsterList.EntryChanged += new EntityListControl.EntryChangedHandler(keys.ItemContext.OnMonsterPasted);
				MonsterAddButton.Click += new EventHandler(keys.ItemContext.OnMonsterGotoRequested);
				MonsterClearButton.Click += new EventHandler(keys.ItemContext.OnMonsterSetMaximumRequested);
				MonsterImagePreview.DoubleClick += new EventHandler(keys.ItemContext.OnChooseMonsterImageRequested);
				MonsterDropList.MouseDown += new MouseEventHandler(keys.ItemContext.HandleItemMouseDown);
				MonsterDropList.KeyDown += new KeyEventHandler(keys.OnKeyDown);
				TeamTagButton.Click += new EventHandler(keys.ItemContext.SetTeamTag);
				MonsterDescriptionBox.ScrollBars = ScrollBars.Vertical;
			}
			// With no selection the whole monster panel is disabled, so the unbound controls
			// cannot be edited.
			EditorState.SetChildrenEnabled(MonsterPanel, handlers.selectedMonster != null);
			// Bindings are cleared before rebinding because WinForms throws when a second binding
			// is added for a control property that is already bound. This also detaches the
			// controls from the previously selected monster.
			MonsterNameBox.DataBindings.Clear();
			MonsterDescriptionBox.DataBindings.Clear();
			MonsterIdNumeric.DataBindings.Clear();
			MonsterHpNumeric.DataBindings.Clear();
			MonsterMpNumeric.DataBindings.Clear();
			MonsterMagicNumeric.DataBindings.Clear();
			MonsterDefenseNumeric.DataBindings.Clear();
			MonsterAgilityNumeric.DataBindings.Clear();
			MonsterStrengthNumeric.DataBindings.Clear();
			MonsterExpNumeric.DataBindings.Clear();
			MonsterLevelNumeric.DataBindings.Clear();
			MonsterRareNumeric.DataBindings.Clear();
			MonsterCommonNumeric.DataBindings.Clear();
			MonsterBossRewardNumeric.DataBindings.Clear();
			MonsterGoldNumeric.DataBindings.Clear();
			MonsterAttackTypeList.DataBindings.Clear();
			MonsterMoveSpeedNumeric.DataBindings.Clear();
			MonsterWeightNumeric.DataBindings.Clear();
			MonsterElementCombo.DataBindings.Clear();
			MonsterFlyingCheck.DataBindings.Clear();
			MonsterLockedCheck.DataBindings.Clear();
			MonsterRangeNumeric.DataBindings.Clear();
			MonsterRankNumeric.DataBindings.Clear();
			MonsterShadowSizeNumeric.DataBindings.Clear();
			MonsterShadowXNumeric.DataBindings.Clear();
			MonsterShadowYNumeric.DataBindings.Clear();
			MonsterBossCheck.DataBindings.Clear();
			// A null selection or a missing resource both leave the preview without an image.
			image = handlers.selectedMonster != null ? Project.instance.GetResource(handlers.selectedMonster.imageID) : null;
			if (image != null)
			{
				MonsterImagePreview.Image = image.image;
				// Only the first frame's rectangle is shown. PaintMonsterShadow reads
				// SourceRegion.Value only when Image is non-null, and this is the only place in
				// the file that sets a non-null Image, always together with SourceRegion.
				MonsterImagePreview.SourceRegion = new Rectangle?(image.firstFrameRect);
			}
			else
			{
				MonsterImagePreview.Image = null;
			}
			// The drop and trait lists are emptied first, so they stay empty when nothing is
			// selected.
			MonsterDropList.Items.Clear();
			MonsterTraitList.DataSource = null;
			if (handlers.selectedMonster != null)
			{
				ControlExtensions.BindControlSafe(MonsterNameBox, StringTable.GetString679(), handlers.selectedMonster, StringTable.GetString278(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(MonsterDescriptionBox, StringTable.GetString679(), handlers.selectedMonster, StringTable.GetString2007(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(MonsterIdNumeric, StringTable.GetString684(), handlers.selectedMonster, StringTable.GetString2996(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(MonsterHpNumeric, StringTable.GetString684(), handlers.selectedMonster, StringTable.GetString2458(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(MonsterMpNumeric, StringTable.GetString684(), handlers.selectedMonster, StringTable.GetString2459(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(MonsterMagicNumeric, StringTable.GetString684(), handlers.selectedMonster, StringTable.GetString118(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(MonsterDefenseNumeric, StringTable.GetString684(), handlers.selectedMonster, StringTable.GetString119(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(MonsterAgilityNumeric, StringTable.GetString684(), handlers.selectedMonster, StringTable.GetString120(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(MonsterStrengthNumeric, StringTable.GetString684(), handlers.selectedMonster, StringTable.GetString121(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(MonsterExpNumeric, StringTable.GetString684(), handlers.selectedMonster, StringTable.GetString123(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(MonsterLevelNumeric, StringTable.GetString684(), handlers.selectedMonster, StringTable.GetString122(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(MonsterRareNumeric, StringTable.GetString684(), handlers.selectedMonster, StringTable.GetString2997(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(MonsterCommonNumeric, StringTable.GetString684(), handlers.selectedMonster, StringTable.GetString2998(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(MonsterBossRewardNumeric, StringTable.GetString684(), handlers.selectedMonster, StringTable.GetString2999(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(MonsterGoldNumeric, StringTable.GetString684(), handlers.selectedMonster, StringTable.GetString3000(), false, DataSourceUpdateMode.OnPropertyChanged);
				// Unlike the other controls, the attack type list is bound to the dialog itself
				// rather than the monster. Its value passes through enemyAttackTypeProperty, which
				// reads the current list selection.
				ControlExtensions.BindControlSafe(MonsterAttackTypeList, StringTable.GetString2521(), this, StringTable.GetString3001(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(MonsterMoveSpeedNumeric, StringTable.GetString684(), handlers.selectedMonster, StringTable.GetString764(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(MonsterRankNumeric, StringTable.GetString684(), handlers.selectedMonster, StringTable.GetString3002(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(MonsterWeightNumeric, StringTable.GetString684(), handlers.selectedMonster, StringTable.GetString3003(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(MonsterElementCombo, StringTable.GetString677(), handlers.selectedMonster, StringTable.GetString3004(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(MonsterFlyingCheck, StringTable.GetString680(), handlers.selectedMonster, StringTable.GetString2518(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(MonsterLockedCheck, StringTable.GetString680(), handlers.selectedMonster, StringTable.GetString3005(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(MonsterRangeNumeric, StringTable.GetString684(), handlers.selectedMonster, StringTable.GetString3006(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(MonsterShadowSizeNumeric, StringTable.GetString684(), handlers.selectedMonster, StringTable.GetString3007(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(MonsterShadowXNumeric, StringTable.GetString684(), handlers.selectedMonster, StringTable.GetString3008(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(MonsterShadowYNumeric, StringTable.GetString684(), handlers.selectedMonster, StringTable.GetString3009(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(MonsterBossCheck, StringTable.GetString680(), handlers.selectedMonster, StringTable.GetString3010(), false, DataSourceUpdateMode.OnPropertyChanged);
				// Each drop item is turned into list view data by the handler object of this call.
				ControlExtensions.FillListView<DropItem>(MonsterDropList, handlers.selectedMonster.dropItems.Select<DropItem, NameData<DropItem>>(handlers.CreateNameData), false);
				MonsterTraitList.EditorContext = projectData;
				MonsterTraitList.DataSource = handlers.selectedMonster.traits;
				// A teamTag of 0 shows the fallback label. Otherwise the names returned for the
				// set flags are joined with a separator string. For example, a tag with two bits
				// set produces two names joined into one label.
				TeamTagButton.Text = handlers.selectedMonster.teamTag == 0u ? StringTable.GetString543() : string.Join(StringTable.GetString626(), EventCommandDialog_SetTeamTag.FlagsToNames(handlers.selectedMonster.teamTag));
			}
			else
			{
				TeamTagButton.Text = StringTable.GetString543();
			}
			isLoading = false;
		}

		/// <summary>
		/// Converts between the selected monster's integer attack type and a string for data
		/// binding. The monster is looked up from MonsterList on every access, not taken from the
		/// refresh handlers. With no selection, the getter returns a fixed string-table value and
		/// the setter does nothing.
		/// </summary>
		public string enemyAttackTypeProperty
		{
			get
			{
				GameMonster selectedObject = MonsterList.SelectedValue as GameMonster;
				if (selectedObject == null)
				{
					return StringTable.GetString34();
				}
				return selectedObject.attackType.ToString();
			}
			set
			{
				GameMonster selectedObject = MonsterList.SelectedValue as GameMonster;
				if (selectedObject != null)
				{
					try
					{
						// int.Parse throws on text that is not a number or that overflows an int.
						// The catch swallows it, so "3" sets 3 while "abc" or "99999999999" leave
						// attackType unchanged.
						selectedObject.attackType = int.Parse(value);
					}
					catch (Exception)
					{
					}
				}
			}
		}

		/// <summary>
		/// Draws a filled circle whose diameter is twice the shadow size. It is centred
		/// horizontally on the image and vertically at the image centre plus half the first frame's
		/// height. Positive X moves it right, and positive Y moves it up because Y is subtracted.
		/// Example: client 200x200, image 100x80, frame height 40, size 10, X and Y 0. The diameter
		/// is 20, left is 50+50-10=90 and top is 60+40-10+20=110, so the centre is at (100,120).
		/// </summary>
		private void PaintMonsterShadow(object sender, PaintEventArgs e)
		{
			// Nothing is drawn when the shadow checkbox is off or no image is loaded. This also
			// keeps SourceRegion.Value from being read when it may never have been set.
			if (MonsterShadowCheck.Checked && MonsterImagePreview.Image != null)
			{
				float single = (float)MonsterShadowSizeNumeric.Value * 2f;
				// The image and client sizes are ints, so their halves use integer division. An
				// odd width such as 101 gives 99/2=49, and 49+50=99, not 100.5.
				e.Graphics.FillEllipse(ShadowBrush, (MonsterImagePreview.ClientSize.Width - MonsterImagePreview.Image.Width) / 2 + MonsterImagePreview.Image.Width / 2 - single / 2f + (float)MonsterShadowXNumeric.Value, (MonsterImagePreview.ClientSize.Height - MonsterImagePreview.Image.Height) / 2 + MonsterImagePreview.Image.Height / 2 - single / 2f + MonsterImagePreview.SourceRegion.Value.Height / 2 - (float)MonsterShadowYNumeric.Value, single, single);
			}
		}

		private void RefreshItems(bool init = false)
		{
			// As with monsters, the events wired under init are tied to the context created in
			// that first call. Later refreshes build new contexts that are not connected to those
			// events.
			ItemContext context = new ItemContext();
			context.dialog = this;
			ItemTypeList.Populate();
			// This returns the selected item, or null when the list has no selection.
			context.selectedItem = ControlExtensions.FillListBox<network.TGameItem>(ItemList, projectData.items.Select<network.TGameItem, NameData<network.TGameItem>>(DelegateCache.Instance.AnimationNameData), null, true);
			if (init)
			{
				ItemList.SelectedIndexChanged += new EventHandler(context.RefreshView);
				ItemList.CreateEntity<network.TGameItem>();
				ItemList.EntryChanged += new EntityListControl.EntryChangedHandler(context.SetItem);
				ItemAddButton.Click += new EventHandler(context.GotoItem);
				ItemBrowseButton.Click += new EventHandler(context.ResizeItems);
				ItemImageBox.DoubleClick += new EventHandler(context.ChangeImage);
				ItemSpineImageBox.DoubleClick += new EventHandler(context.ChangeSpineImage);
				AnimationCombo.SelectedValueChanged += new EventHandler(context.ChangeAnimation);
				ItemTypeList.SelectedIndexChanged += new EventHandler(context.UpdateEnabledState);
				ItemCategoryCombo.SelectedIndexChanged += new EventHandler(context.RefreshEnabledState);
				ItemDescriptionBox.ScrollBars = ScrollBars.Vertical;
				ItemNoteBox.ScrollBars = ScrollBars.Vertical;
			}
			// Here the flag is raised only after the list is filled and the init wiring is done.
			isLoading = true;
			EditorState.SetChildrenEnabled(ItemPanel, context.selectedItem != null);
			// The animation combo is refilled on every refresh, so it reflects the current
			// animations list before the clamp and binding below use its item count.
			ControlExtensions.FillComboBox<Animation>(AnimationCombo, projectData.animations.Select<Animation, NameData<Animation>>(DelegateCache.Instance.AnimationEntryNameData), true);
			ItemNameBox.DataBindings.Clear();
			ItemDescriptionBox.DataBindings.Clear();
			ItemNoteBox.DataBindings.Clear();
			ItemPowerNumeric.DataBindings.Clear();
			ItemAccuracyNumeric.DataBindings.Clear();
			ItemValueNumeric.DataBindings.Clear();
			ItemSellCheck.DataBindings.Clear();
			ItemEquippableCheck.DataBindings.Clear();
			ItemDropCheck.DataBindings.Clear();
			ItemTradeCheck.DataBindings.Clear();
			ItemCraftCheck.DataBindings.Clear();
			ItemTypeList.DataBindings.Clear();
			AnimationCombo.DataBindings.Clear();
			ItemSummaryBox.DataBindings.Clear();
			ItemEffectNumeric.DataBindings.Clear();
			ItemUsableCheck.DataBindings.Clear();
			ItemCategoryCombo.DataBindings.Clear();
			ItemPriceBox.DataBindings.Clear();
			ItemOptionCheck.DataBindings.Clear();
			// Both previews are cleared when nothing is selected. The resource lookups may also
			// return null for an unknown id.
			ItemImageBox.Image = context.selectedItem != null ? Project.instance.GetResourceImage(context.selectedItem.imageID) : null;
			ItemSpineImageBox.Image = context.selectedItem != null ? Project.instance.GetResourceImage(context.selectedItem.spineImageID) : null;
			ItemTraitList.DataSource = null;
			if (context.selectedItem != null)
			{
				ControlExtensions.BindControlSafe(ItemNameBox, StringTable.GetString679(), context.selectedItem, StringTable.GetString278(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(ItemDescriptionBox, StringTable.GetString679(), context.selectedItem, StringTable.GetString2007(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(ItemNoteBox, StringTable.GetString679(), context.selectedItem, StringTable.GetString504(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(ItemPowerNumeric, StringTable.GetString679(), context.selectedItem, StringTable.GetString3011(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(ItemAccuracyNumeric, StringTable.GetString679(), context.selectedItem, StringTable.GetString3012(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(ItemValueNumeric, StringTable.GetString679(), context.selectedItem, StringTable.GetString3013(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(ItemSellCheck, StringTable.GetString680(), context.selectedItem, StringTable.GetString3014(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(ItemEquippableCheck, StringTable.GetString680(), context.selectedItem, StringTable.GetString3015(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(ItemDropCheck, StringTable.GetString680(), context.selectedItem, StringTable.GetString3016(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(ItemTradeCheck, StringTable.GetString680(), context.selectedItem, StringTable.GetString3017(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(ItemCraftCheck, StringTable.GetString680(), context.selectedItem, StringTable.GetString3018(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(ItemUsableCheck, StringTable.GetString680(), context.selectedItem, StringTable.GetString3019(), false, DataSourceUpdateMode.OnPropertyChanged);
				// The stored animationID is clamped into the combo's index range before binding,
				// and the clamped value is written back into the item. With 5 entries, 7 becomes 4
				// and -2 becomes 0. With an empty combo the result is -1.
				context.selectedItem.animationID = Math.Min(Math.Max(0, context.selectedItem.animationID), AnimationCombo.Items.Count - 1);
				ControlExtensions.BindControlSafe(AnimationCombo, StringTable.GetString677(), context.selectedItem, StringTable.GetString625(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(ItemSummaryBox, StringTable.GetString679(), context.selectedItem, StringTable.GetString759(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(ItemEffectNumeric, StringTable.GetString684(), context.selectedItem, StringTable.GetString3020(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(ItemCategoryCombo, StringTable.GetString677(), context.selectedItem, StringTable.GetString1414(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(ItemPriceBox, StringTable.GetString679(), context.selectedItem, StringTable.GetString3021(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(ItemOptionCheck, StringTable.GetString680(), context.selectedItem, StringTable.GetString3022(), false, DataSourceUpdateMode.OnPropertyChanged);
				// Like the monster attack type list, the type list is bound to the dialog, and its
				// value goes through itemTypeProperty.
				ControlExtensions.BindControlSafe(ItemTypeList, StringTable.GetString2521(), this, StringTable.GetString3023(), false, DataSourceUpdateMode.OnPropertyChanged);
				ItemTraitList.EditorContext = projectData;
				ItemTraitList.DataSource = context.selectedItem.traits;
			}
			// This runs on every refresh, even with no selection, using whatever index the type
			// list currently shows. Only indices 8 and 10 enable the craft checkbox.
			ItemCraftCheck.Enabled = ItemTypeList.SelectedIndex == 8 || ItemTypeList.SelectedIndex == 10;
			isLoading = false;
		}

		/// <summary>
		/// This follows the same pattern as enemyAttackTypeProperty for the selected item's integer
		/// type. It reads ItemList's current selection on each access, and text that fails
		/// int.Parse is ignored.
		/// </summary>
		public string itemTypeProperty
		{
			get
			{
				network.TGameItem selectedObject = ItemList.SelectedValue as network.TGameItem;
				if (selectedObject == null)
				{
					return StringTable.GetString34();
				}
				return selectedObject.type.ToString();
			}
			set
			{
				network.TGameItem selectedObject = ItemList.SelectedValue as network.TGameItem;
				if (selectedObject != null)
				{
					try
					{
						selectedObject.type = int.Parse(value);
					}
					catch (Exception)
					{
					}
				}
			}
		}

		/// <summary>
		/// Pairs a picture box with a getter for its values through a new GraphPage. The page is
		/// reachable only through the two event delegates added here, which keep it alive while the
		/// picture box holds them. Each call adds another pair of handlers, so every slot is bound
		/// once, under init.
		/// </summary>
		private void BindJobSlot(PictureBox picture, Func<List<int>> getValues)
		{
			GraphPage page = new GraphPage();
			page.picture = picture;
			page.GetValues = getValues;
			page.picture.DoubleClick += new EventHandler(page.OnPictureClick);
			page.picture.Paint += new PaintEventHandler(page.OnPicturePaint);
		}

		private void RefreshJobs(bool init = false)
		{
			// Unlike RefreshItems, this method raises the flag before any init wiring or list
			// filling.
			isLoading = true;
			if (init)
			{
				JobList.CreateEntity<GameJob>();
				JobList.EntryChanged += new EntityListControl.EntryChangedHandler(SetJobAt);
				// Each of the nine slots gets its own getter. The getters are passed as delegates
				// rather than lists, so each slot is not tied to a list fetched at bind time.
				BindJobSlot(JobSlot1, new Func<List<int>>(GetExpCurve));
				BindJobSlot(JobSlot2, new Func<List<int>>(GetMaxHpCurve));
				BindJobSlot(JobSlot3, new Func<List<int>>(GetMaxMpCurve));
				BindJobSlot(JobSlot4, new Func<List<int>>(GetAttackCurve));
				BindJobSlot(JobSlot5, new Func<List<int>>(GetDefenseCurve));
				BindJobSlot(JobSlot6, new Func<List<int>>(GetMagicAttackCurve));
				BindJobSlot(JobSlot7, new Func<List<int>>(GetMagicDefenseCurve));
				BindJobSlot(JobSlot8, new Func<List<int>>(GetAgilityCurve));
				BindJobSlot(JobSlot9, new Func<List<int>>(GetLuckCurve));
				JobList.SelectedIndexChanged += new EventHandler(OnJobChanged);
				JobAddButton.Click += new EventHandler(OnGotoJob);
				JobRemoveButton.Click += new EventHandler(OnSetJobMax);
				JobSkillList.MouseDown += new MouseEventHandler(OnSkillListDoubleClick);
				JobSkillList.KeyDown += new KeyEventHandler(OnSkillListKeyDown);
				JobDescriptionBox.ScrollBars = ScrollBars.Vertical;
			}
			IEnumerable<NameData<GameJob>> nameDatas = projectData.jobs.Select<GameJob, NameData<GameJob>>(DelegateCache.Instance.AnimationNameDataSecondary);
			// This returns the selected job, or null, and it gates the panel and bindings below.
			GameJob item = ControlExtensions.FillListBox<GameJob>(JobList, nameDatas, null, true);
			// Invalidate only queues a repaint. All nine slots are invalidated so they redraw
			// after the selection may have changed, even when no job is selected.
			JobSlot1.Invalidate();
			JobSlot2.Invalidate();
			JobSlot3.Invalidate();
			JobSlot4.Invalidate();
			JobSlot5.Invalidate();
			JobSlot6.Invalidate();
			JobSlot7.Invalidate();
			JobSlot8.Invalidate();
			JobSlot9.Invalidate();
			EditorState.SetChildrenEnabled(JobPanel, item != null);
			// Bindings are cleared before rebinding to avoid duplicate-binding exceptions and to
			// detach the controls from the previous job.
			JobNameBox.DataBindings.Clear();
			JobDescriptionBox.DataBindings.Clear();
			JobLevelNumeric.DataBindings.Clear();
			// The skill list and trait list are emptied first, so they stay empty when no job is
			// selected.
			JobSkillList.Items.Clear();
			JobTraitList.DataSource = null;
			if (item != null)
			{
				ControlExtensions.BindControlSafe(JobNameBox, StringTable.GetString679(), item, StringTable.GetString278(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(JobDescriptionBox, StringTable.GetString679(), item, StringTable.GetString2007(), false, DataSourceUpdateMode.OnPropertyChanged);
				ControlExtensions.BindControlSafe(JobLevelNumeric, StringTable.GetString684(), item, StringTable.GetString3000(), false, DataSourceUpdateMode.OnPropertyChanged);
				// The job's learnable skills are turned into list view data by BuildSkillItem.
				ControlExtensions.FillListView<SkillData>(JobSkillList, item.learnSkills.Select<SkillData, NameData<SkillData>>(BuildSkillItem), false);
				JobTraitList.EditorContext = projectData;
				JobTraitList.DataSource = item.traits;
			}
			isLoading = false;
		}
	}
}
