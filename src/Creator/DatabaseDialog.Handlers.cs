/*
 * Handles the database editor's common events, jobs, general settings and tilesets. Each section
 * follows the same pattern: an edit changes `projectData` in place, then the section's refresh
 * method (`LoadCommonEvents`, `RefreshJobs`, `BindGeneralSettings` or `RefreshTileset`) rebuilds
 * that section's controls, and edits that add or remove entries also call `OnFieldChanged(null,
 * null)`. The tileset page draws an 8-column grid whose first row holds the autotiles and whose
 * later rows hold the tileset image. Clicks on a cell go through `ApplyCellEdit`, which reads or
 * writes the tile's passability, priority, bush or terrain value and stores the result in
 * `optionalUintValue`, so a drag repeats the same value. The static `isLoading` flag is raised
 * while `RefreshTileset` rebuilds the page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using Actions;
using App.Sheets.Translation;
using Core;
using Creator.Components;
using Dialogs;
using GameData;
using Localization;

namespace Creator
{
    public partial class DatabaseDialog : Form, NekoEventListener
    {
        /// <summary>
        /// Shared semi-transparent blue brush (alpha 150 out of 255) that any code can paint with.
        /// Because it is static, it is created once and is never disposed by this class.
        /// </summary>
        public static Brush ShadowBrush = new SolidBrush(Color.FromArgb(150, 0, 128, 255));

        private static DatabaseDialog cachedInstance = null;

        /// <summary>
        /// Static, so every instance of the dialog shares it. `RefreshTileset` sets it for the span
        /// of its rebuild and clears it at the end.
        /// </summary>
        private static bool isLoading = false;

        #region Common Events
        /// <summary>
        /// Called when the list control swaps in a new entry at `index`. The `as` cast stores null
        /// if `data` is not a `CommonEvent`. Reloading afterwards makes the list and the editor
        /// show the replacement.
        /// </summary>
        private void SetCommonEventAt(int index, ProtoBuf.IExtensible data)
        {
            projectData.commonEvents[index] = data as CommonEvent;
            LoadCommonEvents(false);
        }

        /// <summary>
        /// Redraws the common-event page from the current `projectData` without re-wiring any event
        /// handlers, since it passes false.
        /// </summary>
        private void OnRedrawRequest(object sender, EventArgs e)
        {
            LoadCommonEvents(false);
        }

        /// <summary>
        /// Lists every common event by name in the goto dialog. A returned index below zero means
        /// nothing was picked, and the selection is left as it was.
        /// </summary>
        private void OnGotoCommonEvent(object sender, EventArgs e)
        {
            DatabaseGotoDialog dialog = new DatabaseGotoDialog();
            int index = dialog.ChooseIndex<CommonEvent>(projectData.commonEvents.Select(td => new NameData<CommonEvent>(td.name, td)));
            if (index >= 0)
            {
                commonEventList.SelectedIndex = index;
            }
        }

        /// <summary>
        /// The prompt starts at the current count and only accepts 1 to 65535. On OK the list is
        /// resized to that count, the page is reloaded so the list shows the new length, and
        /// `OnFieldChanged` is called to record the change.
        /// </summary>
        private void OnSetCommonEventMax(object sender, EventArgs e)
        {
            int size = projectData.commonEvents.Count;
            if (EditorState.PromptInt(Creator.Properties.Strings.SetMaximum, ref size, 1, 65535) == DialogResult.OK)
            {
                Helpers.Resize(projectData.commonEvents, size);
                LoadCommonEvents(false);
                OnFieldChanged(null, null);
            }
        }

        /// <summary>
        /// The sub-mode combo can only be used when the mode selector is on its second entry (index
        /// 1). Every other index disables it.
        /// </summary>
        private void OnFlagModeChanged(object sender, EventArgs e)
        {
            subModeCombo.Enabled = modeSelector.SelectedIndex == 1;
        }

        /// <summary>
        /// Does no drawing of its own. It only routes through `OnFieldChanged` with null arguments.
        /// </summary>
        private void RedrawTileMap()
        {
            OnFieldChanged(null, null);
        }

        /// <summary>
        /// Does nothing when no common event is selected. The player dialog starts from the current
        /// selector, and a null result leaves the selector untouched. Otherwise the list is cleared
        /// and refilled in place, so the same list object stays attached to the event.
        /// </summary>
        private void OnTargetPlayersEdit(object sender, EventArgs e)
        {
            CommonEvent csModel = commonEventList.SelectedValue as CommonEvent;
            if (csModel == null)
            {
                return;
            }
            PlayerSelectDialog dialog = new PlayerSelectDialog();
            List<int> result = dialog.SelectPlayers(csModel.targetPlayerSelector, null);
            if (result != null)
            {
                csModel.targetPlayerSelector.Clear();
                csModel.targetPlayerSelector.AddRange(result);
                LoadCommonEvents(false);
            }
        }
        #endregion

        #region Jobs
        /// <summary>
        /// Replaces the job at `index` with the entry the list control supplies. A value that is
        /// not a `GameJob` is stored as null by the `as` cast, and the page is then rebuilt.
        /// </summary>
        private void SetJobAt(int index, ProtoBuf.IExtensible data)
        {
            projectData.jobs[index] = data as GameJob;
            RefreshJobs(false);
        }

        /// <summary>
        /// Supplies the experience curve for the selected job: its `exps` list passed through
        /// `Helpers.Resize` with the job's `maxLevel`, so the curve has one value per level.
        /// Returns null when no job is selected. The eight getters below follow the same pattern
        /// for the other stats.
        /// </summary>
        private List<int> GetExpCurve()
        {
            GameJob job = JobList.SelectedValue as GameJob;
            return job == null ? null : Helpers.Resize(job.exps, job.maxLevel);
        }

        /// <summary>
        /// Max HP per level for the selected job, sized to `maxLevel`. Null when no job is
        /// selected.
        /// </summary>
        private List<int> GetMaxHpCurve()
        {
            GameJob job = JobList.SelectedValue as GameJob;
            return job == null ? null : Helpers.Resize(job.maxHPs, job.maxLevel);
        }

        /// <summary>
        /// Max MP per level for the selected job, sized to `maxLevel`. Null when no job is
        /// selected.
        /// </summary>
        private List<int> GetMaxMpCurve()
        {
            GameJob job = JobList.SelectedValue as GameJob;
            return job == null ? null : Helpers.Resize(job.maxMPs, job.maxLevel);
        }

        /// <summary>
        /// Attack per level for the selected job, sized to `maxLevel`. Null when no job is
        /// selected.
        /// </summary>
        private List<int> GetAttackCurve()
        {
            GameJob job = JobList.SelectedValue as GameJob;
            return job == null ? null : Helpers.Resize(job.attacks, job.maxLevel);
        }

        /// <summary>
        /// Defense per level for the selected job, sized to `maxLevel`. Null when no job is
        /// selected.
        /// </summary>
        private List<int> GetDefenseCurve()
        {
            GameJob job = JobList.SelectedValue as GameJob;
            return job == null ? null : Helpers.Resize(job.defenses, job.maxLevel);
        }

        /// <summary>
        /// Magic attack per level for the selected job, sized to `maxLevel`. Null when no job is
        /// selected.
        /// </summary>
        private List<int> GetMagicAttackCurve()
        {
            GameJob job = JobList.SelectedValue as GameJob;
            return job == null ? null : Helpers.Resize(job.magicAttacks, job.maxLevel);
        }

        /// <summary>
        /// Magic defense per level for the selected job, sized to `maxLevel`. Null when no job is
        /// selected.
        /// </summary>
        private List<int> GetMagicDefenseCurve()
        {
            GameJob job = JobList.SelectedValue as GameJob;
            return job == null ? null : Helpers.Resize(job.magicDefenses, job.maxLevel);
        }

        /// <summary>
        /// Agility per level for the selected job, sized to `maxLevel`. Null when no job is
        /// selected.
        /// </summary>
        private List<int> GetAgilityCurve()
        {
            GameJob job = JobList.SelectedValue as GameJob;
            return job == null ? null : Helpers.Resize(job.agilities, job.maxLevel);
        }

        /// <summary>
        /// Luck per level (the `luckies` list) for the selected job, sized to `maxLevel`. Null when
        /// no job is selected.
        /// </summary>
        private List<int> GetLuckCurve()
        {
            GameJob job = JobList.SelectedValue as GameJob;
            return job == null ? null : Helpers.Resize(job.luckies, job.maxLevel);
        }

        /// <summary>
        /// Any change of job selection rebuilds the job page so the curves and the skill list
        /// follow the new job.
        /// </summary>
        private void OnJobChanged(object sender, EventArgs e)
        {
            RefreshJobs(false);
        }

        /// <summary>
        /// Offers every job by name in the goto dialog. A negative index means the dialog was
        /// cancelled and the list selection stays where it is.
        /// </summary>
        private void OnGotoJob(object sender, EventArgs e)
        {
            DatabaseGotoDialog dialog = new DatabaseGotoDialog();
            int index = dialog.ChooseIndex<GameJob>(projectData.jobs.Select(td => new NameData<GameJob>(td.name, td)));
            if (index >= 0)
            {
                JobList.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Asks for a new job count between 1 and 65535, starting at the current count. On OK the
        /// jobs list is resized, the page is rebuilt, and the change is recorded through
        /// `OnFieldChanged`.
        /// </summary>
        private void OnSetJobMax(object sender, EventArgs e)
        {
            int size = projectData.jobs.Count;
            if (EditorState.PromptInt(Creator.Properties.Strings.SetMaximum, ref size, 1, 65535) == DialogResult.OK)
            {
                Helpers.Resize(projectData.jobs, size);
                RefreshJobs(false);
                OnFieldChanged(null, null);
            }
        }

        /// <summary>
        /// Reacts only to the second click of a double click. Clicking empty space gives a null
        /// item, so the skill dialog opens with null data. Clicking a row opens that row's
        /// `SkillData`.
        /// </summary>
        private void OnSkillListDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Clicks != 2)
            {
                return;
            }
            ListViewItem item = JobSkillList.GetItemAt(e.X, e.Y);
            SkillData data = item?.Tag as SkillData;
            DatabaseDialog_AddSkill dialog = new DatabaseDialog_AddSkill();
            // A null return means the dialog was cancelled, and nothing changes.
            data = dialog.ShowSkillDialog(data);
            if (data != null)
            {
                GameJob job = (GameJob)JobList.SelectedValue;
                if (job != null)
                {
                    // `AddIfMissing` keeps an entry that is already in `learnSkills` from being
                    // added a second time, so editing an existing skill does not duplicate it.
                    Helpers.AddIfMissing(job.learnSkills, data);
                }
                RefreshJobs(false);
            }
        }

        /// <summary>
        /// The Delete key removes only the first selected row's skill from the job, even when
        /// several rows are selected. The page is then rebuilt so the row disappears.
        /// </summary>
        private void OnSkillListKeyDown(object sender, KeyEventArgs e)
        {
            GameJob job = (GameJob)JobList.SelectedValue;
            if (e.KeyCode == Keys.Delete && job != null && JobSkillList.SelectedItems.Count > 0)
            {
                job.learnSkills.Remove((SkillData)JobSkillList.SelectedItems[0].Tag);
                RefreshJobs(false);
            }
        }

        /// <summary>
        /// Builds one skill row: the skill's name looked up in `projectData`, the `SkillData` kept
        /// as the row's value, and two extra columns. For example, level 5 with initial level 1
        /// gives the level prefix followed by "5", then the prefix followed by "1".
        /// </summary>
        private NameData<SkillData> BuildSkillItem(SkillData data)
        {
            return new NameData<SkillData>(
                DataLookupExtensions.GetSkillName(data, projectData),
                data,
                new string[]
                {
                    StringTable.GetLevelPrefix() + data.level.ToString(),
                    StringTable.GetLevelPrefix() + data.initLevel.ToString()
                }
                );
        }
        #endregion
        
        #region Buttons
        /// <summary>
        /// Stores the chosen character as its index within the project's characters. An empty
        /// selection, or one that is not a `GameCharacter`, stores -1.
        /// </summary>
        private void OnDefaultCharacterChanged(object sender, EventArgs e)
        {
            GameCharacter chara = (defaultCharacterCombo.SelectedValue as GameCharacter);
            projectData.defaultCharacterID = chara != null ? DataLookupExtensions.IndexOfCharacter(chara, projectData) : -1;
        }

        /// <summary>
        /// The game type is the combo's selected index. General settings are re-bound afterwards
        /// because other fields, such as max players, depend on it.
        /// </summary>
        private void OnGameTypeChanged(object sender, EventArgs e)
        {
            projectData.gameType = choiceEditorI.SelectedIndex;
            BindGeneralSettings(false);
        }

        /// <summary>
        /// Game type 0 forces the player count to 0. Any other type clamps the stored count into 1
        /// to 10, so a stored 0 becomes 1 and a stored 12 becomes 10. The input is then set to the
        /// stored value.
        /// </summary>
        private void OnMaxPlayersChanged(object sender, EventArgs e)
        {
            if (projectData.gameType == 0)
            {
                projectData.maxPlayers = 0;
            }
            else
            {
                projectData.maxPlayers = Helpers.ClampInt(projectData.maxPlayers, 1, 10);
            }
            maxPlayersInput.Value = projectData.maxPlayers;
        }

        /// <summary>
        /// Getter and setter pairs for project-wide resource ids and sound-effect names. Each one
        /// reads or writes a single field of `projectData` directly, with no validation.
        /// </summary>
        private string GetTitleImageId()
        {
            return projectData.titleImageID;
        }

        private void SetTitleImageId(string str)
        {
            projectData.titleImageID = str;
        }

        private string GetWindowSkinId()
        {
            return projectData.windowSkinID;
        }

        private void SetWindowSkinId(string str)
        {
            projectData.windowSkinID = str;
        }

        private string GetButtonSkinId()
        {
            return projectData.buttonSkinID;
        }

        private void SetButtonSkinId(string str)
        {
            projectData.buttonSkinID = str;
        }

        private string GetButtonSe()
        {
            return projectData.buttonSE;
        }

        private void SetButtonSe(string str)
        {
            projectData.buttonSE = str;
        }

        private string GetDamageSe()
        {
            return projectData.damageSE;
        }

        private void SetDamageSe(string str)
        {
            projectData.damageSE = str;
        }

        private string GetCriticalDamageSe()
        {
            return projectData.criticalDamageSE;
        }

        private void SetCriticalDamageSe(string str)
        {
            projectData.criticalDamageSE = str;
        }
        #endregion
        
        /// <summary>
        /// `arg` must be a `KeyValuePair&lt;string, string&gt;`, otherwise the unboxing cast
        /// throws. Its `Value` names a `GameStrings` property, which is read from the project's
        /// strings by reflection.
        /// </summary>
        private object ResolveSystemString(object arg)
        {
            KeyValuePair<string, string> data = (KeyValuePair<string, string>)arg;
            var res = typeof(GameStrings).GetProperty(data.Value).GetValue(projectData.strings) as string;
            if (string.IsNullOrEmpty(res))
            {
                // When the project leaves the string null or empty, the fallback is a localized
                // default. Its key is the default-string prefix plus the property name with its
                // first letter capitalised, so "title" looks up the prefix followed by "Title".
                res = Localizer.GetInstance().TranslateLocalized(StringTable.GetDefaultStringPrefix() + Helpers.CapitalizeFirst(data.Value), Array.Empty<object>());
            }
            return res;
        }

        #region Tilesets
        /// <summary>
        /// Applies one click, or one drag step, to the tile under `cursorCell` in the current mode.
        /// With `repeat` set, the value stored in `optionalUintValue` by the previous step is
        /// written again. Without it, the value is toggled or stepped. Every branch that writes
        /// stores the new value back into `optionalUintValue` for the next step.
        /// </summary>
        private void ApplyCellEdit(MouseButtons button, bool repeat = false)
        {
            Tileset tileset = listSelectorB.SelectedValue as Tileset;
            if (tileset == null)
            {
                return;
            }
            Image prSource = DataLookupExtensions.GetTilesetImage(tileset);
            if (prSource == null)
            {
                return;
            }
            // A repeat with no stored value yet falls back to an ordinary toggle or step, instead
            // of reading `.Value` from an empty nullable.
            if (repeat && !optionalUintValue.HasValue)
            {
                repeat = false;
            }
            const int tilesPerRow = 8;
            const int tileSize = 32;
            // The grid has one extra row on top for the autotiles. A 256-pixel-high image
            // therefore gives 256 / 32 + 1 = 9 valid rows (0 to 8).
            int rows = prSource.Height / tileSize + 1;
            if (cursorCell.X < 0 || cursorCell.X >= tilesPerRow || cursorCell.Y < 0 || cursorCell.Y >= rows)
            {
                return;
            }
            // Ids run left to right, then top to bottom, eight per row. Cell (3, 2) is tile 2 * 8
            // + 3 = 19, and ids 0 to 7 are the autotile row.
            int tileID = cursorCell.Y * tilesPerRow + cursorCell.X;
            if (movableRadio.Checked) // Passability
            {
                // Growing the list with `true` means tiles that were never set count as passable.
                // The list grows only as far as this tile needs and is never shrunk.
                Helpers.ResizeFilled(tileset.movables, Math.Max(tileset.movables.Count, tileID + 1), true);
                if (repeat)
                {
                    tileset.movables[tileID] = optionalUintValue == 1u;
                }
                else
                {
                    // A plain click flips the tile: passable becomes blocked, and blocked becomes
                    // passable.
                    tileset.movables[tileID] = !Helpers.GetAtOrDefault(tileset.movables, tileID, false);
                }
                // Passability is remembered as 1 (passable) or 0 (blocked), so a drag writes the
                // same state to every tile it crosses.
                optionalUintValue = tileset.movables[tileID] ? 1u : 0u;
                return;
            }
            if (fourWayRadio.Checked)
            {
                return;
            }
            if (priorityRadio.Checked) // Priority
            {
                Helpers.Resize(tileset.priorities, Math.Max(tileset.priorities.Count, tileID + 1));
                uint number = Helpers.GetAtOrDefault(tileset.priorities, tileID, 0u);
                if (repeat)
                {
                    tileset.priorities[tileID] = optionalUintValue.Value;
                }
                else if (button == MouseButtons.Left)
                {
                    // Left click steps priority up through 0 to 9 and wraps, so 9 goes back to 0.
                    tileset.priorities[tileID] = (number + 1u) % 10u;
                }
                else if (button == MouseButtons.Right)
                {
                    // Right click steps down and wraps, so 0 becomes 9 and 5 becomes 4. Zero needs
                    // its own branch because unsigned 0 - 1 would wrap to the maximum `uint`.
                    if (number == 0u)
                        tileset.priorities[tileID] = 9u;
                    else
                        tileset.priorities[tileID] = (number - 1u) % 10u;
                }
                optionalUintValue = tileset.priorities[tileID];
                return;
            }
            if (bushRadio.Checked) // Bush
            {
                Helpers.Resize(tileset.bushes, Math.Max(tileset.bushes.Count, tileID + 1));
                if (repeat)
                {
                    tileset.bushes[tileID] = optionalUintValue.Value;
                }
                else
                {
                    // The bush flag alternates between 0 and 1 on each plain click.
                    tileset.bushes[tileID] = (Helpers.GetAtOrDefault(tileset.bushes, tileID, 0u) + 1u) % 2u;
                }
                optionalUintValue = tileset.bushes[tileID];
                return;
            }
            if (radioD.Checked) // Terrain Tag
            {
                // The current tag is read before the list is grown. `GetAtOrDefault` returns 0 for
                // a tile past the end, which matches the 0 that `Resize` fills in.
                uint tag = Helpers.GetAtOrDefault(tileset.Tag, tileID, 0u);
                Helpers.Resize(tileset.Tag, Math.Max(tileset.Tag.Count, tileID + 1));
                if (repeat)
                {
                    tileset.Tag[tileID] = optionalUintValue.Value;
                }
                else if (button == MouseButtons.Left)
                {
                    // Terrain tags cycle through 0 to 9 like priorities: left click goes up, and
                    // right click goes down with 0 wrapping to 9.
                    tileset.Tag[tileID] = (tag + 1u) % 10u;
                }
                else if (button == MouseButtons.Right)
                {
                    if (tag == 0u)
                        tileset.Tag[tileID] = 9u;
                    else
                        tileset.Tag[tileID] = (tag - 1u) % 10u;
                }
                optionalUintValue = tileset.Tag[tileID];
            }
        }

        /// <summary>
        /// Refills the tileset list and updates the side panel for the selected tileset. Handlers
        /// are attached only when `initialize` is true, so that must happen once; a second call
        /// with true would attach every handler again.
        /// </summary>
        private void RefreshTileset(bool initialize = false)
        {
            isLoading = true;
            Tileset tileset = ControlExtensions.FillListBox<Tileset>(listSelectorB, projectData.tilesets.Select(td => new NameData<Tileset>(td.Name, td)), null, true);
            if (initialize)
            {
                listSelectorB.CreateEntity<Tileset>();
                listSelectorB.EntryChanged += SetTilesetAt;
                listSelectorB.SelectedIndexChanged += OnTilesetSelectionChanged;
                buttonS.Click += OnGotoTileset;
                extraButton.Click += OnSetTilesetMax;
                scrollBar.Scroll += OnScrollInvalidate;
                canvas.MouseWheel += OnMouseWheelScroll;
                canvas.MouseMove += OnCanvasMouseMove;
                canvas.MouseUp += OnCanvasMouseDownReset;
                canvas.MouseDown += OnCanvasMouseUp;
                canvas.MouseLeave += OnCanvasMouseLeave;
            }
            // Repaints the grid for the new selection. The side panel is disabled when no tileset
            // is selected.
            canvas.Invalidate();
            EditorState.SetChildrenEnabled(settingsSidePanel, tileset != null);
            if (tileset != null)
            {
                // Old bindings are cleared first, because WinForms throws when a second binding is
                // added for the same control property. This also stops edits from reaching the
                // previously selected tileset.
                nameTextBox2.DataBindings.Clear();
                ControlExtensions.BindControlSafe(nameTextBox2, StringTable.GetTextPropertyName(), tileset, StringTable.GetString278(), false, DataSourceUpdateMode.OnPropertyChanged);
                // Each button caption shows the resource name of the id it edits, so the labels
                // follow the current selection.
                imageButton.Text = Project.instance.GetResourceName(tileset.imageID);
                autotile1Button.Text = Project.instance.GetResourceName(tileset.autoTile1ID);
                autotile2Button.Text = Project.instance.GetResourceName(tileset.autoTile2ID);
                autotile3Button.Text = Project.instance.GetResourceName(tileset.autoTile3ID);
                autotile4Button.Text = Project.instance.GetResourceName(tileset.autoTile4ID);
                autotile5Button.Text = Project.instance.GetResourceName(tileset.autoTile5ID);
                autotile6Button.Text = Project.instance.GetResourceName(tileset.autoTile6ID);
                autotile7Button.Text = Project.instance.GetResourceName(tileset.autoTile7ID);
                buttonD.Text = Project.instance.GetResourceName(tileset.FogId);
                buttonC.Text = Project.instance.GetResourceName(tileset.panorama1ID);
                buttonY.Text = Project.instance.GetResourceName(tileset.panorama2ID);
                buttonX.Text = Project.instance.GetResourceName(tileset.panorama3ID);
                buttonW.Text = Project.instance.GetResourceName(tileset.panorama4ID);
                buttonV.Text = Project.instance.GetResourceName(tileset.panorama5ID);
                Image prSource = DataLookupExtensions.GetTilesetImage(tileset);
                // Allowing the scroll value up to height / 32 lets the last image row reach the
                // top of the view. With the extra autotile row, a 256-pixel image has 9 rows and a
                // scroll range of 0 to 8. A tileset with no image gets a range of 0.
                scrollBar.Maximum = prSource != null ? Math.Max(0, prSource.Height / 32) : 0;
            }
            else
            {
                scrollBar.Maximum = 0;
            }
            isLoading = false;
        }

        /// <summary>
        /// Replaces the tileset at `index`. A non-`Tileset` value becomes null through the `as`
        /// cast, and the page is rebuilt to match.
        /// </summary>
        private void SetTilesetAt(int index, ProtoBuf.IExtensible data)
        {
            projectData.tilesets[index] = data as Tileset;
            RefreshTileset(false);
        }

        private void OnTilesetSelectionChanged(object sender, EventArgs e)
        {
            RefreshTileset(false);
        }

        /// <summary>
        /// Picks a tileset by name. A negative result means cancel, and changing `SelectedIndex`
        /// triggers the normal selection-changed refresh.
        /// </summary>
        private void OnGotoTileset(object sender, EventArgs e)
        {
            DatabaseGotoDialog dialog = new DatabaseGotoDialog();
            int index = dialog.ChooseIndex<Tileset>(projectData.tilesets.Select(td => new NameData<Tileset>(td.Name, td)));
            if (index >= 0)
            {
                listSelectorB.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Asks for a tileset count between 1 and 65535, resizes the list on OK, rebuilds the page
        /// and records the change.
        /// </summary>
        private void OnSetTilesetMax(object sender, EventArgs e)
        {
            int size = projectData.tilesets.Count;
            if (EditorState.PromptInt(Creator.Properties.Strings.SetMaximum, ref size, 1, 65535) == DialogResult.OK)
            {
                Helpers.Resize(projectData.tilesets, size);
                RefreshTileset(false);
                OnFieldChanged(null, null);
            }
        }

        /// <summary>
        /// One handler serves the main image button and the seven autotile buttons. The sender
        /// decides which id the resource dialog starts on and which field receives the picked id. A
        /// sender that is none of these opens the dialog with null and writes nothing.
        /// </summary>
        private void BrowseAutotile(object sender, EventArgs e)
        {
            Tileset tileset = listSelectorB.SelectedValue as Tileset;
            if (tileset == null)
            {
                return;
            }
            ResourceManagerDialog dialog = new ResourceManagerDialog(
                true,
                StringTable.GetTilesetImageDialogTitle(),
                sender == imageButton ? tileset.imageID :
                sender == autotile1Button ? tileset.autoTile1ID :
                sender == autotile2Button ? tileset.autoTile2ID :
                sender == autotile3Button ? tileset.autoTile3ID :
                sender == autotile4Button ? tileset.autoTile4ID :
                sender == autotile5Button ? tileset.autoTile5ID :
                sender == autotile6Button ? tileset.autoTile6ID :
                sender == autotile7Button ? tileset.autoTile7ID : null
                );
            var result = dialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                // The picked id is read from the dialog's static `PickedId` after OK, not from the
                // dialog instance.
                if (sender == imageButton) tileset.imageID = ResourceManagerDialog.PickedId;
                else if (sender == autotile1Button) tileset.autoTile1ID = ResourceManagerDialog.PickedId;
                else if (sender == autotile2Button) tileset.autoTile2ID = ResourceManagerDialog.PickedId;
                else if (sender == autotile3Button) tileset.autoTile3ID = ResourceManagerDialog.PickedId;
                else if (sender == autotile4Button) tileset.autoTile4ID = ResourceManagerDialog.PickedId;
                else if (sender == autotile5Button) tileset.autoTile5ID = ResourceManagerDialog.PickedId;
                else if (sender == autotile6Button) tileset.autoTile6ID = ResourceManagerDialog.PickedId;
                else if (sender == autotile7Button) tileset.autoTile7ID = ResourceManagerDialog.PickedId;
                // The rebuild updates the button captions and the scroll range, since a new main
                // image can change the number of rows.
                RefreshTileset(false);
            }
        }

        private void BrowseFog(object sender, EventArgs e)
        {
            Tileset tileset = listSelectorB.SelectedValue as Tileset;
            // `tileset` may be null here, so the dialog then opens with a null starting id and the
            // pick is discarded after OK.
            ResourceManagerDialog dialog = new ResourceManagerDialog(true, StringTable.GetGraphicDialogTitle(), tileset?.FogId);
            var result = dialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                if (tileset != null)
                {
                    tileset.FogId = ResourceManagerDialog.PickedId;
                }

                RefreshTileset(false);
            }
        }

        /// <summary>
        /// Chooses the panorama id property from the clicked button. Because the lookup is by a
        /// name from `StringTable`, those names must match `Tileset` property names, or
        /// `GetProperty` returns null and the later `GetValue` call throws.
        /// </summary>
        private void BrowsePanorama(object sender, EventArgs e)
        {
            Tileset tileset = listSelectorB.SelectedValue as Tileset;
            if (tileset == null)
            {
                return;
            }

            // Find target property
            PropertyInfo tp;
            if (sender == buttonC)
                tp = typeof(Tileset).GetProperty(StringTable.GetPanorama1PropertyName());
            else if (sender == buttonY)
                tp = typeof(Tileset).GetProperty(StringTable.GetPanorama2PropertyName());
            else if (sender == buttonX)
                tp = typeof(Tileset).GetProperty(StringTable.GetPanorama3PropertyName());
            else if (sender == buttonW)
                tp = typeof(Tileset).GetProperty(StringTable.GetPanorama4PropertyName());
            else if (sender == buttonV)
                tp = typeof(Tileset).GetProperty(StringTable.GetPanorama5PropertyName());
            else
                return;

            // Open resource manager
            ResourceManagerDialog dialog = new ResourceManagerDialog(true, StringTable.GetGraphicDialogTitle(), tp.GetValue(tileset) as string);
            // The property's current value seeds the dialog, and on OK the picked id is written
            // back through the same `PropertyInfo`.
            var result = dialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                tp.SetValue(tileset, ResourceManagerDialog.PickedId);
                RefreshTileset(false);
            }
        }

        /// <summary>
        /// Same reflection pattern as the panorama handler, but the property holds a `GamePanorama`
        /// that is edited in the grid settings dialog.
        /// </summary>
        private void BrowseAnimation(object sender, EventArgs e)
        {
            Tileset tileset = listSelectorB.SelectedValue as Tileset;
            if (tileset == null)
            {
                return;
            }

            // Find target property
            PropertyInfo tp;
            if (sender == animation1Button)
                tp = typeof(Tileset).GetProperty(StringTable.GetAnimation1PropertyName());
            else if (sender == animation2Button)
                tp = typeof(Tileset).GetProperty(StringTable.GetAnimation2PropertyName());
            else if (sender == animation3Button)
                tp = typeof(Tileset).GetProperty(StringTable.GetAnimation3PropertyName());
            else if (sender == animation4Button)
                tp = typeof(Tileset).GetProperty(StringTable.GetAnimation4PropertyName());
            else if (sender == animation5Button)
                tp = typeof(Tileset).GetProperty(StringTable.GetAnimation5PropertyName());
            else
                return;

            // Open settings dialog
            GridSettingsDialog editor = new GridSettingsDialog();
            // A null result from `EditSettings` leaves the property unchanged.
            var settings = editor.EditSettings(tp.GetValue(tileset) as GamePanorama);
            if (settings != null)
            {
                tp.SetValue(tileset, settings);
            }
        }

        /// <summary>
        /// Paints the tile grid: autotile previews in row 0, the tileset image from row 1 onward,
        /// grid lines, and a text label for each visible cell in the current mode. The hovered
        /// cell's label is drawn in green.
        /// </summary>
        private void PaintTileGrid(object sender, PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            e.Graphics.Clear(Color.White);
            Tileset tileset = listSelectorB.SelectedValue as Tileset;
            if (tileset == null)
            {
                return;
            }
            Image prSource = DataLookupExtensions.GetTilesetImage(tileset);
            if (prSource == null)
            {
                return;
            }
            const int tilesPerRow = 8;
            const int tileSize = 32;
            // Number of rows to draw: the rows that fit in the client area, limited by the rows
            // left below the scroll position. For example, a 400-pixel client (12 rows) with a
            // 256-pixel image (9 rows) scrolled by 2 draws min(12, 7) = 7 rows.
            int hView = Math.Min(ClientSize.Height / tileSize, prSource.Height / tileSize + 1 - scrollBar.Value);
            // Shifts everything up by the scrolled rows. That is why the coordinates below add
            // `scrollBar.Value * tileSize` to land in the visible area.
            e.Graphics.TranslateTransform(0, -scrollBar.Value * tileSize);
            g.SmoothingMode = SmoothingMode.HighQuality;
            // Draws autotiles
            string[] autoTileIds = new String[] {
                tileset.autoTile1ID,
                tileset.autoTile2ID,
                tileset.autoTile3ID,
                tileset.autoTile4ID,
                tileset.autoTile5ID,
                tileset.autoTile6ID,
                tileset.autoTile7ID
            };
            for (int i = 0; i < 7; i++)
            {
                ImageAsset example = Project.instance.GetResource(autoTileIds[i]);
                if (example != null && example.autotileImage != null)
                {
                    // Each autotile's preview is the 32-pixel cell at column 7, row 5 (pixels 224,
                    // 160) of its `autotileImage`. It is drawn in row 0 at columns 1 to 7, leaving
                    // column 0 empty.
                    g.DrawImage(
                        example.autotileImage,
                        new Rectangle((i + 1) * tileSize, 0, tileSize, tileSize),
                        new Rectangle(tileSize * 7, tileSize * 5, tileSize, tileSize),
                        GraphicsUnit.Pixel);
                }
            }
            // Draws all tiles
            g.DrawImage(prSource, new Rectangle(0, tileSize, prSource.Width, prSource.Height), new Rectangle(0, 0, prSource.Width, prSource.Height), GraphicsUnit.Pixel);
            // Draws passability
            StringFormat textAlign = new StringFormat();
            textAlign.Alignment = StringAlignment.Center;
            textAlign.LineAlignment = StringAlignment.Center;
            using (Brush green = new SolidBrush(Color.FromArgb(255, 0, 255, 0))) // Green paint
            using (Brush white = new SolidBrush(Color.FromArgb(255, 255, 255, 255))) // White paint
            using (Pen outlay = new Pen(Color.FromArgb(100, 0, 0, 0), 4)) // Black highlight
            using (Pen underline = new Pen(Color.FromArgb(50, 0, 0, 0), 2)) // Black underline
            {
                for (int x = 0; x <= tilesPerRow; x++)  // Column Lines
                {
                    // Vertical lines span only the visible rows, starting at the scrolled offset.
                    g.DrawLine(underline, new Point(x * tileSize, scrollBar.Value * tileSize), new Point(x * tileSize, scrollBar.Value * tileSize + hView * tileSize));
                }
                for (int y = 0; y <= hView; y++)    // Row Lines
                {
                    g.DrawLine(underline, new Point(0, y * tileSize + scrollBar.Value * tileSize), new Point(tilesPerRow * tileSize, y * tileSize + scrollBar.Value * tileSize));
                }
                // Labels for all cells except the hovered one are collected into one path, which
                // is outlined and filled once after the loop.
                var ui = new GraphicsPath();   // Base Tile text (non-highlighted)
                for (int x = 0; x < tilesPerRow; x++)
                for (int y = 0; y < hView; y++)
                {
                    // Same id scheme as `ApplyCellEdit`: the absolute row (scroll plus visible
                    // row) times 8, plus the column.
                    int tileID = (scrollBar.Value + y) * tilesPerRow + x;
                    // Text content
                    string text = StringTable.GetString30();
                    if (movableRadio.Checked) // Passability
                    {
                        // A tile past the end of `movables` reads as passable, the same default
                        // `ApplyCellEdit` uses when it grows the list.
                        text = Helpers.GetAtOrDefault(tileset.movables, tileID, true) ? StringTable.GetPassableText() : StringTable.GetBlockedText();
                    }
                    else if (fourWayRadio.Checked) // Passability (four-way)
                    {
                        // In four-way mode a stored 0, or a missing entry, reads as passable, and
                        // any other value reads as blocked.
                        text = Helpers.GetAtOrDefault(tileset.movables4Ways, tileID, 0u) == 0u ? StringTable.GetPassableText() : StringTable.GetBlockedText();
                    }
                    else if (priorityRadio.Checked) // Priority
                    {
                        uint number = Helpers.GetAtOrDefault(tileset.priorities, tileID, 0u);
                        // Priority 0 shows a separate placeholder string instead of a number.
                        if (number > 0)
                            text = StringTable.GetPriorityPrefix() + number.ToString();
                        else
                            text = StringTable.GetString29();
                    }
                    else if (bushRadio.Checked) // Bush
                    {
                        if (Helpers.GetAtOrDefault(tileset.bushes, tileID, 0u) > 0)
                            text = StringTable.GetBushText();
                        else
                            text = StringTable.GetString29();
                    }
                    else if (radioD.Checked) // Terrain Tag
                    {
                        text = Helpers.GetAtOrDefault(tileset.Tag, tileID, 0u).ToString();
                    }

                    // `cursorCell` holds an absolute row, so it is compared with the visible row
                    // plus the scroll value.
                    if (x == cursorCell.X && y + scrollBar.Value == cursorCell.Y) // Passability text (highlighted)
                    {
                        using (GraphicsPath path = new GraphicsPath())
                        {
                            // Style 1 is bold. The em size of `DpiY * 10 / 72` turns 10 points
                            // into pixels, about 13.3 pixels at 96 DPI.
                            path.AddString(
                                text,
                                FontFamily.GenericSansSerif,
                                1,
                                g.DpiY * 10f / 72,
                                new Rectangle(x * tileSize, y * tileSize + scrollBar.Value * tileSize, tileSize, tileSize),
                                textAlign);
                            // The dark outline is drawn under the fill so the label stays readable
                            // over any tile colours.
                            g.DrawPath(outlay, path);
                            g.FillPath(green, path);
                        }
                    }
                    else
                    {
                        ui.AddString(
                            text,
                            FontFamily.GenericSansSerif,
                            1,
                            g.DpiY * 10f / 72,
                            new Rectangle(x * tileSize, y * tileSize + scrollBar.Value * tileSize, tileSize, tileSize),
                            textAlign);
                    }
                }
                g.DrawPath(outlay, ui); // Outlay
                g.FillPath(white, ui);    // White text
            }
        }

        /// <summary>
        /// Invalidating the canvas makes `PaintTileGrid` run again. The scroll handler below does
        /// the same after a scroll.
        /// </summary>
        private void OnMapRedraw(object sender, EventArgs e)
        {
            canvas.Invalidate();
        }

        private void OnScrollInvalidate(object sender, ScrollEventArgs e)
        {
            canvas.Invalidate();
        }

        /// <summary>
        /// Each wheel notch moves two rows: up for a positive delta, down otherwise. The value is
        /// clamped to the scroll bar's range, so a value of 1 scrolled up lands on the minimum
        /// instead of going below it.
        /// </summary>
        private void OnMouseWheelScroll(object sender, MouseEventArgs e)
        {
            var scroller = scrollBar;
            if (e.Delta > 0)
            {
                if (scroller.Value - 2 >= scroller.Minimum)
                {
                    scroller.Value -= 2;
                }
                else
                {
                    scroller.Value = scroller.Minimum;
                }
            }
            else
            {
                if (scroller.Value + 2 <= scroller.Maximum)
                {
                    scroller.Value += 2;
                }
                else
                {
                    scroller.Value = scroller.Maximum;
                }
            }
            canvas.Invalidate();
        }
        #endregion
    }
}
