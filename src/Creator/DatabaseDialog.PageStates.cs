/*
 * These nested helper classes hold the per-page state and event handlers for the database editor
 * dialog. Most of them keep a reference back to the dialog and its projectData. Most handlers
 * follow one path: read the selected entry from a list control, open a modal picker or editor,
 * write the result back into the model, then call the dialog's rebind or refresh method so the
 * lists redraw. Resize handlers also call OnFieldChanged. KeyHandlers routes keyboard shortcuts to
 * delegates that must be assigned before any key event arrives, and GraphPage draws and edits a
 * bar chart from a value list supplied by a delegate.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Commons;
using Core;
using Creator.Components;
using Dialogs;
using GameData;
using Localization;
using network;
using ProtoBuf;

namespace Creator
{
    public partial class DatabaseDialog : Form, NekoEventListener
    {
        private sealed partial class ItemListHandlers
        {
            /// <summary>
            /// Right-clicking shows the context menu at the pointer over the drop list. That check
            /// does not return, so a right double-click both shows the menu and carries on below.
            /// Only double-clicks (Clicks == 2) go on to open the drop item editor.
            /// </summary>
            internal void HandleItemMouseDown(object sender, MouseEventArgs e)
            {
                // メニューの表示
                if (e.Button == MouseButtons.Right)
                    this.dialog.MonsterContextMenu.Show(this.dialog.MonsterDropList, e.Location);

                if (e.Clicks != 2) return;

                // ドロップの表示
                var cellData = this.dialog.MonsterDropList.GetItemAt(e.X, e.Y);
                // When no row is under the pointer, or the row's Tag is not a DropItem, null is
                // passed to the editor instead of an existing entry.
                var cellDrop = cellData != null ? cellData.Tag as DropItem : null;
                // The editor's return value replaces cellDrop. A null result skips the update
                // block, so the monster's drop list stays unchanged.
                cellDrop = new DatabaseDialog_AddDropItem().ShowDropItemDialog(cellDrop);

                // 設定
                if (cellDrop != null)
                {
                    var monster = (GameMonster)this.dialog.MonsterList.SelectedValue;
                    if (monster != null)
                        Helpers.AddIfMissing(monster.dropItems, cellDrop);
                    // The refresh runs whenever the editor returned an item, even if no monster
                    // was selected and nothing was added.
                    this.dialog.RefreshMonsters(false);
                }
            }

            /// <summary>
            /// The team tag is round-tripped through a temporary GameMapEventCommand so the event
            /// command editor can edit it. The same argument key from GetString262 is used for both
            /// the write and the read-back. Nothing is written unless a monster is selected.
            /// </summary>
            internal void SetTeamTag(object sender, EventArgs e)
            {
                var monster = (GameMonster)this.dialog.MonsterList.SelectedValue;
                var data = new GameMapEventCommand();
                if (monster == null) return;

                Helpers.SetArg(data, StringTable.GetString262(), monster.teamTag);
                if ((data = new EventCommandDialog_SetTeamTag().Edit(data)) != null)
                {
                    // If the returned command has no such argument, the default 0u becomes the
                    // team tag.
                    monster.teamTag = Helpers.GetArg(data, StringTable.GetString262(), 0u);
                    this.dialog.RefreshMonsters(false);
                }
            }

            /// <summary>
            /// Builds one drop list row: the item name, then min count, max count and percent with
            /// a suffix. For example, minCount 1, maxCount 3 and percent 25 give the columns "1",
            /// "3" and "25" followed by the suffix.
            /// </summary>
            internal NameData<DropItem> CreateNameData(DropItem model_item)
            {
                return new NameData<DropItem>(DataLookupExtensions.GetItemName(model_item, this.dialog.projectData), model_item,
                    new string[] { model_item.minCount.ToString(), model_item.maxCount.ToString(), model_item.percent.ToString() + StringTable.GetPercentSuffix() });
            }
        }

        /// <summary>
        /// Holds the actions for the drop list's keyboard shortcuts and menu commands. Every
        /// delegate is null until assigned, and invoking an unassigned one throws a
        /// NullReferenceException. The Invoke methods adapt each delegate to the EventHandler
        /// signature so menu items can be wired to them.
        /// </summary>
        private sealed class KeyHandlers
        {
            public Action EnterAction;
            public Func<bool> SpaceAction;
            public Action CutAction;
            public Action CopyAction;
            public Action PasteAction;
            public Action DeleteAction;
            public ItemListHandlers ItemContext;

            internal void InvokeEnterAction(object sender, EventArgs e)
            {
                this.EnterAction();
            }

            internal void InvokeSpaceAction(object sender, EventArgs e)
            {
                // The bool returned by SpaceAction is discarded here.
                this.SpaceAction();
            }

            internal void InvokeCutAction(object sender, EventArgs e)
            {
                this.CutAction();
            }

            internal void InvokeCopyAction(object sender, EventArgs e)
            {
                this.CopyAction();
            }

            internal void InvokePasteAction(object sender, EventArgs e)
            {
                this.PasteAction();
            }

            internal void InvokeDeleteAction(object sender, EventArgs e)
            {
                this.DeleteAction();
            }

            /// <summary>
            /// Branches are tried in order and only the first match runs. Delete needs both a
            /// selected monster and at least one selected drop row, and Ctrl+C needs a selected
            /// row. Paste, Space, Enter and Ctrl+X run without any selection check, and Space and
            /// Enter ignore modifier keys.
            /// </summary>
            internal void OnKeyDown(object sender, KeyEventArgs e)
            {
                // 処理分け
                var monster = (GameMonster)this.ItemContext.dialog.MonsterList.SelectedValue;
                if (e.KeyCode == Keys.Delete && monster != null && this.ItemContext.dialog.MonsterDropList.SelectedItems.Count > 0)
                    this.DeleteAction();
                else if (e.Control && e.KeyCode == Keys.C) // コピー
                {
                    if (this.ItemContext.dialog.MonsterDropList.SelectedItems.Count > 0)
                        this.CopyAction();
                }
                else if (e.Control && e.KeyCode == Keys.V) // ペースト
                {
                    // Every exception type thrown by the paste action is swallowed here, not only
                    // ones caused by unreadable clipboard contents.
                    try
                    {
                        this.PasteAction();
                    }
                    catch { /* ぺーストできない場合は無視 */ }
                }
                else if (e.KeyCode == Keys.Space)
                {
                    this.SpaceAction();
                }
                else if (e.KeyCode == Keys.Enter)
                {
                    this.EnterAction();
                }
                else if (e.Control && e.KeyCode == Keys.X) // カット
                {
                    this.CutAction();
                }
            }
        }

        /// <summary>
        /// selectedItem is reloaded from ItemList at the start of each handler that uses it. It
        /// therefore only records the item last acted on and does not track the list's current
        /// selection.
        /// </summary>
        private sealed class ItemContext
        {
            public DatabaseDialog dialog;
            public TGameItem selectedItem;

            internal void RefreshView(object sender, EventArgs e)
            {
                this.dialog.RefreshItems(false);
            }

            /// <summary>
            /// The (int, IExtensible) signature allows this to be passed as a generic setter. The
            /// as-cast stores null in the slot when value is not a TGameItem.
            /// </summary>
            internal void SetItem(int index, IExtensible value)
            {
                this.dialog.projectData.items[index] = value as TGameItem;
                this.dialog.RefreshItems(false);
            }

            internal void GotoItem(object sender, EventArgs e)
            {
                // ChooseIndex yields a negative value when nothing is chosen. Otherwise the index
                // is taken straight from projectData.items, so ItemList rows must follow the same
                // order.
                int index = new DatabaseGotoDialog().ChooseIndex(this.dialog.projectData.items.Select(DelegateCache.Instance.ItemNameData));
                if (index >= 0)
                    this.dialog.ItemList.SelectedIndex = index;
            }

            internal void ResizeItems(object sender, EventArgs e)
            {
                int count = this.dialog.projectData.items.Count;
                // count goes in as the current size and comes back as the user's value, bounded to
                // 1..65535, so the list can never be resized to empty. For example, 100 entered as
                // 120 grows the list by 20 slots.
                if (EditorState.PromptInt(Properties.Strings.SetMaximum, ref count, 1, 65535) == DialogResult.OK)
                {
                    Helpers.Resize(this.dialog.projectData.items, count);
                    this.dialog.RefreshItems(false);
                    // The null arguments show that OnFieldChanged is called directly as the change
                    // notification rather than in response to a real control event.
                    this.dialog.OnFieldChanged(null, null);
                }
            }

            internal void ChangeImage(object sender, EventArgs e)
            {
                this.selectedItem = this.dialog.ItemList.SelectedValue as TGameItem;
                if (this.selectedItem == null) return;

                ResourceManagerDialog picker = new ResourceManagerDialog(true, StringTable.GetResourceDialogTitle(), this.selectedItem.imageID);
                if (picker.ShowDialog() == DialogResult.OK)
                {
                    // The chosen id is read from a static on ResourceManagerDialog, and only after
                    // the picker closed with OK.
                    this.selectedItem.imageID = ResourceManagerDialog.PickedId;
                    this.dialog.RefreshItems(false);
                }
            }

            internal void ChangeSpineImage(object sender, EventArgs e)
            {
                this.selectedItem = this.dialog.ItemList.SelectedValue as TGameItem;
                if (this.selectedItem == null) return;

                ResourceManagerDialog picker = new ResourceManagerDialog(true, StringTable.GetResourceDialogTitle(), this.selectedItem.spineImageID);
                if (picker.ShowDialog() == DialogResult.OK)
                {
                    this.selectedItem.spineImageID = ResourceManagerDialog.PickedId;
                    this.dialog.RefreshItems(false);
                }
            }

            internal void ChangeAnimation(object sender, EventArgs e)
            {
                this.selectedItem = this.dialog.ItemList.SelectedValue as TGameItem;
                if (this.selectedItem != null)
                {
                    // With no animation selected the id becomes -1. Otherwise it is the selected
                    // Animation's index within projectData.
                    this.selectedItem.animationID = this.dialog.AnimationCombo.SelectedValue != null ?
                        DataLookupExtensions.IndexOfAnimation(this.dialog.AnimationCombo.SelectedValue as Animation, this.dialog.projectData) : -1;
                    this.dialog.OnFieldChanged(null, null);
                }
            }

            /// <summary>
            /// Category is enabled only when type index 8 is selected. Price and option also need a
            /// category index other than 0. For example, type 8 with category 0 enables only the
            /// category combo.
            /// </summary>
            internal void UpdateEnabledState(object sender, EventArgs e)
            {
                this.dialog.ItemCategoryCombo.Enabled = this.dialog.ItemTypeList.SelectedIndex == 8;
                this.dialog.ItemPriceBox.Enabled = this.dialog.ItemTypeList.SelectedIndex == 8 && this.dialog.ItemCategoryCombo.SelectedIndex != 0;
                this.dialog.ItemOptionCheck.Enabled = this.dialog.ItemTypeList.SelectedIndex == 8 && this.dialog.ItemCategoryCombo.SelectedIndex != 0;
            }

            internal void RefreshEnabledState(object sender, EventArgs e)
            {
                this.dialog.ItemCategoryCombo.Enabled = this.dialog.ItemTypeList.SelectedIndex == 8;
                this.dialog.ItemPriceBox.Enabled = this.dialog.ItemTypeList.SelectedIndex == 8 && this.dialog.ItemCategoryCombo.SelectedIndex != 0;
                this.dialog.ItemOptionCheck.Enabled = this.dialog.ItemTypeList.SelectedIndex == 8 && this.dialog.ItemCategoryCombo.SelectedIndex != 0;
            }
        }

        /// <summary>
        /// GetValues supplies the live value list on each call. The picture holds no copy, so
        /// painting always reflects the current data.
        /// </summary>
        private sealed class GraphPage
        {
            public PictureBox picture;
            public Func<List<int>> GetValues;

            /// <summary>
            /// グラフの詳細設定を要求する
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            internal void OnPictureClick(object sender, EventArgs e)
            {
                // Focus moves to the picture box before the modal editor opens.
                this.picture.Select();
                var datas = this.GetValues();

                // 詳細ウィンドウを開く
                if (new SetGraphDialog().EditValues(datas) == DialogResult.OK)
                    this.picture.Invalidate();
            }

            /// <summary>
            /// グラフを描画する
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            internal void OnPicturePaint(object sender, PaintEventArgs e)
            {
                var datas = this.GetValues();

                e.Graphics.Clear(Color.White);
                // A null list leaves a blank white area. An empty list is drawn with a maximum of
                // 0 instead of calling Max, which would throw on an empty sequence.
                if (datas != null)
                    SetGraphDialog.DrawBars(datas, e, this.picture.ClientSize, datas.Count > 0 ? datas.Max() : 0f);
            }
        }

        private sealed class CollectionPage
        {
            public DatabaseDialog dialog;
            public GameCollection selectedCollection;

            /// <summary>
            /// As with SetItem, a value that is not a GameCollection is stored as null.
            /// </summary>
            internal void SetCollectionItem(int index, IExtensible value)
            {
                this.dialog.projectData.collection[index] = value as GameCollection;
                this.dialog.BindItemFields(false);
            }

            internal void RefreshCollection(object sender, EventArgs e)
            {
                this.dialog.BindItemFields(false);
            }

            internal void GotoCollection(object sender, EventArgs e)
            {
                int index = new DatabaseGotoDialog().ChooseIndex(this.dialog.projectData.collection.Select(DelegateCache.Instance.CollectionNameData));
                if (index >= 0)
                    this.dialog.listSelectorI.SelectedIndex = index;
            }

            internal void ResizeCollection(object sender, EventArgs e)
            {
                int count = this.dialog.projectData.collection.Count;
                // Same 1..65535 bound as the other resize prompts; the count starts at the current
                // size.
                if (EditorState.PromptInt(Properties.Strings.SetMaximum, ref count, 1, 65535) == DialogResult.OK)
                {
                    // The selector's DataSource is cleared before Helpers.Resize changes the
                    // collection's length, and BindItemFields is called afterwards. This is the
                    // only resize handler that detaches the list first.
                    this.dialog.listSelectorI.DataSource = null;
                    Helpers.Resize(this.dialog.projectData.collection, count);
                    this.dialog.BindItemFields(false);
                    this.dialog.OnFieldChanged(null, null);
                }
            }

            internal void ChangeIcon(object sender, EventArgs e)
            {
                // The cached selection is overwritten on each call, and nothing happens if no
                // collection is selected.
                this.selectedCollection = this.dialog.listSelectorI.SelectedValue as GameCollection;
                if (this.selectedCollection == null) return;

                ResourceManagerDialog picker = new ResourceManagerDialog(true, StringTable.GetResourceDialogTitle(), this.selectedCollection.iconID);
                if (picker.ShowDialog() == DialogResult.OK)
                {
                    this.selectedCollection.iconID = ResourceManagerDialog.PickedId;
                    this.dialog.BindItemFields(false);
                }
            }
        }

        private sealed class SkillDialogState
        {
            public DatabaseDialog dialog;
            public GameSkill selectedSkill;

            internal void SetSkillItem(int index, IExtensible value)
            {
                this.dialog.projectData.skills[index] = value as GameSkill;
                this.dialog.BindSkillFields(false);
            }

            internal void RefreshSkills(object sender, EventArgs e)
            {
                this.dialog.BindSkillFields(false);
            }

            internal void GotoSkill(object sender, EventArgs e)
            {
                // A negative result means no choice was made. Otherwise the index matches the
                // order of projectData.skills.
                int index = new DatabaseGotoDialog().ChooseIndex(this.dialog.projectData.skills.Select(DelegateCache.Instance.SkillNameData));
                if (index >= 0)
                    this.dialog.SkillList.SelectedIndex = index;
            }

            internal void ResizeSkills(object sender, EventArgs e)
            {
                int count = this.dialog.projectData.skills.Count;
                if (EditorState.PromptInt(Properties.Strings.SetMaximum, ref count, 1, 65535) == DialogResult.OK)
                {
                    Helpers.Resize(this.dialog.projectData.skills, count);
                    this.dialog.BindSkillFields(false);
                    this.dialog.OnFieldChanged(null, null);
                }
            }

            internal void ChangeSkillAnimation(object sender, EventArgs e)
            {
                this.selectedSkill = this.dialog.SkillList.SelectedValue as GameSkill;
                if (this.selectedSkill != null)
                {
                    // This takes the same approach as ChangeAnimation: -1 when no animation is
                    // selected, otherwise the animation's index in projectData.
                    this.selectedSkill.animationID = this.dialog.summaryComboBox.SelectedValue != null ?
                        DataLookupExtensions.IndexOfAnimation(this.dialog.summaryComboBox.SelectedValue as Animation, this.dialog.projectData) : -1;
                    this.dialog.OnFieldChanged(null, null);
                }
            }

            internal void ChangeSkillIcon(object sender, EventArgs e)
            {
                this.selectedSkill = this.dialog.SkillList.SelectedValue as GameSkill;
                if (this.selectedSkill == null) return;

                ResourceManagerDialog picker = new ResourceManagerDialog(true, StringTable.GetResourceDialogTitle(), this.selectedSkill.iconID);
                if (picker.ShowDialog() == DialogResult.OK)
                {
                    this.selectedSkill.iconID = ResourceManagerDialog.PickedId;
                    this.dialog.BindSkillFields(false);
                }
            }

            internal void UpdateSkillControls(object sender, EventArgs e)
            {
                // Index 0 of comboJ disables both textBoxS and checkS; any other index enables
                // them.
                this.dialog.textBoxS.Enabled = this.dialog.comboJ.SelectedIndex != 0;
                this.dialog.checkS.Enabled = this.dialog.comboJ.SelectedIndex != 0;
            }

            internal void UpdateIconButton(object sender, EventArgs e)
            {
                // comboI is enabled only while comboH has index 1 selected.
                this.dialog.comboI.Enabled = this.dialog.comboH.SelectedIndex == 1;
            }

            internal void RefreshSkillView(object sender, EventArgs e)
            {
                this.dialog.UpdateCheckedDependentControls();
            }
        }

        private sealed class BuffDialogState
        {
            public DatabaseDialog dialog;
            public GameBuff selectedBuff;

            /// <summary>
            /// A value that is not a GameBuff is stored as null before the buff fields are rebound.
            /// </summary>
            internal void SetBuffItem(int index, IExtensible value)
            {
                this.dialog.projectData.buffs[index] = value as GameBuff;
                this.dialog.BindBuffFields(false);
            }

            internal void RefreshBuffs(object sender, EventArgs e)
            {
                this.dialog.BindBuffFields(false);
            }

            internal void GotoBuff(object sender, EventArgs e)
            {
                int index = new DatabaseGotoDialog().ChooseIndex(this.dialog.projectData.buffs.Select(DelegateCache.Instance.BuffNameData));
                if (index >= 0)
                    this.dialog.listSelectorH.SelectedIndex = index;
            }

            internal void ResizeBuffs(object sender, EventArgs e)
            {
                int count = this.dialog.projectData.buffs.Count;
                // The prompt uses the same bounds and flow as the other resize handlers, so the
                // buff list stays between 1 and 65535 entries.
                if (EditorState.PromptInt(Properties.Strings.SetMaximum, ref count, 1, 65535) == DialogResult.OK)
                {
                    Helpers.Resize(this.dialog.projectData.buffs, count);
                    this.dialog.BindBuffFields(false);
                    this.dialog.OnFieldChanged(null, null);
                }
            }

            internal void ChangeBuffIcon(object sender, EventArgs e)
            {
                this.selectedBuff = this.dialog.listSelectorH.SelectedValue as GameBuff;
                if (this.selectedBuff == null) return;

                ResourceManagerDialog picker = new ResourceManagerDialog(true, StringTable.GetResourceDialogTitle(), this.selectedBuff.iconID);
                if (picker.ShowDialog() == DialogResult.OK)
                {
                    this.selectedBuff.iconID = ResourceManagerDialog.PickedId;
                    this.dialog.BindBuffFields(false);
                }
            }
        }

        /// <summary>
        /// TitleProvider returns the current resource id, which becomes the picker's initial
        /// selection. TitleSetter stores the picked id, and title is the picker's caption. Nothing
        /// is written or rebound when the picker is cancelled.
        /// </summary>
        private sealed class ButtonBindingState
        {
            public string title;
            public Func<string> TitleProvider;
            public Action<string> TitleSetter;
            public DatabaseDialog dialog;

            internal void OnChooseResource(object sender, EventArgs e)
            {
                ResourceManagerDialog picker = new ResourceManagerDialog(true, this.title, this.TitleProvider());
                if (picker.ShowDialog() != DialogResult.OK) return;

                this.TitleSetter(ResourceManagerDialog.PickedId);
                this.dialog.BindGeneralSettings(false);
            }
        }

        private sealed class SettingsListState
        {
            /// <summary>
            /// Each pair's Value names a property of GameStrings. Rows in objectListView are
            /// expected in the same order as this list.
            /// </summary>
            public List<KeyValuePair<string, string>> fields;
            public DatabaseDialog dialog;

            internal void EditStringField(object sender, EventArgs e)
            {
                // The list view's SelectedIndex indexes fields directly, so the displayed rows
                // must match fields one to one.
                int index = this.dialog.objectListView.SelectedIndex;
                KeyValuePair<string, string> pair = this.fields[index];
                PropertyInfo property = typeof(GameStrings).GetProperty(pair.Value);
                string text = property.GetValue(this.dialog.projectData.strings) as string;
                // An empty stored string falls back to a localized default. Its key is the prefix
                // plus the property name with the first letter capitalized, so a Value of "title"
                // gives the prefix followed by "Title".
                if (string.IsNullOrEmpty(text))
                    text = Localizer.GetInstance().TranslateLocalized(StringTable.GetStringsKeyPrefix() + Helpers.CapitalizeFirst(pair.Value), Array.Empty<object>());

                if (EditorState.PromptText(StringTable.GetEditStringTitle(), ref text) == DialogResult.OK)
                {
                    // The text is written back even if the user accepted the localized default
                    // unchanged, which then stores that default in the project strings. SetObjects
                    // redraws the rows afterwards.
                    property.SetValue(this.dialog.projectData.strings, text, null);
                    this.dialog.objectListView.SetObjects(this.fields);
                }
            }
        }
    }
}
