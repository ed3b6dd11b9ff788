/*
 * Binds the database dialog's controls to project data for collections, skills, buffs and the
 * general system settings. Each Bind method raises isLoading and fills list and combo controls
 * from projectData. It then clears every control's DataBindings and rebinds it to the selected
 * entry through ControlExtensions.BindControlSafe with OnPropertyChanged updates, and lowers
 * isLoading at the end. Passing reloadList as true also creates the list entity and attaches event
 * handlers to a state object made in that call. No handler is removed here, so each true call adds
 * another subscription. The sys properties adapt projectData values into the shapes that bound
 * controls read.
 */
namespace Creator {
    using Actions;
    using App.Sheets.Translation;
    using BrightIdeasSoftware;
    using Commons;
    using Core;
    using Creator.Components;
    using Dialogs;
    using GameData;
    using Localization;
    using network;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class DatabaseDialog : Form, SolsavikEventListener {
        /// <summary>
        /// Rebinds the collection page to whichever collection the list selector reports as
        /// selected. When there is none, each binding is skipped, and the picture and traits editor
        /// are emptied.
        /// </summary>
        private void BindItemFields(bool reloadList = false) {
            // A fresh page object each call; handlers wired below on a full reload hold the page
            // created in that call.
            var page = new CollectionPage();
            page.dialog = this;
            isLoading = true;
            // The selection that FillListBox reports becomes the current collection. It may be
            // null, which every binding below checks.
            page.selectedCollection = ControlExtensions.FillListBox<GameCollection>(listSelectorI, projectData.collection.Select(aa => new NameData<GameCollection>(aa.name, aa) {
                data = aa,
                name = aa.name
            }), null, true);
            // Entity creation and handler wiring happen only on a full reload, because += on every
            // rebind would stack duplicate handlers.
            if (reloadList) {
                listSelectorI.CreateEntity<GameCollection>();
                listSelectorI.EntryChanged += page.SetCollectionItem;
                listSelectorI.SelectedIndexChanged += page.RefreshCollection;
                buttonR.Click += page.GotoCollection;
                buttonH.Click += page.ResizeCollection;
                pictureD.DoubleClick += page.ChangeIcon;
                textBoxQ.ScrollBars = ScrollBars.Vertical;
                textBoxP.ScrollBars = ScrollBars.Vertical;
            }
            // Clearing first drops the binding to the previously shown collection, so the control
            // does not stay tied to it or clash with a second binding of the same property.
            textBoxR.DataBindings.Clear();
            if (page.selectedCollection != null) {
                ControlExtensions.BindControlSafe(textBoxR, StringTable.nem(), page.selectedCollection, StringTable.GetString278(), false, DataSourceUpdateMode.OnPropertyChanged);
            }
            textBoxP.DataBindings.Clear();
            if (page.selectedCollection != null) {
                ControlExtensions.BindControlSafe(textBoxP, StringTable.nem(), page.selectedCollection, StringTable.mxt(), false, DataSourceUpdateMode.OnPropertyChanged);
            }
            // With no collection the picture is cleared rather than left showing the previous
            // icon.
            pictureD.Image = page.selectedCollection != null ? Project.instance.GetResourceImage(page.selectedCollection.iconID) : null;
            // Each item combo is refilled from the full item list, so its indexes track
            // projectData.items as they are at this moment.
            ControlExtensions.FillComboBox<TGameItem>(choiceEditorC,
                projectData.items.Select(aa => new NameData<TGameItem>(aa.name, aa)), true);
            choiceEditorC.DataBindings.Clear();
            if (page.selectedCollection != null) {
                // Clamped into the combo's index range before binding. For example, itemID1 of 9
                // with 5 entries becomes 4, and -2 becomes 0. With no entries, Max gives 0 and Min
                // against -1 gives -1.
                page.selectedCollection.itemID1 = Math.Min(Math.Max(0, page.selectedCollection.itemID1), choiceEditorC.Items.Count - 1);
                ControlExtensions.BindControlSafe(choiceEditorC, StringTable.nek(), page.selectedCollection, StringTable.qqr(), false, DataSourceUpdateMode.OnPropertyChanged);
            }
            ControlExtensions.FillComboBox<TGameItem>(choiceEditorF,
                projectData.items.Select(aa => new NameData<TGameItem>(aa.name, aa)), true);
            choiceEditorF.DataBindings.Clear();
            if (page.selectedCollection != null) {
                page.selectedCollection.itemID2 = Math.Min(Math.Max(0, page.selectedCollection.itemID2), choiceEditorF.Items.Count - 1);
                ControlExtensions.BindControlSafe(choiceEditorF, StringTable.nek(), page.selectedCollection, StringTable.qqs(), false, DataSourceUpdateMode.OnPropertyChanged);
            }
            ControlExtensions.FillComboBox<TGameItem>(choiceEditorE,
                projectData.items.Select(aa => new NameData<TGameItem>(aa.name, aa)), true);
            choiceEditorE.DataBindings.Clear();
            if (page.selectedCollection != null) {
                page.selectedCollection.itemID3 = Math.Min(Math.Max(0, page.selectedCollection.itemID3), choiceEditorE.Items.Count - 1);
                ControlExtensions.BindControlSafe(choiceEditorE, StringTable.nek(), page.selectedCollection, StringTable.qqt(), false, DataSourceUpdateMode.OnPropertyChanged);
            }
            ControlExtensions.FillComboBox<TGameItem>(choiceEditorD,
                projectData.items.Select(aa => new NameData<TGameItem>(aa.name, aa)), true);
            choiceEditorD.DataBindings.Clear();
            if (page.selectedCollection != null) {
                page.selectedCollection.itemID4 = Math.Min(Math.Max(0, page.selectedCollection.itemID4), choiceEditorD.Items.Count - 1);
                ControlExtensions.BindControlSafe(choiceEditorD, StringTable.nek(), page.selectedCollection, StringTable.qqu(), false, DataSourceUpdateMode.OnPropertyChanged);
            }
            numberBoxAa.DataBindings.Clear();
            if (page.selectedCollection != null) {
                ControlExtensions.BindControlSafe(numberBoxAa, StringTable.ner(), page.selectedCollection, StringTable.qqv(), false, DataSourceUpdateMode.OnPropertyChanged);
            }
            numberBoxAd.DataBindings.Clear();
            if (page.selectedCollection != null) {
                ControlExtensions.BindControlSafe(numberBoxAd, StringTable.ner(), page.selectedCollection, StringTable.qqw(), false, DataSourceUpdateMode.OnPropertyChanged);
            }
            numberBoxAc.DataBindings.Clear();
            if (page.selectedCollection != null) {
                ControlExtensions.BindControlSafe(numberBoxAc, StringTable.ner(), page.selectedCollection, StringTable.qqx(), false, DataSourceUpdateMode.OnPropertyChanged);
            }
            numberBoxAb.DataBindings.Clear();
            if (page.selectedCollection != null) {
                ControlExtensions.BindControlSafe(numberBoxAb, StringTable.ner(), page.selectedCollection, StringTable.qqy(), false, DataSourceUpdateMode.OnPropertyChanged);
            }
            ControlExtensions.FillComboBox<TGameItem>(choiceEditorH,
                projectData.items.Select(aa => new NameData<TGameItem>(aa.name, aa)), true);
            choiceEditorH.DataBindings.Clear();
            if (page.selectedCollection != null) {
                // Reward item IDs follow the same clamp as the four item slots, against the same
                // item list.
                page.selectedCollection.rewardItemID1 = Math.Min(Math.Max(0, page.selectedCollection.rewardItemID1), choiceEditorH.Items.Count - 1);
                ControlExtensions.BindControlSafe(choiceEditorH, StringTable.nek(), page.selectedCollection, StringTable.qqz(), false, DataSourceUpdateMode.OnPropertyChanged);
            }
            numberBoxAg.DataBindings.Clear();
            if (page.selectedCollection != null) {
                ControlExtensions.BindControlSafe(numberBoxAg, StringTable.ner(), page.selectedCollection, StringTable.qra(), false, DataSourceUpdateMode.OnPropertyChanged);
            }
            ControlExtensions.FillComboBox<TGameItem>(choiceEditorG,
                projectData.items.Select(aa => new NameData<TGameItem>(aa.name, aa)), true);
            choiceEditorG.DataBindings.Clear();
            if (page.selectedCollection != null) {
                page.selectedCollection.rewardItemID2 = Math.Min(Math.Max(0, page.selectedCollection.rewardItemID2), choiceEditorG.Items.Count - 1);
                ControlExtensions.BindControlSafe(choiceEditorG, StringTable.nek(), page.selectedCollection, StringTable.qrb(), false, DataSourceUpdateMode.OnPropertyChanged);
            }
            numberBoxAf.DataBindings.Clear();
            if (page.selectedCollection != null) {
                ControlExtensions.BindControlSafe(numberBoxAf, StringTable.ner(), page.selectedCollection, StringTable.qrc(), false, DataSourceUpdateMode.OnPropertyChanged);
            }
            numberBoxAe.DataBindings.Clear();
            if (page.selectedCollection != null) {
                ControlExtensions.BindControlSafe(numberBoxAe, StringTable.ner(), page.selectedCollection, StringTable.qrd(), false, DataSourceUpdateMode.OnPropertyChanged);
            }
            editorH.database = projectData;
            // The traits editor gets the project as its database and the selected collection's
            // trait list, or null to empty it.
            editorH.DataSource = page.selectedCollection != null ? page.selectedCollection.traits : null;
            textBoxQ.DataBindings.Clear();
            if (page.selectedCollection != null) {
                ControlExtensions.BindControlSafe(textBoxQ, StringTable.nem(), page.selectedCollection, StringTable.pdo(), false, DataSourceUpdateMode.OnPropertyChanged);
            }
            isLoading = false;
        }
        /// <summary>
        /// Leaves isLoading false whatever it was on entry; nothing runs while it is raised.
        /// </summary>
        private void PulseUpdatingFlag(bool reloadList = false) {
            isLoading = true;
            isLoading = false;
        }
        /// <summary>
        /// Rebinds the skill page. Unlike the collection page, it clears every skill binding first
        /// and binds them all in one block only when a skill is selected. It also enables or
        /// disables the summary panel's children depending on whether a skill exists.
        /// </summary>
        private void BindSkillFields(bool reloadList = false) {
            var state = new SkillDialogState();
            state.dialog = this;
            isLoading = true;
            state.selectedSkill = ControlExtensions.FillListBox<GameSkill>(skillListSelector, projectData.skills.Select(aa => new NameData<GameSkill>(aa.name, aa) {
                data = aa,
                name = aa.name
            }), null, true);
            if (reloadList) {
                skillListSelector.CreateEntity<GameSkill>();
                skillListSelector.EntryChanged += state.SetSkillItem;
                skillListSelector.SelectedIndexChanged += state.RefreshSkills;
                buttonO.Click += state.GotoSkill;
                actionButtonA.Click += state.ResizeSkills;
                summaryComboBox.SelectedValueChanged += state.ChangeSkillAnimation;
                pictureB.DoubleClick += state.ChangeSkillIcon;
                comboJ.SelectedIndexChanged += state.UpdateSkillControls;
                comboH.SelectedIndexChanged += state.UpdateIconButton;
                // Sets the starting enabled state of comboK and numberBoxAr from checkT; later
                // changes go through the CheckedChanged handler wired just below.
                comboK.Enabled = checkT.Checked;
                numberBoxAr.Enabled = checkT.Checked;
                checkT.CheckedChanged += state.RefreshSkillView;
                textBoxC.ScrollBars = ScrollBars.Vertical;
                textBoxD.ScrollBars = ScrollBars.Vertical;
            }
            // With no skill selected, the panel's children are disabled, so the unbound controls
            // cannot be edited.
            EditorState.SetChildrenEnabled(summaryPanel, state.selectedSkill != null);
            // The animation combo is refilled before its binding is cleared and rebound further
            // down, so the clamp below measures the fresh item count.
            ControlExtensions.FillComboBox<Animation>(summaryComboBox, projectData.animations.Select(aa => new NameData<Animation>(aa.Name, aa)), true);
            summaryTextBox.DataBindings.Clear();
            textBoxD.DataBindings.Clear();
            textBoxC.DataBindings.Clear();
            numberBoxA.DataBindings.Clear();
            numberBoxB.DataBindings.Clear();
            summaryComboBox.DataBindings.Clear();
            textBoxO.DataBindings.Clear();
            comboG.DataBindings.Clear();
            comboH.DataBindings.Clear();
            comboI.DataBindings.Clear();
            comboJ.DataBindings.Clear();
            textBoxS.DataBindings.Clear();
            checkS.DataBindings.Clear();
            numberBoxAq.DataBindings.Clear();
            checkT.DataBindings.Clear();
            numberBoxAr.DataBindings.Clear();
            comboK.DataBindings.Clear();
            numberBoxU.DataBindings.Clear();
            pictureB.Image = state.selectedSkill != null ? Project.instance.GetResourceImage(state.selectedSkill.iconID) : null;
            // The traits editor is emptied first and given a trait list only when a skill is
            // selected.
            editorB.DataSource = null;
            if (state.selectedSkill != null) {
                ControlExtensions.BindControlSafe(summaryTextBox, StringTable.nem(), state.selectedSkill, StringTable.GetString278(), false, DataSourceUpdateMode.OnPropertyChanged);
                ControlExtensions.BindControlSafe(textBoxD, StringTable.nem(), state.selectedSkill, StringTable.mxt(), false, DataSourceUpdateMode.OnPropertyChanged);
                ControlExtensions.BindControlSafe(textBoxC, StringTable.nem(), state.selectedSkill, StringTable.pdo(), false, DataSourceUpdateMode.OnPropertyChanged);
                ControlExtensions.BindControlSafe(numberBoxA, StringTable.nem(), state.selectedSkill, StringTable.qre(), false, DataSourceUpdateMode.OnPropertyChanged);
                ControlExtensions.BindControlSafe(numberBoxB, StringTable.nem(), state.selectedSkill, StringTable.qrf(), false, DataSourceUpdateMode.OnPropertyChanged);
                // Same clamp as for the collection items; for example, animationID 12 with 8
                // animations becomes 7.
                state.selectedSkill.animationID = Math.Min(Math.Max(0, state.selectedSkill.animationID), summaryComboBox.Items.Count - 1);
                ControlExtensions.BindControlSafe(summaryComboBox, StringTable.nek(), state.selectedSkill, StringTable.nck(), false, DataSourceUpdateMode.OnPropertyChanged);
                ControlExtensions.BindControlSafe(textBoxO, StringTable.nem(), state.selectedSkill, StringTable.nho(), false, DataSourceUpdateMode.OnPropertyChanged);
                ControlExtensions.BindControlSafe(comboG, StringTable.nek(), state.selectedSkill, StringTable.GetString18(), false, DataSourceUpdateMode.OnPropertyChanged);
                ControlExtensions.BindControlSafe(comboH, StringTable.nek(), state.selectedSkill, StringTable.qrg(), false, DataSourceUpdateMode.OnPropertyChanged);
                ControlExtensions.BindControlSafe(comboI, StringTable.nek(), state.selectedSkill, StringTable.qrh(), false, DataSourceUpdateMode.OnPropertyChanged);
                ControlExtensions.BindControlSafe(comboJ, StringTable.nek(), state.selectedSkill, StringTable.ogt(), false, DataSourceUpdateMode.OnPropertyChanged);
                ControlExtensions.BindControlSafe(textBoxS, StringTable.nem(), state.selectedSkill, StringTable.qqo(), false, DataSourceUpdateMode.OnPropertyChanged);
                ControlExtensions.BindControlSafe(checkS, StringTable.nen(), state.selectedSkill, StringTable.qqp(), false, DataSourceUpdateMode.OnPropertyChanged);
                ControlExtensions.BindControlSafe(numberBoxAq, StringTable.ner(), state.selectedSkill, StringTable.qri(), false, DataSourceUpdateMode.OnPropertyChanged);
                ControlExtensions.BindControlSafe(checkT, StringTable.nen(), state.selectedSkill, StringTable.qrj(), false, DataSourceUpdateMode.OnPropertyChanged);
                ControlExtensions.BindControlSafe(comboK, StringTable.nek(), state.selectedSkill, StringTable.qrk(), false, DataSourceUpdateMode.OnPropertyChanged);
                ControlExtensions.BindControlSafe(numberBoxAr, StringTable.ner(), state.selectedSkill, StringTable.qrl(), false, DataSourceUpdateMode.OnPropertyChanged);
                ControlExtensions.BindControlSafe(numberBoxU, StringTable.ner(), state.selectedSkill, StringTable.qqn(), false, DataSourceUpdateMode.OnPropertyChanged);
                editorB.database = projectData;
                editorB.DataSource = state.selectedSkill.traits;
            }
            // Runs after checkT has been rebound, so comboK and numberBoxAr follow the selected
            // skill's value even when reloadList is false.
            UpdateCheckedDependentControls();
            isLoading = false;
        }
        /// <summary>
        /// Keeps comboK and numberBoxAr enabled only while checkT is checked; BindSkillFields calls
        /// this after rebinding.
        /// </summary>
        private void UpdateCheckedDependentControls() {
            comboK.Enabled = checkT.Checked;
            numberBoxAr.Enabled = checkT.Checked;
        }
        /// <summary>
        /// Rebinds the buff page in the same way as the skill page. PanelB's children are enabled
        /// only when a buff is selected, all bindings are cleared, and everything is rebound only
        /// when there is a selection.
        /// </summary>
        private void BindBuffFields(bool reloadList = false) {
            var state = new BuffDialogState();
            state.dialog = this;
            isLoading = true;
            state.selectedBuff = ControlExtensions.FillListBox<GameBuff>(listSelectorH, projectData.buffs.Select(aa => new NameData<GameBuff>(aa.name, aa) {
                data = aa,
                name = aa.name
            }), null, true);
            if (reloadList) {
                listSelectorH.CreateEntity<GameBuff>();
                listSelectorH.EntryChanged += state.SetBuffItem;
                listSelectorH.SelectedIndexChanged += state.RefreshBuffs;
                buttonQ.Click += state.GotoBuff;
                buttonB.Click += state.ResizeBuffs;
                pictureC.DoubleClick += state.ChangeBuffIcon;
                textBoxL.ScrollBars = ScrollBars.Vertical;
                textBoxK.ScrollBars = ScrollBars.Vertical;
            }
            EditorState.SetChildrenEnabled(panelB, state.selectedBuff != null);
            checkM.DataBindings.Clear();
            numberBoxAl.DataBindings.Clear();
            comboC.DataBindings.Clear();
            textBoxJ.DataBindings.Clear();
            textBoxM.DataBindings.Clear();
            textBoxL.DataBindings.Clear();
            textBoxK.DataBindings.Clear();
            numberBoxR.DataBindings.Clear();
            checkE.DataBindings.Clear();
            editorF.database = projectData;
            editorF.DataSource = state.selectedBuff != null ? state.selectedBuff.traits : null;
            checkH.DataBindings.Clear();
            comboF.DataBindings.Clear();
            // The show-animation combo is filled after its binding is cleared, so the clamp below
            // sees the current animation count.
            ControlExtensions.FillComboBox<Animation>(comboF, projectData.animations.Select(aa => new NameData<Animation>(aa.Name, aa)), true);
            pictureC.Image = state.selectedBuff != null ? Project.instance.GetResourceImage(state.selectedBuff.iconID) : null;
            if (state.selectedBuff != null) {
                ControlExtensions.BindControlSafe(textBoxM, StringTable.nem(), state.selectedBuff, StringTable.GetString278(), false, DataSourceUpdateMode.OnPropertyChanged);
                ControlExtensions.BindControlSafe(textBoxL, StringTable.nem(), state.selectedBuff, StringTable.pdo(), false, DataSourceUpdateMode.OnPropertyChanged);
                ControlExtensions.BindControlSafe(textBoxK, StringTable.nem(), state.selectedBuff, StringTable.mxt(), false, DataSourceUpdateMode.OnPropertyChanged);
                ControlExtensions.BindControlSafe(numberBoxR, StringTable.ner(), state.selectedBuff, StringTable.qrm(), false, DataSourceUpdateMode.OnPropertyChanged);
                ControlExtensions.BindControlSafe(checkE, StringTable.nen(), state.selectedBuff, StringTable.qqp(), false, DataSourceUpdateMode.OnPropertyChanged);
                ControlExtensions.BindControlSafe(checkH, StringTable.nen(), state.selectedBuff, StringTable.qrn(), false, DataSourceUpdateMode.OnPropertyChanged);
                ControlExtensions.BindControlSafe(textBoxJ, StringTable.nem(), state.selectedBuff, StringTable.qqo(), false, DataSourceUpdateMode.OnPropertyChanged);
                ControlExtensions.BindControlSafe(numberBoxAl, StringTable.ner(), state.selectedBuff, StringTable.qgm(), false, DataSourceUpdateMode.OnPropertyChanged);
                // Checked right after binding: a bound value of 1 or less, such as 0, is raised to
                // 2 in the control.
                if (numberBoxAl.Value <= 1) {
                    numberBoxAl.Value = 2;
                }
                ControlExtensions.BindControlSafe(comboC, StringTable.nek(), state.selectedBuff, StringTable.ogt(), false, DataSourceUpdateMode.OnPropertyChanged);
                // Clamped like the other combo IDs, so a showAnimationID of -1 becomes 0 when
                // animations exist.
                state.selectedBuff.showAnimationID = Math.Min(Math.Max(0, state.selectedBuff.showAnimationID), comboF.Items.Count - 1);
                ControlExtensions.BindControlSafe(comboF, StringTable.nek(), state.selectedBuff, StringTable.qro(), false, DataSourceUpdateMode.OnPropertyChanged);
                ControlExtensions.BindControlSafe(checkM, StringTable.nen(), state.selectedBuff, StringTable.qrp(), false, DataSourceUpdateMode.OnPropertyChanged);
            }
            isLoading = false;
        }
        /// <summary>
        /// Shows the resource name for resourceId as the button text on every call. The click
        /// handler, which carries title, getter and setter in a new state object, is wired only
        /// when editable is true.
        /// </summary>
        public void ConfigureImageButton(Button button, bool editable, string title, string resourceId, Func<string> getter, Action<string> setter) {
            var state = new ButtonBindingState();
            state.title = title;
            state.TitleProvider = getter;
            state.TitleSetter = setter;
            state.dialog = this;
            button.Text = Project.instance.GetResourceName(resourceId);
            if (editable) {
                button.Click += state.OnChooseResource;
            }
        }
        /// <summary>
        /// The inverse of landscape, so setting it true clears landscape.
        /// </summary>
        public bool sysPortraitProperty {
            get => !this.projectData.landscape;
            set => this.projectData.landscape = !value;
        }
        /// <summary>
        /// True only when dpadType is 0, and the setter writes 0 whatever value it is given; the
        /// next two properties do the same for 1 and 2.
        /// </summary>
        public bool sysControl8WayProperty {
            get => this.projectData.dpadType == 0;
            set => this.projectData.dpadType = 0;
        }
        public bool sysControl4WayProperty {
            get => this.projectData.dpadType == 1;
            set => this.projectData.dpadType = 1;
        }
        public bool sysControlPlatformerProperty {
            get => this.projectData.dpadType == 2;
            set => this.projectData.dpadType = 2;
        }
        /// <summary>
        /// Rebinds the system settings page, either straight to projectData or to properties of the
        /// dialog itself. On a full reload it also builds the editable list of game strings.
        /// </summary>
        private void BindGeneralSettings(bool reloadList = false) {
            isLoading = true;
            // Every character is offered; the default is then selected with defaultCharacterID
            // through SelectComboIndexSafe.
            var selectableCharacters = projectData.characters.Select(aa => new NameData<GameCharacter>(aa.name, aa) {
                data = aa,
                name = aa.name
            });
            ControlExtensions.FillComboBox<GameCharacter>(defaultCharacterCombo, selectableCharacters, true);
            ControlExtensions.SelectComboIndexSafe(defaultCharacterCombo, projectData.defaultCharacterID);
            // The three handlers are attached only on a full reload; maxPlayersInput reacts on
            // LostFocus rather than on each change.
            if (reloadList) {
                defaultCharacterCombo.SelectedValueChanged += OnDefaultCharacterChanged;
                choiceEditorI.SelectedIndexChanged += OnGameTypeChanged;
                maxPlayersInput.LostFocus += OnMaxPlayersChanged;
            }
            timingTextBox2.DataBindings.Clear();
            // Each general field is cleared before it is bound, so a second call rebinds rather
            // than stacking bindings.
            ControlExtensions.BindControlSafe(timingTextBox2, StringTable.nem(), projectData, StringTable.GetString278(), false, DataSourceUpdateMode.OnPropertyChanged);
            choiceEditorI.DataBindings.Clear();
            // Bound to a property of the dialog itself rather than projectData, so the value
            // passes through a dialog property.
            ControlExtensions.BindControlSafe(choiceEditorI, StringTable.nek(), this, StringTable.qrq(), false, DataSourceUpdateMode.OnPropertyChanged);
            // Normalizes maxPlayers before it is bound: game type 0 forces 0, and any other type
            // passes it through Helpers.ClampInt with bounds 1 and 10. Only type 1 enables the
            // input, so a type such as 2 keeps a clamped value in a disabled input.
            maxPlayersInput.Enabled = projectData.gameType == 1;
            if (projectData.gameType == 0) {
                projectData.maxPlayers = 0;
            } else {
                projectData.maxPlayers = Helpers.ClampInt(projectData.maxPlayers, 1, 10);
            }
            maxPlayersInput.DataBindings.Clear();
            ControlExtensions.BindControlSafe(maxPlayersInput, StringTable.ner(), projectData, StringTable.nfa(), false, DataSourceUpdateMode.OnPropertyChanged);
            colorFieldA.DataBindings.Clear();
            ControlExtensions.BindControlSafe(colorFieldA, StringTable.nen(), projectData, StringTable.qrr(), false, DataSourceUpdateMode.OnPropertyChanged);
            colorFieldB.DataBindings.Clear();
            // colorFieldB, D, E and C bind to dialog properties, while colorFieldA, checkR, checkI
            // and checkL bind to projectData directly.
            ControlExtensions.BindControlSafe(colorFieldB, StringTable.nen(), this, StringTable.qrs(), false, DataSourceUpdateMode.OnPropertyChanged);
            checkR.DataBindings.Clear();
            ControlExtensions.BindControlSafe(checkR, StringTable.nen(), projectData, StringTable.qrt(), false, DataSourceUpdateMode.OnPropertyChanged);
            colorFieldD.DataBindings.Clear();
            ControlExtensions.BindControlSafe(colorFieldD, StringTable.nen(), this, StringTable.qru(), false, DataSourceUpdateMode.OnPropertyChanged);
            colorFieldE.DataBindings.Clear();
            ControlExtensions.BindControlSafe(colorFieldE, StringTable.nen(), this, StringTable.qrv(), false, DataSourceUpdateMode.OnPropertyChanged);
            colorFieldC.DataBindings.Clear();
            ControlExtensions.BindControlSafe(colorFieldC, StringTable.nen(), this, StringTable.qrw(), false, DataSourceUpdateMode.OnPropertyChanged);
            numberBoxAh.DataBindings.Clear();
            ControlExtensions.BindControlSafe(numberBoxAh, StringTable.ner(), projectData, StringTable.qrx(), false, DataSourceUpdateMode.OnPropertyChanged);
            checkI.DataBindings.Clear();
            ControlExtensions.BindControlSafe(checkI, StringTable.nen(), projectData, StringTable.qry(), false, DataSourceUpdateMode.OnPropertyChanged);
            numberBoxAi.DataBindings.Clear();
            ControlExtensions.BindControlSafe(numberBoxAi, StringTable.ner(), projectData, StringTable.qrz(), false, DataSourceUpdateMode.OnPropertyChanged);
            checkL.DataBindings.Clear();
            ControlExtensions.BindControlSafe(checkL, StringTable.nen(), projectData, StringTable.qsa(), false, DataSourceUpdateMode.OnPropertyChanged);
            // The image and sound buttons pass reloadList as the editable flag, so their text
            // refreshes on each call but clicks are wired only on a full reload.
            ConfigureImageButton(optionsButton, reloadList, StringTable.num(), projectData.titleImageID, new Func<string>(GetTitleImageId), new Action<string>(SetTitleImageId));
            ConfigureImageButton(tabButton, reloadList, StringTable.oxp(), projectData.windowSkinID, new Func<string>(GetWindowSkinId), new Action<string>(SetWindowSkinId));
            ConfigureImageButton(buttonJ, reloadList, StringTable.oxp(), projectData.buttonSkinID, new Func<string>(GetButtonSkinId), new Action<string>(SetButtonSkinId));
            ConfigureImageButton(buttonF, reloadList, StringTable.nxe(), projectData.buttonSE, new Func<string>(GetButtonSe), new Action<string>(SetButtonSe));
            ConfigureImageButton(buttonE, reloadList, StringTable.nxe(), projectData.damageSE, new Func<string>(GetDamageSe), new Action<string>(SetDamageSe));
            ConfigureImageButton(buttonG, reloadList, StringTable.nxe(), projectData.criticalDamageSE, new Func<string>(GetCriticalDamageSe), new Action<string>(SetCriticalDamageSe));
            // The string list is built only on a full reload; if projectData.strings is missing,
            // it gets an empty GameStrings first.
            if (reloadList) {
                var settings = new SettingsListState();
                settings.dialog = this;
                if (projectData.strings == null) {
                    projectData.strings = new GameStrings();
                }
                // Sorting is off on both columns, so rows keep the order in which they are added
                // below.
                olvColumnA.Sortable = false;
                // Column A shows each row's Key, which is the localized label; column B's text
                // comes from ResolveSystemString.
                olvColumnA.AspectGetter = row => ((KeyValuePair<string, string>)row).Key;
                olvColumnB.Sortable = false;
                olvColumnB.AspectGetter = new AspectGetterDelegate(ResolveSystemString);
                settings.fields = new List<KeyValuePair<string, string>>();
                // Adds one row per public property of GameStrings. The key is a localized label
                // looked up from a StringTable prefix plus the property name with its first letter
                // capitalized, and the value is the raw property name. For example, a property
                // named title is looked up with the suffix Title.
                foreach (PropertyInfo prop in typeof(GameStrings).GetProperties()) {
                    settings.fields.Add(new KeyValuePair<string, string>(Localizer.GetInstance().TranslateLocalized(StringTable.qsb() + Helpers.CapitalizeFirst(prop.Name), Array.Empty<object>()), prop.Name));
                }
                // Activating a row hands it to the settings state for editing.
                objectListView.ItemActivate += settings.EditStringField;
                objectListView.SetObjects(settings.fields);
            }
            isLoading = false;
        }
        /// <summary>
        /// Passes the game type through unchanged, so an index read or written here is the game
        /// type itself.
        /// </summary>
        public int sysGameTypeSelectedIndex {
            get => projectData.gameType;
            set => projectData.gameType = value;
        }
        /// <summary>
        /// Creates default GUI view settings when they are missing and stores whatever
        /// IngameUISettingDialog.Edit returns in their place. It then marks the project changed,
        /// whatever the dialog returned.
        /// </summary>
        private void OnEditGuiViewSettingsClicked(object sender, EventArgs e) {
            if (projectData.guiViewSettings == null) projectData.guiViewSettings = new GuiViewSettings();
            projectData.guiViewSettings = IngameUISettingDialog.Edit(projectData.guiViewSettings);
            Project.instance.MarkChanged();
        }
    }
}
