/*
 * Edits a working copy of the game project database in a Windows Forms dialog and writes it back
 * to the live project on apply or OK. InitializeData registers the form as an EditorState
 * listener, deep-clones the project data and calls every page loader with firstLoad, so event
 * handlers are attached only on the first load. Loaders set isLoading while they rebind controls;
 * OnFieldChanged enables the apply button for changes made outside that window. SaveData copies
 * the working data back, saves and notifies listeners, and HandleEvent pulls variable lists
 * changed elsewhere into the copy. ShowInstance either builds a new dialog per call or reuses one
 * cached instance, depending on a setting.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Actions;
using App.Sheets.Translation;
using AutoSave;
using Commons;
using Core;
using Creator.Components;
using Creator.Components.Wrappers;
using Dialogs;
using GameData;
using Localization;

namespace Creator
{
    public partial class DatabaseDialog : Form, NekoEventListener
    {
        /// <summary>
        /// Construction runs InitializeComponent first, so the designer's controls exist before
        /// HookChangeEvents walks them, and FormClosed removes the listener that InitializeData
        /// registers.
        /// </summary>
        public DatabaseDialog()
        {
            InitializeComponent();
            DoubleBuffered = true;
            HookChangeEvents(Controls);
            FormClosed += UnregisterListener;
            choiceEditorI.Populate();
        }

        /// <summary>
        /// 二つのアニメーションコマンドから、特定のパラメーターのコピーを行います。
        /// </summary>
        public void CopyAnimationSettings(AnimationCommand dest, TGameAnimationCommandWrapper src, TGameAnimationCommandWrapperIs flag)
        {
            // If any argument is null, nothing is copied and dest keeps all its values.
            if (dest == null || src == null || flag == null)
            {
                return;
            }
            // Each assignment keeps dest's own value unless the matching flag is set, so a caller
            // can copy any subset of fields from src.
            dest.Time = flag.isTime ? src.time : dest.Time;
            dest.actionName = flag.isActionName ? src.actionName : dest.actionName;
            dest.soundID = flag.isPlaySE ? src.playSE : dest.soundID;
            // Colours are 32-bit values with the top byte masked separately from the low 24 bits.
            // The colour flag replaces the low 24 bits and the alpha flag replaces the top byte.
            // For example, dest 0x80112233 and src 0xFF445566 with only isStartColor give
            // 0x80445566, and adding isStartAlpha then gives 0xFF445566. The two masks never
            // overlap, so the order of these two lines does not change the result.
            dest.startColor = flag.isStartColor ? ((dest.startColor & 0xFF000000u) | (src.GetStartColor() & 0xFFFFFFu)) : dest.startColor;
            dest.startColor = flag.isStartAlpha ? ((dest.startColor & 0xFFFFFFu) | (src.GetStartColor() & 0xFF000000u)) : dest.startColor;
            dest.endColor = flag.isEndColor ? ((dest.endColor & 0xFF000000u) | (src.GetEndColor() & 0xFFFFFFu)) : dest.endColor;
            dest.endColor = flag.isEndAlpha ? ((dest.endColor & 0xFFFFFFu) | (src.GetEndColor() & 0xFF000000u)) : dest.endColor;
            // One flag governs both the X and Y halves of each paired setting, so the axes are
            // never copied separately.
            dest.moveSpeedX = flag.isMoveSpeed ? src.moveSpeed.X : dest.moveSpeedX;
            dest.moveSpeedY = flag.isMoveSpeed ? src.moveSpeed.Y : dest.moveSpeedY;
            dest.gravityX = flag.isGravity ? src.gravity.X : dest.gravityX;
            dest.gravityY = flag.isGravity ? src.gravity.Y : dest.gravityY;
            dest.startDirOffsetX = flag.isStartDirOffset ? src.startDirOffset.X : dest.startDirOffsetX;
            dest.startDirOffsetY = flag.isStartDirOffset ? src.startDirOffset.Y : dest.startDirOffsetY;
            dest.startOffsetX = flag.isStartOffset ? src.startOffset.X : dest.startOffsetX;
            dest.startOffsetY = flag.isStartOffset ? src.startOffset.Y : dest.startOffsetY;
            dest.randomOffsetX = flag.isRandomOffset ? src.randomOffset.X : dest.randomOffsetX;
            dest.randomOffsetY = flag.isRandomOffset ? src.randomOffset.Y : dest.randomOffsetY;
            dest.collisionOffsetX = flag.isCollisionOffset ? src.collisionOffset.X : dest.collisionOffsetX;
            dest.collisionOffsetY = flag.isCollisionOffset ? src.collisionOffset.Y : dest.collisionOffsetY;
            dest.collisionRadius = flag.isCollisionRadius ? src.collisionRadius : dest.collisionRadius;
            dest.deleteOnCollision = flag.isDeleteOnCollision ? src.deleteOnCollision : dest.deleteOnCollision;
            dest.maxCollisions = flag.isMaxCollisions ? src.maxCollisions : dest.maxCollisions;
            dest.collisionAnimationID = flag.isCollisionAnimationID ? src.collisionAnimationID : dest.collisionAnimationID;
            dest.collisionWall = flag.isCollisionWall ? src.collisionWall : dest.collisionWall;
            dest.rotationToDir = flag.isRotationToDir ? src.rotationToDir : dest.rotationToDir;
            dest.rotationByFront = flag.isRotationByFront ? src.rotationByFront : dest.rotationByFront;
            dest.playCommonEventID = flag.isPlayCommonEventID ? src.playCommonEventID : dest.playCommonEventID;
            dest.lifetime = flag.isLifetime ? src.lifetime : dest.lifetime;
            dest.startScaleX = flag.isStartScale ? src.startScale.X : dest.startScaleX;
            dest.startScaleY = flag.isStartScale ? src.startScale.Y : dest.startScaleY;
            dest.endScaleX = flag.isEndScale ? src.endScale.X : dest.endScaleX;
            dest.endScaleY = flag.isEndScale ? src.endScale.Y : dest.endScaleY;
            dest.includeSelf = flag.isIncludeSelf ? src.includeSelf : dest.includeSelf;
            dest.includeSameTeam = flag.isIncludeSameTeam ? src.includeSameTeam : dest.includeSameTeam;
            dest.includeEnemy = flag.isIncludeEnemy ? src.includeEnemy : dest.includeEnemy;
            dest.followUnit = flag.isFollowUnit ? src.followUnit : dest.followUnit;
            dest.sortingBack = flag.isSortingBack ? src.sortingBack : dest.sortingBack;
            // The flash colour is taken whole through GetTargetFlashColor, with no channel
            // masking, unlike the start and end colours.
            dest.targetFlashColor = flag.isTargetFlashColor ? src.GetTargetFlashColor() : dest.targetFlashColor;
            dest.targetFlashTime = flag.isTargetFlashTime ? src.targetFlashTime : dest.targetFlashTime;
        }

        /// <summary>
        /// [キャラクター]ページの更新を行います。
        /// </summary>
        private void LoadCharacters(bool setup = false)
        {
            // A new handler object is built on every call, holding this form as owner and the
            // character selected after the list is refilled.
            CharacterHandlers handlers = new CharacterHandlers();
            handlers.owner = this;
            // While isLoading is true, change events raised by the rebinding below do not enable
            // the apply button.
            isLoading = true;
            // The value returned by FillListBox drives the rest of the method. When it is null,
            // the panel is disabled and no bindings are made.
            GameCharacter character = ControlExtensions.FillListBox<GameCharacter>(characterList, projectData.characters.Select(item => new NameData<GameCharacter>(item.name, item)), null, true);
            handlers.selectedCharacter = character;
            // setup is true only on the first load, so these subscriptions happen once. Later
            // refreshes would otherwise stack duplicate handlers.
            if (setup)
            {
                characterList.CreateEntity<GameCharacter>();
                characterList.EntryChanged += handlers.OnCharacterPasted;
                characterList.SelectedIndexChanged += handlers.OnCharacterRefresh;
                buttonL.Click += handlers.OnCharacterGotoRequested;
                changeImageButton.Click += handlers.OnCharacterSetMaximumRequested;
                buttonAi.Click += handlers.OnChooseFootstepSoundRequested;
                descriptionTextBox.ScrollBars = ScrollBars.Vertical;
            }
            EditorState.SetChildrenEnabled(characterPanel, character != null);
            // Bindings are cleared before rebinding, so a control never stays bound to a
            // previously selected character and never holds two bindings for one property.
            nameTextBox.DataBindings.Clear();
            descriptionTextBox.DataBindings.Clear();
            numberBoxT.DataBindings.Clear();
            checkF.DataBindings.Clear();
            checkU.DataBindings.Clear();
            numberBoxAk.DataBindings.Clear();
            // The preview and trait editor are emptied first, so a null selection leaves nothing
            // from the last character on screen.
            imagePreview.Image = null;
            editorG.DataSource = null;
            if (character != null)
            {
                // OnPropertyChanged writes each edit into the character as the user types, not
                // when the control loses focus.
                ControlExtensions.BindControlSafe(nameTextBox, StringTable.nem(), character, StringTable.GetString278(), false, DataSourceUpdateMode.OnPropertyChanged);
                ControlExtensions.BindControlSafe(descriptionTextBox, StringTable.nem(), character, StringTable.pdo(), false, DataSourceUpdateMode.OnPropertyChanged);
                ControlExtensions.BindControlSafe(numberBoxT, StringTable.ner(), character, StringTable.nht(), false, DataSourceUpdateMode.OnPropertyChanged);
                ControlExtensions.BindControlSafe(numberBoxAk, StringTable.ner(), character, StringTable.pxe(), false, DataSourceUpdateMode.OnPropertyChanged);
                ControlExtensions.BindControlSafe(checkF, StringTable.nen(), character, StringTable.pxf(), false, DataSourceUpdateMode.OnPropertyChanged);
                ControlExtensions.BindControlSafe(checkU, StringTable.nen(), character, StringTable.pxg(), false, DataSourceUpdateMode.OnPropertyChanged);
                // For a cloud character the preview is disabled and no image is loaded, even when
                // imageID names a resource.
                imagePreview.Enabled = !character.useCloudCharacter;
                ImageAsset image = Project.instance.GetResource(character.imageID);
                if (image != null && !character.useCloudCharacter)
                {
                    imagePreview.Image = image.image;
                    imagePreview.SourceRegion = image.firstFrameRect;
                }
                editorG.EditorContext = projectData;
                editorG.DataSource = character.traits;
                // The footstep button shows the name of the sound resource rather than its id.
                buttonAi.Text = Project.instance.GetResourceName(character.footstepSoundID);
            }
            isLoading = false;
        }

        private void ChooseCharacterImage(object sender, EventArgs e)
        {
            // Nothing happens when no character is selected or the selection is not a
            // GameCharacter.
            GameCharacter character = characterList.SelectedValue as GameCharacter;
            if (character == null)
            {
                return;
            }
            using (ResourceManagerDialog dialog = new ResourceManagerDialog(true, StringTable.pxh(), character.imageID))
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // The chosen id is read from ResourceManagerDialog's static PickedId only after
                // OK. Cancel leaves imageID as it was. The reload with false refreshes the preview
                // without subscribing handlers again.
                character.imageID = ResourceManagerDialog.PickedId;
                LoadCharacters(false);
            }
        }

        /// <summary>
        /// [コモンイベント]ページを更新します。
        /// </summary>
        private void LoadCommonEvents(bool setup = false)
        {
            // Follows the same pattern as LoadCharacters: load guard, list refill, one-time
            // subscriptions, then rebinding of the selected entry.
            isLoading = true;
            CommonEvent commonEvent = null;
            commonEvent = ControlExtensions.FillListBox<CommonEvent>(commonEventList, projectData.commonEvents.Select(item => new NameData<CommonEvent>(item.name, item)), null, true);
            if (setup)
            {
                modeSelector.PopulateAs<int>();
                commonEventList.CreateEntity<CommonEvent>();
                commonEventList.EntryChanged += SetCommonEventAt;
                commonEventList.SelectedIndexChanged += OnRedrawRequest;
                addEventButton.Click += OnGotoCommonEvent;
                actionButtonC.Click += OnSetCommonEventMax;
                modeSelector.SelectedIndexChanged += OnFlagModeChanged;
                // Any change in the script editor triggers RedrawTileMap.
                eventEditor.AddChangedHandler(delegate
                {
                    RedrawTileMap();
                });
                buttonAg.Click += OnTargetPlayersEdit;
            }
            EditorState.SetChildrenEnabled(actionPanel, commonEvent != null);
            // A missing page is created here so that LoadScript below always receives a non-null
            // page.
            if (commonEvent != null && commonEvent.page == null)
            {
                commonEvent.page = new MapEventPage();
            }
            actionTextBox.DataBindings.Clear();
            if (commonEvent != null)
            {
                ControlExtensions.BindControlSafe(actionTextBox, StringTable.nem(), commonEvent, StringTable.GetString278(), false, DataSourceUpdateMode.OnPropertyChanged);
            }
            modeSelector.DataBindings.Clear();
            if (commonEvent != null)
            {
                // A start condition of 4 is rewritten to 0 before binding, so the selector is
                // never bound to the value 4.
                if (commonEvent.startCondition == 4)
                {
                    commonEvent.startCondition = 0;
                }
                ControlExtensions.BindControlSafe(modeSelector, StringTable.pxi(), commonEvent, StringTable.pxj(), false, DataSourceUpdateMode.OnPropertyChanged);
            }
            if (commonEvent != null)
            {
                List<string> playerNames = PlayerSelectDialog.BuildLabels(commonEvent.targetPlayerSelector);
                // With no selected players, the button shows the text from StringTable.mzg();
                // otherwise the player labels are joined with the separator from
                // StringTable.mzf().
                buttonAg.Text = playerNames.Count == 0 ? StringTable.mzg() : string.Join(StringTable.mzf(), playerNames);
            }
            // The variable combo is refilled on every call, which is how variables copied in by
            // HandleEvent become visible here.
            ControlExtensions.FillComboBox<GameVariable>(subModeCombo, projectData.variables.Select(item => new NameData<GameVariable>(item.name, item)), true);
            // The combo is enabled only when startCondition is 1, and stays disabled when there is
            // no event.
            subModeCombo.Enabled = commonEvent != null ? commonEvent.startCondition == 1 : false;
            subModeCombo.DataBindings.Clear();
            if (commonEvent != null)
            {
                // The switch id is clamped into the combo's index range before binding. With 5
                // items, 9 becomes 4 and -3 becomes 0. With no items, Min(0, -1) yields -1.
                commonEvent.conditionSwitch1ID = Math.Min(Math.Max(0, commonEvent.conditionSwitch1ID), subModeCombo.Items.Count - 1);
                ControlExtensions.BindControlSafe(subModeCombo, StringTable.nek(), commonEvent, StringTable.pxk(), false, DataSourceUpdateMode.OnPropertyChanged);
            }
            if (commonEvent != null)
            {
                eventEditor.LoadScript(commonEvent.page, null);
            }
            isLoading = false;
        }

        /// <summary>
        /// フォーム上のコントロールの値が変更された時の処理です。
        /// </summary>
        public void OnFieldChanged(object sender = null, EventArgs e = null)
        {
            // Programmatic changes made during loading leave the dialog unmarked, so only user
            // edits enable apply.
            if (!isLoading)
            {
                applyButton.Enabled = true;
            }
        }

        /// <summary>
        /// <para>編集画面を開くメソッドです。</para>
        /// </summary>
        public static void ShowInstance()
        {
            // With caching off, each call builds, shows and disposes a fresh dialog. The cache is
            // cleared so that an old instance is not reused if caching is turned back on.
            if (!Properties.Settings.Default.UseDatabaseCaching)
            {
                cachedInstance = null;
                using (DatabaseDialog dialog = new DatabaseDialog())
                {
                    dialog.ShowDialog();
                }
                return;
            }
            // With caching on, one instance is created lazily and shown again on later calls. A
            // form shown with ShowDialog is hidden rather than disposed on close, which makes this
            // reuse possible.
            if (cachedInstance == null)
            {
                cachedInstance = new DatabaseDialog();
            }
            cachedInstance.ShowDialog();
        }

        /// <summary>
        /// メモリ上にあるデータを削除します。
        /// </summary>
        public static void ResetCache()
        {
            // Only the reference is dropped, and the old instance is not disposed here. The next
            // ShowInstance call with caching on builds a new dialog.
            cachedInstance = null;
        }

        /// <summary>
        /// フォーム上のコントロールを検索して、イベントを登録します。
        /// </summary>
        private void HookChangeEvents(Control.ControlCollection controls)
        {
            // The walk recurses into GroupBox, Panel and TabControl pages and hooks text, check
            // and value changes to OnFieldChanged. Other control types, and children of any other
            // container type, get no hook. RichTextBox and RadioButton need their own branches
            // because they derive from neither TextBox nor CheckBox.
            foreach (Control control in controls)
            {
                if (control is GroupBox)
                {
                    HookChangeEvents((control as GroupBox).Controls);
                }
                else if (control is Panel)
                {
                    HookChangeEvents((control as Panel).Controls);
                }
                else if (control is TabControl)
                {
                    foreach (TabPage p in (control as TabControl).TabPages)
                    {
                        HookChangeEvents(p.Controls);
                    }
                    continue;
                }
                else if (control is TextBox)
                {
                    (control as TextBox).TextChanged += OnFieldChanged;
                }
                else if (control is RichTextBox)
                {
                    (control as RichTextBox).TextChanged += OnFieldChanged;
                }
                else if (control is CheckBox)
                {
                    (control as CheckBox).CheckedChanged += OnFieldChanged;
                }
                else if (control is RadioButton)
                {
                    (control as RadioButton).CheckedChanged += OnFieldChanged;
                }
                else if (control is DateTimePicker)
                {
                    (control as DateTimePicker).ValueChanged += OnFieldChanged;
                }
            }
        }

        /// <summary>
        /// All loaders work on a deep clone, so edits do not reach Project.instance until SaveData.
        /// firstLoad is passed to each loader so that only the first run subscribes handlers.
        /// </summary>
        private void InitializeData(object sender, EventArgs e)
        {
            EditorState.AddListener(this);
            projectData = Helpers.DeepCloneMessage<GameProject>(Project.instance.ProjectData);
            LoadCharacters(firstLoad);
            RefreshItems(firstLoad);
            RefreshTileset(firstLoad);
            BindEditor(firstLoad);
            BindGeneralSettings(firstLoad);
            RefreshJobs(firstLoad);
            BindSkillFields(firstLoad);
            PulseUpdatingFlag(firstLoad);
            LoadCommonEvents(firstLoad);
            BindBuffFields(firstLoad);
            RefreshMonsters(firstLoad);
            BindItemFields(firstLoad);
            // These three tab pages are taken out of previewOptions, so they are not shown.
            previewOptions.TabPages.Remove(commandsTab);
            previewOptions.TabPages.Remove(tabPageE);
            previewOptions.TabPages.Remove(advancedTab);
            // Apply is disabled after all pages are filled, so the dialog opens with nothing
            // pending even if filling controls raised change events.
            applyButton.Enabled = false;
            // Cleared last so that any later InitializeData run refills the pages without
            // subscribing handlers again.
            firstLoad = false;
        }

        /// <summary>
        /// フォームクローズイベントの処理です。
        /// </summary>
        private void UnregisterListener(object sender, EventArgs e)
        {
            EditorState.RemoveListener(this);
        }

        private void SaveAndClose(object sender, EventArgs e)
        {
            // Setting DialogResult on a modally shown form closes it once the data has been saved.
            SaveData(sender, e);
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 保存します。
        /// </summary>
        private void SaveData(object sender, EventArgs e)
        {
            applyButton.Enabled = false;
            // The slot list is passed to Helpers.Resize with maxPlayers only when it holds fewer
            // slots than that. A longer list is left as it is.
            if (projectData.playerSlots.Count < projectData.maxPlayers)
            {
                Helpers.Resize<GamePlayerSlot>(projectData.playerSlots, projectData.maxPlayers);
            }
            // The saved data is cloned again, so further edits in the dialog after Apply do not
            // reach the live project until the next save.
            Project.instance.ProjectData = Helpers.DeepCloneMessage<GameProject>(projectData);
            Project.instance.SaveProject();
            // This form is also a listener, but HandleEvent acts only on VariableWasChanged, so
            // this notification does not reload the dialog.
            EditorState.NotifyListeners(PacketId.DatabaseChanged, null);
        }

        /// <summary>
        /// <para>値に変更があった時の処理です。</para>
        /// <para>他からの要求によって変更することが原因です。</para>
        /// </summary>
        public void HandleEvent(GameEvent gameEvent)
        {
            // On a variable change, each of the three variable lists is refilled from the live
            // project when the live list is non-null. The working copy keeps its own list objects
            // and all its other unsaved edits. The common events page is then reloaded so its
            // variable combo matches.
            GameProject current = Project.instance.ProjectData;
            if (gameEvent.Type == PacketId.VariableWasChanged)
            {
                if (current.variables != null)
                {
                    projectData.variables.Clear();
                    projectData.variables.AddRange(current.variables);
                }
                if (current.fieldVariables != null)
                {
                    projectData.fieldVariables.Clear();
                    projectData.fieldVariables.AddRange(current.fieldVariables);
                }
                if (current.worldVariables != null)
                {
                    projectData.worldVariables.Clear();
                    projectData.worldVariables.AddRange(current.worldVariables);
                }
                LoadCommonEvents(false);
            }
        }

        /// <summary>
        /// ネットからステータスの情報を取得するイベント処理です。
        /// </summary>
        private void OpenStatsLink(object sender, EventArgs e)
        {
            // Starts a process whose file name comes from StringTable.ouu(), passing the stats URL
            // from the string resources as its argument.
            Process.Start(StringTable.ouu(), Properties.Strings.WelraniawikiURL_Stats);
        }

        /// <summary>
        /// ネットからダメージ計算に関する情報を取得するのイベント処理です。
        /// </summary>
        private void OpenFormulaLink(object sender, EventArgs e)
        {
            Process.Start(StringTable.ouu(), Properties.Strings.WelraniawikiURL_Damage_Formula);
        }

        /// <summary>
        /// ネットからダメージ計算に関する情報を取得するのイベント処理です。
        /// </summary>
        private void OpenFormulaHelp(object sender, EventArgs e)
        {
            // Both help handlers reuse the damage formula link rather than opening a link of their
            // own.
            this.OpenFormulaLink(sender, e);
        }

        /// <summary>
        /// ネットからダメージ計算に関する情報を取得するのイベント処理です。
        /// </summary>
        private void OpenDamageHelp(object sender, EventArgs e)
        {
            this.OpenFormulaLink(sender, e);
        }

        /// <summary>
        /// リソースを使用するコンポーネントを破棄します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を、破棄しない場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null-conditional call skips disposal when componentContainer was never
                // created.
                componentContainer?.Dispose();
            }

            base.Dispose(disposing);
        }

        private List<int> pendingIds = new List<int>();
        private IDictionary<AnimationCommand, AnimationInstance> commandAnimators = new Dictionary<AnimationCommand, AnimationInstance>();
        /// <summary>
        /// Stays true until the end of the first InitializeData run and controls whether loaders
        /// attach their event handlers.
        /// </summary>
        private bool firstLoad = true;
        /// <summary>
        /// Starts at (-1, -1), which lies outside any non-negative cell coordinate.
        /// </summary>
        private Point cursorCell = new Point(-1, -1);
        private Font titleFont = new Font(SystemFonts.DefaultFont.FontFamily, 16, FontStyle.Bold);
    }
}
