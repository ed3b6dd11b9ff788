/*
 * Lets the editor pick, create and edit map event commands. ShowCommandEditor opens the form as a
 * modal picker laid out as tab pages of buttons. Each button's handler either builds a
 * GameMapEventCommand itself or gets one from a specialised sub-dialog, and the instance
 * ShowDialog inserts any non-null result into the caller's list at the stored index, raises
 * ProjectChanged and closes the form with OK. The static EditCommand works on an existing command
 * instead: it picks an editor by the command's type value and writes the result back into that
 * same object, either with Helpers.SetArg or with the two-argument ShowDialog, which replaces its
 * args and target list. A find page shows proxy buttons whose clicks select the original button's
 * tab and click it, so search results run the same handlers. ShowCommandEditor fills the button
 * list before it shows the form, because the search reads that list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Actions;
using Core;
using Creator.Components;
using Creator.Properties;
using Dialogs;
using GameData;
using Localization;

namespace Creator
{
    /// <summary>
    /// Modal command picker and the static per-type command editor. Commands enter the caller's
    /// list only through the instance ShowDialog, which is also the only place that sets
    /// DialogResult to OK.
    /// </summary>
    public class EventCommandDialog : Form
    {
        private const string findResultPage = "findResultPage";
        /// <summary>
        /// Pixel size of each proxy button that the find page builds, 184 wide by 30 high.
        /// </summary>
        private const int buttonWidth = 184;
        private const int buttonHeight = 30;

        /// <summary>
        /// Every Button on the non-find tab pages, collected in ShowCommandEditor. It is null until
        /// that call, and textBox_find_TextChanged walks it on every search.
        /// </summary>
        private List<Button> allbtns = null;
        /// <summary>
        /// The caller's list, which the instance ShowDialog changes in place. The caller sees the
        /// insertion through its own reference even though ShowCommandEditor returns only the
        /// command.
        /// </summary>
        private List<GameMapEventCommand> commandList = null;
        /// <summary>
        /// Starts as the command passed to ShowCommandEditor (null by default), and the button
        /// handlers hand that value to sub-dialogs. After a successful insertion it holds the
        /// inserted command, which ShowCommandEditor then returns.
        /// </summary>
        private GameMapEventCommand eventCommand = null;
        /// <summary>
        /// Insert position in commandList. Negative values are raised to 0 at insertion, but a
        /// value above commandList.Count makes List.Insert throw.
        /// </summary>
        private int index = 0;
        /// <summary>
        /// Only forwarded to EventCommandDialog_If by If_Click.
        /// </summary>
        private bool IsCommand = false;
        /// <summary>
        /// Query that the current proxy buttons were built from. It is written back into the search
        /// box when the pointer enters a proxy.
        /// </summary>
        private string lastText = string.Empty;

        /// <summary>
        /// Only builds the controls. commandList and allbtns stay null, so the form has to be
        /// opened through ShowCommandEditor before any button or the search box is used.
        /// </summary>
        public EventCommandDialog()
        {
            InitializeComponent();
        }

        #region Init
        /// <summary>
        /// Returns the inserted command when a handler closed the form with OK, or null when the
        /// user cancels or closes it. By then the insertion into _commandList has already happened.
        /// Example: with _index 3 and a five-item list, confirming a Wait of 2.5 inserts a type 5
        /// command at position 3, leaving six items, and returns that command.
        /// </summary>
        public GameMapEventCommand ShowCommandEditor(List<GameMapEventCommand> _commandList, int _index, GameMapEventCommand _eventCommand = null, bool _IsCommand = false)
        {
            // These fields are set before ShowDialog because the click handlers read them while
            // the modal loop runs.
            commandList = _commandList;
            index = _index;
            eventCommand = _eventCommand;
            IsCommand = _IsCommand;

            // Rebuilt on every call from the pages' current children, so a later call does not
            // keep stale buttons.
            allbtns = new List<Button>();
            foreach (TabPage item in tableLayoutPanel1.TabPages)
            {
                // The find page is skipped so that its proxy buttons are never search candidates
                // themselves.
                if (!item.Name.Equals(StringTable.FindPageName()))
                {
                    // Assumes that the first child of every other page is its FlowLayoutPanel, as
                    // the designer code arranges, tabPage5 included. Any other first child makes
                    // the cast yield null and the next line throw.
                    FlowLayoutPanel flowLayoutPanel = item.Controls[0] as FlowLayoutPanel;
                    // Only direct Button children of each panel are taken. Their order, page by
                    // page and then panel order, becomes the order of search results.
                    allbtns.AddRange(flowLayoutPanel.Controls.OfType<Button>());
                }

            }

            // Blocks until a handler sets DialogResult to OK, which also closes the form, or until
            // the user cancels. A handler whose sub-dialog returns null leaves the form open for
            // another choice.
            if (ShowDialog() == DialogResult.OK)
            {
                return eventCommand;
            }

            return null;
        }

        /// <summary>
        /// Edits an existing command in place. The branch is chosen by eventCommand.type, and each
        /// branch writes back only after its prompt or sub-dialog confirms, then raises
        /// ProjectChanged. The type itself is never changed. A type without a branch falls through
        /// every test and leaves the command untouched, with no notification.
        /// </summary>
        public static void EditCommand(GameMapEventCommand eventCommand, bool IsCommand = false)
        {
            #region 對話
            // In the branches that use a sub-dialog, the sub-dialog gets the existing command and
            // returns a new one or null. The two-argument ShowDialog copies a non-null result's
            // args and targets into eventCommand and ignores null.
            if (eventCommand.type == 0)
            {
                ShowDialog(eventCommand, new EventCommandDialog_Chat().EditCommand(eventCommand));
                return;
            }
            #endregion
            #region 腳本
            if (eventCommand.type == 51)
            {
                ShowDialog(eventCommand, new EventCommandDialog_Script().Edit(eventCommand, false));
                return;
            }
            #endregion
            #region 閃光
            if (eventCommand.type == 30)
            {
                ShowDialog(eventCommand, new EventCommandDialog_Flash().ShowColorEditor(eventCommand));
                return;
            }
            #endregion
            #region 若
            // The only branch that passes IsCommand on.
            if (eventCommand.type == 7)
            {
                ShowDialog(eventCommand, new EventCommandDialog_If().ShowEventCommand(eventCommand, IsCommand));
                return;
            }
            #endregion
            #region 選項
            if (eventCommand.type == 1)
            {
                ShowDialog(eventCommand, new EventCommandDialog_Selection().EditItem(eventCommand));
                return;
            }
            #endregion
            #region 設定計數器
            if (eventCommand.type == 16)
            {
                ShowDialog(eventCommand, new EventCommandDialog_SetTimer().EditItem(eventCommand));
                return;
            }
            #endregion
            #region 設定天氣
            if (eventCommand.type == 37)
            {
                ShowDialog(eventCommand, new EventCommandDialog_SetWeather().ShowCommand(eventCommand));
                return;
            }
            #endregion
            #region 震動
            if (eventCommand.type == 31)
            {
                ShowDialog(eventCommand, new EventCommandDialog_Shake().ShowCommand(eventCommand));
                return;
            }
            #endregion
            #region 數字輸入
            if (eventCommand.type == 2)
            {
                ShowDialog(eventCommand, new EventCommandDialog_ShowNumberInput().Edit(eventCommand));
                return;
            }
            #endregion
            #region 傳送
            if (eventCommand.type == 19)
            {
                ShowDialog(eventCommand, new EventCommandDialog_Teleport().EditCommand(eventCommand));
                return;
            }
            #endregion
            #region 設定玩家集合點
            // Same sub-dialog as themeSetting_Click, which builds a new command of this kind.
            if (eventCommand.type == 72)
            {
                ShowDialog(eventCommand, new EventCommandDialog_SetHomePosition().EditCommand(eventCommand));
                return;
            }
            #endregion
            // Edited inline. The stored coordinates seed the picker, with 0 for any that are
            // unset, and the selected map's Id fills both map arguments. Only X and Y are written
            // back, so no map id is stored on the command.
            if (eventCommand.type == 20)
            {
                var coordinate = new EventTeleportDIalog().ShowAt(
                    Project.instance.selectedMap.Id,
                    Helpers.GetArg(eventCommand, StringTable.GetString216(), 0),
                    Helpers.GetArg(eventCommand, StringTable.GetString217(), 0),
                    Project.instance.selectedMap.Id);

                // A null result means the picker was cancelled, and nothing is written or
                // announced.
                if (coordinate != null)
                {
                    Helpers.SetArg(eventCommand, StringTable.GetString216(), coordinate.Value.Value.X);
                    Helpers.SetArg(eventCommand, StringTable.GetString217(), coordinate.Value.Value.Y);
                    EditorState.NotifyListeners(PacketId.ProjectChanged, null);
                }
                return;
            }
            // The four sound branches share one shape. The stored name (null if unset) and the
            // float under the GetString232 key (0f if unset) seed the picker, and the chosen pair
            // is written back. They differ only in the category passed and the key that holds the
            // name.
            if (eventCommand.type == 38)
            {
                KeyValuePair<string, float>? kv = new SetSoundDialog().PickSound(StringTable.BgmCategory(), Helpers.GetArg<string>(eventCommand, StringTable.GetString231(), null), Helpers.GetArg(eventCommand, StringTable.GetString232(), 0f), true);

                if (kv != null)
                {
                    Helpers.SetArg(eventCommand, StringTable.GetString231(), kv.Value.Key);
                    Helpers.SetArg(eventCommand, StringTable.GetString232(), kv.Value.Value);
                    EditorState.NotifyListeners(PacketId.ProjectChanged, null);
                }
                return;
            }
            // Same flow as the type 38 branch, with MeCategory and the GetString233 name key.
            if (eventCommand.type == 40)
            {
                KeyValuePair<string, float>? kv = new SetSoundDialog().PickSound(StringTable.MeCategory(), Helpers.GetArg<string>(eventCommand, StringTable.GetString233(), null), Helpers.GetArg(eventCommand, StringTable.GetString232(), 0f), true);

                if (kv != null)
                {
                    Helpers.SetArg(eventCommand, StringTable.GetString233(), kv.Value.Key);
                    Helpers.SetArg(eventCommand, StringTable.GetString232(), kv.Value.Value);
                    EditorState.NotifyListeners(PacketId.ProjectChanged, null);
                }
                return;
            }
            // Same flow, with SeCategory and SeNameKey.
            if (eventCommand.type == 44)
            {
                KeyValuePair<string, float>? kv = new SetSoundDialog().PickSound(StringTable.SeCategory(), Helpers.GetArg<string>(eventCommand, StringTable.SeNameKey(), null), Helpers.GetArg(eventCommand, StringTable.GetString232(), 0f), true);

                if (kv != null)
                {
                    Helpers.SetArg(eventCommand, StringTable.SeNameKey(), kv.Value.Key);
                    Helpers.SetArg(eventCommand, StringTable.GetString232(), kv.Value.Value);
                    EditorState.NotifyListeners(PacketId.ProjectChanged, null);
                }
                return;
            }
            // Same flow, with FgmCategory and FgmNameKey.
            if (eventCommand.type == 45)
            {
                KeyValuePair<string, float>? kv = new SetSoundDialog().PickSound(StringTable.FgmCategory(), Helpers.GetArg<string>(eventCommand, StringTable.FgmNameKey(), null), Helpers.GetArg(eventCommand, StringTable.GetString232(), 0f), true);

                if (kv != null)
                {
                    Helpers.SetArg(eventCommand, StringTable.FgmNameKey(), kv.Value.Key);
                    Helpers.SetArg(eventCommand, StringTable.GetString232(), kv.Value.Value);
                    EditorState.NotifyListeners(PacketId.ProjectChanged, null);
                }
                return;
            }
            #region 顯示圖片
            if (eventCommand.type == 32)
            {
                ShowDialog(eventCommand, new EventCommandDialog_ShowPicture().ShowPictureDialog(eventCommand));
                return;
            }
            #endregion
            #region 清除圖片顯示
            if (eventCommand.type == 36)
            {
                // The stored value, or 0 if unset, seeds a prompt limited to 0..100. The value is
                // written back only on OK.
                int value = Helpers.GetArg(eventCommand, StringTable.TransparentKey(), 0);
                if (EditorState.PromptInt(Strings.EventTitle_HidePicture, ref value, 0, 100) == DialogResult.OK)
                {
                    Helpers.SetArg(eventCommand, StringTable.TransparentKey(), value);
                    EditorState.NotifyListeners(PacketId.ProjectChanged, null);
                }
                return;
            }
            #endregion
            #region 移動圖片
            if (eventCommand.type == 33)
            {
                ShowDialog(eventCommand, new EventCommandDialog_MovePicture().EditMovePicture(eventCommand));
                return;
            }
            #endregion
            #region 旋轉圖片
            if (eventCommand.type == 34)
            {
                ShowDialog(eventCommand, new EventCommandDialog_RotatePicture().Edit(eventCommand));
                return;
            }
            #endregion
            #region 色調變更
            if (eventCommand.type == 54)
            {
                ShowDialog(eventCommand, new EventCommandDialog_Tone().EditCommand(eventCommand));
                return;
            }
            #endregion
            #region 生成魔物
            if (eventCommand.type == 52)
            {
                ShowDialog(eventCommand, new EventCommandDialog_SpawnMonster().EditCommand(eventCommand));
                return;
            }
            #endregion
            #region 移動路徑
            // The second argument true is also what tabFrequently_26_Click passes when it creates
            // this kind of command.
            if (eventCommand.type == 25)
            {
                ShowDialog(eventCommand, new EventCommandDialog_MovePath().EditCommand(eventCommand, true));
                return;
            }
            #endregion
            #region 註釋
            if (eventCommand.type == 6)
            {
                ShowDialog(eventCommand, new EventCommandDialog_Comment().EditCommand(eventCommand));
                return;
            }
            #endregion
            // Types 15, 69 and 84 share EventCommandDialog_SetVariable and differ only in the
            // LoginStatus mode given to Open. The matching new-command handlers use the same three
            // modes.
            if (eventCommand.type == 15)
            {
                ShowDialog(eventCommand, new EventCommandDialog_SetVariable().Open(LoginStatus.Int, eventCommand));
                return;
            }
            if (eventCommand.type == 69)
            {
                ShowDialog(eventCommand, new EventCommandDialog_SetVariable().Open(LoginStatus.Number, eventCommand));
                return;
            }
            if (eventCommand.type == 84)
            {
                ShowDialog(eventCommand, new EventCommandDialog_SetVariable().Open(LoginStatus.Text, eventCommand));
                return;
            }
            if (eventCommand.type == 65)
            {
                ShowDialog(eventCommand, new EventCommandDialog_SetSelfSwitch().ShowEditor(eventCommand));
                return;
            }
            #region Gold+/-
            // Types 17 and 63 share one dialog and differ by the constructor flag, true for 17 and
            // false for 63. The same pairing holds for AddEXP (79 true, 85 false) and AddItem (18
            // true, 58 false).
            if (eventCommand.type == 17)
            {
                ShowDialog(eventCommand, new EventCommandDialog_AddGoldMoney(true).Edit(eventCommand));
                return;
            }

            if (eventCommand.type == 63)
            {
                ShowDialog(eventCommand, new EventCommandDialog_AddGoldMoney(false).Edit(eventCommand));
                return;
            }
            #endregion
            #region 經驗值的增減
            if (eventCommand.type == 79)
            {
                ShowDialog(eventCommand, new EventCommandDialog_AddEXP(true).ShowExpDialog(eventCommand));
                return;
            }

            if (eventCommand.type == 85)
            {
                ShowDialog(eventCommand, new EventCommandDialog_AddEXP(false).ShowExpDialog(eventCommand));
                return;
            }
            #endregion
            // The stored text, or StringTable.GetString34() if unset, seeds the prompt. The
            // trimmed text is stored, and empty or whitespace-only input is refused. Example:
            // entering "  loop " stores "loop", while entering "   " leaves the arg as it was.
            if (eventCommand.type == 13)
            {
                string text = Helpers.GetArg(eventCommand, StringTable.GetString230(), StringTable.GetString34());
                if (EditorState.PromptText(Strings.EventTitle_Label, ref text) == DialogResult.OK && !string.IsNullOrEmpty(text.Trim()))
                {
                    Helpers.SetArg(eventCommand, StringTable.GetString230(), text.Trim());
                    EditorState.NotifyListeners(PacketId.ProjectChanged, null);
                }
                return;
            }
            #region 顯示屏幕中央標籤
            if (eventCommand.type == 70)
            {
                ShowDialog(eventCommand, new EventCommandDialog_ShowCenterLabel().Edit(eventCommand));
                return;
            }
            #endregion
            // Same flow and the same arg key as type 13, but the prompt uses the GotoLabel title.
            if (eventCommand.type == 14)
            {
                string text = Helpers.GetArg(eventCommand, StringTable.GetString230(), StringTable.GetString34());
                if (EditorState.PromptText(Strings.EventTitle_GotoLabel, ref text) == DialogResult.OK && !string.IsNullOrEmpty(text.Trim()))
                {
                    Helpers.SetArg(eventCommand, StringTable.GetString230(), text.Trim());
                    EditorState.NotifyListeners(PacketId.ProjectChanged, null);
                }
                return;
            }
            #region 設定角色信息
            // Offers the project's characters and variables by name. The stored values under
            // GetString261 and GetString149 (0 if unset) and the command's current target list
            // seed the prompt.
            if (eventCommand.type == 56)
            {
                IEnumerable<NameData<GameCharacter>> characters = Project.instance.ProjectData.characters.Select(tmp0 => new NameData<GameCharacter>(tmp0.name, tmp0));
                IEnumerable<NameData<GameVariable>> variables = Project.instance.ProjectData.variables.Select(tmp0 => new NameData<GameVariable>(tmp0.name, tmp0));

                int value = Helpers.GetArg(eventCommand, StringTable.GetString261(), 0);
                int value2 = Helpers.GetArg(eventCommand, StringTable.GetString149(), 0);
                // Passed by ref so the prompt can hand back a different list. If it hands back
                // null, the new command's target list is left as constructed.
                List<int> targetPlayerSelector = eventCommand.targetPlayerSelector;

                if (EditorState.PromptCharacterVariable(Strings.EventTitle_SetCharacter, Strings.TargetID, Strings.Character, Strings.Variable, ref value, characters.ToList(), variables.ToList(), ref value2, ref targetPlayerSelector) == DialogResult.OK)
                {
                    // The results are gathered on a fresh command and copied back through the
                    // two-argument ShowDialog, which replaces all args. eventCommand therefore
                    // ends with only these two args, and its targets are refilled from c's
                    // separate list.
                    var c = new GameMapEventCommand() { type = 56 };
                    Helpers.SetArg(c, StringTable.GetString261(), value);
                    Helpers.SetArg(c, StringTable.GetString149(), value2);
                    if (targetPlayerSelector != null)
                    {
                        c.targetPlayerSelector.Clear();
                        c.targetPlayerSelector.AddRange(targetPlayerSelector);
                    }
                    ShowDialog(eventCommand, c);
                }
                return;
            }
            #endregion
            #region 設定職業
            if (eventCommand.type == 57)
            {
                ShowDialog(eventCommand, new EventCommandDialog_SetJob().EditCommand(eventCommand));
                return;
            }
            #endregion
            #region 呼叫公共活動
            // Lists every common event by name. The int chosen by the combo prompt is stored under
            // GetString219, and the prompt starts at 0 when the arg is unset.
            if (eventCommand.type == 12)
            {
                IEnumerable<CommonEvent> values = Project.instance.ProjectData.commonEvents;
                IEnumerable<NameData<CommonEvent>> dataSource = values.Select(tmp0 => new NameData<CommonEvent>(tmp0.name, tmp0));

                int value = Helpers.GetArg(eventCommand, StringTable.GetString219(), 0);
                if (EditorState.PromptComboBox(Strings.EventTitle_CommonEvent, dataSource.ToList(), ref value) == DialogResult.OK)
                {
                    Helpers.SetArg(eventCommand, StringTable.GetString219(), value);
                    EditorState.NotifyListeners(PacketId.ProjectChanged, null);
                }
                return;
            }
            #endregion
            #region 等待
            if (eventCommand.type == 5)
            {
                // Stored as a float and bounded to 0..2048 by the prompt. An unset value starts at
                // 0.
                float t = Helpers.GetArg(eventCommand, StringTable.GetString227(), 0f);
                if (EditorState.PromptFloat(Strings.EventTItle_Wait, ref t, 0f, 2048f) == DialogResult.OK)
                {
                    Helpers.SetArg(eventCommand, StringTable.GetString227(), t);
                    EditorState.NotifyListeners(PacketId.ProjectChanged, null);
                }
                return;
            }
            #endregion
            #region Emoticon
            if (eventCommand.type == 61)
            {
                ShowDialog(eventCommand, new EventCommandDialog_ShowEmoticon().Edit(eventCommand));
                return;
            }
            #endregion
            #region 顯示動畫
            if (eventCommand.type == 23)
            {
                ShowDialog(eventCommand, new EventCommandDialog_ShowAnimation().EditShowAnimation(eventCommand));
                return;
            }
            #endregion
            #region 商店
            if (eventCommand.type == 47)
            {
                ShowDialog(eventCommand, new EventCommandDialog_Shop().ShowCommand(eventCommand));
                return;
            }
            #endregion
            if (eventCommand.type == 62)
            {
                ShowDialog(eventCommand, new EventCommandDialog_SetFog().ShowEditor(eventCommand));
                return;
            }
            #region Item+/-
            if (eventCommand.type == 18)
            {
                ShowDialog(eventCommand, new EventCommandDialog_AddItem(true).Edit(eventCommand));
                return;
            }

            if (eventCommand.type == 58)
            {
                ShowDialog(eventCommand, new EventCommandDialog_AddItem(false).Edit(eventCommand));
                return;
            }
            #endregion
            #region Skill+/-
            // One type and one dialog cover the skill case. Unlike gold, items and experience,
            // there is no paired type and no constructor flag.
            if (eventCommand.type == 60)
            {
                ShowDialog(eventCommand, new EventCommandDialog_AddSkill().Edit(eventCommand));
                return;
            }
            #endregion
            #region 刪除技能
            // Inline edit. It offers every project skill by name, stores the chosen int under
            // GetString224 and, when the prompt returns a target list, refills the command's own
            // list from it.
            if (eventCommand.type == 73)
            {
                IEnumerable<NameData<GameSkill>> skillList = Project.instance.ProjectData.skills.Select(tmp0 => new NameData<GameSkill>(tmp0.name, tmp0));
                int value = Helpers.GetArg(eventCommand, StringTable.GetString224(), 0);
                List<int> targetPlayerSelector = eventCommand.targetPlayerSelector;

                if (EditorState.PromptComboBoxWithTargets(Strings.EventTitle_RemoveSkill, skillList.ToList(), ref value, ref targetPlayerSelector) == DialogResult.OK)
                {
                    Helpers.SetArg(eventCommand, StringTable.GetString224(), value);
                    if (targetPlayerSelector != null)
                    {
                        eventCommand.targetPlayerSelector.Clear();
                        eventCommand.targetPlayerSelector.AddRange(targetPlayerSelector);
                    }
                    EditorState.NotifyListeners(PacketId.ProjectChanged, null);
                }
                return;
            }
            #endregion
            #region 發言
            if (eventCommand.type == 66)
            {
                ShowDialog(eventCommand, new EventCommandDialog_Say().ShowEditor(eventCommand));
                return;
            }
            #endregion
            #region 設置組別
            if (eventCommand.type == 67)
            {
                ShowDialog(eventCommand, new EventCommandDialog_SetTeamTag().Edit(eventCommand));
                return;
            }
            #endregion
            if (eventCommand.type == 71)
            {
                ShowDialog(eventCommand, new EventCommandDialog_SetItemLevel().EditItem(eventCommand));
                return;
            }
            if (eventCommand.type == 49)
            {
                ShowDialog(eventCommand, new EventCommandDialog_AddDamage().ShowDamageDialog(eventCommand));
                return;
            }
            #region 屏幕的黑暗程度
            if (eventCommand.type == 74)
            {
                ShowDialog(eventCommand, new EventCommandDialog_AmbientLight().EditCommand(eventCommand));
                return;
            }
            #endregion
            #region 快捷設定
            if (eventCommand.type == 78)
            {
                ShowDialog(eventCommand, new EventCommandDialog_SetQuickSlot().EditCommand(eventCommand));
                return;
            }
            #endregion
            #region 使用CUBE功能
            // Int prompt bounded to 0..int.MaxValue and seeded from GetString202 (0 if unset).
            if (eventCommand.type == 64)
            {
                int value = Helpers.GetArg(eventCommand, StringTable.GetString202(), 0);
                if (EditorState.PromptInt(Strings.EventTitle_UseCUBE, ref value, 0, int.MaxValue) == DialogResult.OK)
                {
                    Helpers.SetArg(eventCommand, StringTable.GetString202(), value);
                    EditorState.NotifyListeners(PacketId.ProjectChanged, null);
                }
                return;
            }
            #endregion
            #region 設定順位
            if (eventCommand.type == 80)
            {
                ShowDialog(eventCommand, new EventCommandDialog_SetRanking().EditRankingAssignment(eventCommand));
                return;
            }
            #endregion
            #region 顯示單次的得分者
            if (eventCommand.type == 81)
            {
                ShowDialog(eventCommand, new EventCommandDialog_ShowRankings().EditRanking(eventCommand));
                return;
            }
            #endregion
            #region 設定公會名次
            if (eventCommand.type == 94)
            {
                ShowDialog(eventCommand, new EventCommandDialog_SetClanRanking().EditCommand(eventCommand));
                return;
            }
            #endregion
            #region 顯示公會的得分者
            if (eventCommand.type == 95)
            {
                ShowDialog(eventCommand, new EventCommandDialog_ShowClanRankings().Edit(eventCommand));
                return;
            }
            #endregion
            #region 使用優惠券
            if (eventCommand.type == 93)
            {
                ShowDialog(eventCommand, new EventCommandDialog_UseCoupon().Edit(eventCommand));
                return;
            }
            #endregion
            #region 控制器
            if (eventCommand.type == 83)
            {
                ShowDialog(eventCommand, new EventCommandDialog_ShowController().EditCommand(eventCommand));
                return;
            }
            #endregion
            #region 顯示UI
            if (eventCommand.type == 87)
            {
                ShowDialog(eventCommand, new EventCommandDialog_ShowUI().Edit(eventCommand));
                return;
            }
            #endregion
            #region 設定選項
            if (eventCommand.type == 82)
            {
                ShowDialog(eventCommand, new EventCommandDialog_SetOptions().Edit(eventCommand));
                return;
            }
            #endregion
            #region 疲勞設置
            if (eventCommand.type == 86)
            {
                ShowDialog(eventCommand, new EventCommandDialog_Fatigue().ShowEditor(eventCommand));
                return;
            }
            #endregion
            #region 選擇道具
            if (eventCommand.type == 68)
            {
                ShowDialog(eventCommand, new EventCommandDialog_SelectItem().EditCommand(eventCommand));
                return;
            }
            #endregion
            #region 顯示倉庫
            if (eventCommand.type == 88)
            {
                ShowDialog(eventCommand, new EventCommandDialog_ShowStorage().EditCommand(eventCommand));
                return;
            }
            #endregion
            if (eventCommand.type == 89)
            {
                ShowDialog(eventCommand, new EventCommandDialog_SpawnPet().EditCommand(eventCommand));
                return;
            }
            // value2 is the integer, stored under GetString202, and value is the variable, stored
            // under GetString149. PromptIntOrVariable receives them by ref in that order.
            // button238_Click uses the same key pairing for new commands.
            if (eventCommand.type == 91)
            {
                IEnumerable<NameData<GameVariable>> variables = Project.instance.ProjectData.variables.Select(tmp0 => new NameData<GameVariable>(tmp0.name, tmp0));

                int value = Helpers.GetArg(eventCommand, StringTable.GetString149(), 0);
                int value2 = Helpers.GetArg(eventCommand, StringTable.GetString202(), 0);

                if (EditorState.PromptIntOrVariable(Strings.EventTitle_PetUnregister, Strings.TargetID, Strings.Integer, Strings.Variable, ref value2, 0, int.MaxValue, variables.ToList(), ref value) == DialogResult.OK)
                {
                    Helpers.SetArg(eventCommand, StringTable.GetString202(), value2);
                    Helpers.SetArg(eventCommand, StringTable.GetString149(), value);
                    EditorState.NotifyListeners(PacketId.ProjectChanged, null);
                }
                return;
            }
            if (eventCommand.type == 92)
            {
                ShowDialog(eventCommand, new EventCommandDialog_ChangePet().Edit(eventCommand));
                return;
            }
            #region 設定技能等級
            if (eventCommand.type == 96)
            {
                ShowDialog(eventCommand, new EventCommandDialog_SetSkillLevel().EditCommand(eventCommand));
                return;
            }
            #endregion
            // Types 98, 97 and 99 use dialogs that do not follow the EventCommandDialog_ naming.
            // The type 97 editor is taken from the AutoSave namespace.
            if (eventCommand.type == 98)
            {
                ShowDialog(eventCommand, new ValueSourceDialog().EditItem(eventCommand));
                return;
            }
            if (eventCommand.type == 97)
            {
                ShowDialog(eventCommand, new AutoSave.EventCommandDialog_SelectVariableItem().EditCommand(eventCommand));
                return;
            }
            #region 技能指令
            if (eventCommand.type == 99)
            {
                ShowDialog(eventCommand, new SkillCommandDialog().EditCommand(eventCommand));
                return;
            }
            #endregion
            #region 攝影机设定
            if (eventCommand.type == 103)
            {
                ShowDialog(eventCommand, new EventCommandDialog_CameraSettings().Edit(eventCommand));
                return;
            }
            #endregion
            // Last branch. Any type not matched above reaches the end of the method without a
            // change.
            if (eventCommand.type == 104)
            {
                ShowDialog(eventCommand, new EventCommandDialog_CameraFOV().ShowEditor(eventCommand));
                return;
            }
        }
        #endregion

        #region Events
        private void EventCommandDialog_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The button handlers below follow two patterns. Some pass the eventCommand field to a
        /// sub-dialog and insert whatever it returns. Others build a command here. In both cases a
        /// null result leaves the form open.
        /// </summary>
        private void tabFrequently_1_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_Chat().EditCommand(eventCommand));
        }

        private void tabFrequently_2_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_Teleport().EditCommand(eventCommand));
        }

        private void tabFrequently_5_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_SetVariable().Open(LoginStatus.Int, eventCommand));
        }

        private void tabFrequently_6_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_SetVariable().Open(LoginStatus.Number, eventCommand));
        }

        private void tabFrequently_7_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_SetVariable().Open(LoginStatus.Text, eventCommand));
        }

        private void tabFrequently_9_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_SetSelfSwitch().ShowEditor(eventCommand));
        }

        /// <summary>
        /// Inserts at Math.Max(0, index), so an index of -1 inserts at the front. The assignment
        /// inside the call also stores the command as the value ShowCommandEditor returns. Setting
        /// DialogResult to OK closes the modal form. A null command changes neither the list nor
        /// the form.
        /// </summary>
        private void ShowDialog(GameMapEventCommand eventCommand)
        {
            if (eventCommand != null)
            {
                commandList.Insert(Math.Max(0, index), this.eventCommand = eventCommand);
                EditorState.NotifyListeners(PacketId.ProjectChanged, null);
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Copies in place, so every holder of oldeventCommand sees the edit. The type is kept, and
        /// args and targetPlayerSelector are replaced as a whole rather than merged. Example: old
        /// args {A, B} and new args {C} end as {C}.
        /// </summary>
        private static void ShowDialog(GameMapEventCommand oldeventCommand, GameMapEventCommand neweventCommand)
        {
            if (neweventCommand != null)
            {
                oldeventCommand.args.Clear();
                oldeventCommand.args.AddRange(neweventCommand.args);
                oldeventCommand.targetPlayerSelector.Clear();
                oldeventCommand.targetPlayerSelector.AddRange(neweventCommand.targetPlayerSelector);
                EditorState.NotifyListeners(PacketId.ProjectChanged, null);
            }
        }

        /// <summary>
        /// Commands with no settings are inserted with only a type. Types 27, 8, 9, 53, 26, 11, 77,
        /// 59, 76, 90 and 100 are built the same way below, as are types 38 and 40 in
        /// Command38_Click and Command40_Click.
        /// </summary>
        private void tabFrequently_13_Click(object sender, EventArgs e)
        {
            ShowDialog(new GameMapEventCommand(){type = 28});
        }

        private void tabFrequently_15_Click(object sender, EventArgs e)
        {
            ShowDialog(new GameMapEventCommand(){type = 27});
        }

        /// <summary>
        /// A new position starts the picker at -1, -1, whereas the EditCommand type 20 branch
        /// starts from the stored values or 0. The picked X and Y are the only args set.
        /// </summary>
        private void TeleportToPosition_Click(object sender, EventArgs e)
        {
            var coordinate = new EventTeleportDIalog().ShowAt(Project.instance.selectedMap.Id, -1, -1, Project.instance.selectedMap.Id);
            if (coordinate != null)
            {
                var c = new GameMapEventCommand() { type = 20 };
                Helpers.SetArg(c, StringTable.GetString216(), coordinate.Value.Value.X);
                Helpers.SetArg(c, StringTable.GetString217(), coordinate.Value.Value.Y);
                ShowDialog(c);
            }
        }

        private void tabFrequently_17_Click(object sender, EventArgs e)
        {
            ShowDialog(new GameMapEventCommand(){type = 8});
        }

        private void Command9_Click(object sender, EventArgs e)
        {
            ShowDialog(new GameMapEventCommand(){type = 9});
        }

        /// <summary>
        /// The prompt starts empty. The trimmed text becomes the only arg, and blank or
        /// whitespace-only input inserts nothing.
        /// </summary>
        private void Label_Click(object sender, EventArgs e)
        {
            string text = null;
            if (EditorState.PromptText(Strings.EventTitle_Label, ref text) == DialogResult.OK && !string.IsNullOrEmpty(text.Trim()))
            {
                var c = new GameMapEventCommand() { type = 13 };
                Helpers.SetArg(c, StringTable.GetString230(), text.Trim());
                ShowDialog(c);
            }
        }

        private void GotoLabel_Click(object sender, EventArgs e)
        {
            string text = null;
            if (EditorState.PromptText(Strings.EventTitle_GotoLabel, ref text) == DialogResult.OK && !string.IsNullOrEmpty(text.Trim()))
            {
                var c = new GameMapEventCommand() { type = 14 };
                Helpers.SetArg(c, StringTable.GetString230(), text.Trim());
                ShowDialog(c);
            }
        }

        private void SetTimer_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_SetTimer().EditItem(eventCommand));
        }

        /// <summary>
        /// Inserts type 38 with no args, while SetBgm_Click creates the same type carrying a name
        /// and a float.
        /// </summary>
        private void Command38_Click(object sender, EventArgs e)
        {
            ShowDialog(new GameMapEventCommand(){type = 38});
        }

        private void Command40_Click(object sender, EventArgs e)
        {
            ShowDialog(new GameMapEventCommand(){type = 40});
        }

        /// <summary>
        /// A new sound starts the picker with no name and 1f, while editing an existing type 38
        /// falls back to 0f. The command returned by each SetArg call is the one passed on, so the
        /// name and the float land on the command that is inserted.
        /// </summary>
        private void SetBgm_Click(object sender, EventArgs e)
        {
            KeyValuePair<string, float>? kv = new SetSoundDialog().PickSound(StringTable.BgmCategory(), null, 1f, true);
            if (kv != null)
            {
                GameMapEventCommand c = Helpers.SetArg(new GameMapEventCommand() { type = 38 }, StringTable.GetString231(), kv.Value.Key);
                ShowDialog(Helpers.SetArg(c, StringTable.GetString232(), kv.Value.Value));
            }
        }

        /// <summary>
        /// Same as SetBgm_Click, for MeCategory, type 40 and the GetString233 name key.
        /// </summary>
        private void SetMe_Click(object sender, EventArgs e)
        {
            KeyValuePair<string, float>? kv = new SetSoundDialog().PickSound(StringTable.MeCategory(), null, 1f, true);
            if (kv != null)
            {
                GameMapEventCommand c = Helpers.SetArg(new GameMapEventCommand() { type = 40 }, StringTable.GetString233(), kv.Value.Key);
                ShowDialog(Helpers.SetArg(c, StringTable.GetString232(), kv.Value.Value));
            }
        }

        /// <summary>
        /// Same as SetBgm_Click, for SeCategory, type 44 and SeNameKey.
        /// </summary>
        private void SetSe_Click(object sender, EventArgs e)
        {
            KeyValuePair<string, float>? kv = new SetSoundDialog().PickSound(StringTable.SeCategory(), null, 1f, true);
            if (kv != null)
            {
                GameMapEventCommand c = Helpers.SetArg(new GameMapEventCommand() { type = 44 }, StringTable.SeNameKey(), kv.Value.Key);
                ShowDialog(Helpers.SetArg(c, StringTable.GetString232(), kv.Value.Value));
            }
        }

        /// <summary>
        /// Same as SetBgm_Click, for FgmCategory, type 45 and FgmNameKey.
        /// </summary>
        private void SetFgm_Click(object sender, EventArgs e)
        {
            KeyValuePair<string, float>? kv = new SetSoundDialog().PickSound(StringTable.FgmCategory(), null, 1f, true);
            if (kv != null)
            {
                GameMapEventCommand c = Helpers.SetArg(new GameMapEventCommand() { type = 45 }, StringTable.FgmNameKey(), kv.Value.Key);
                ShowDialog(Helpers.SetArg(c, StringTable.GetString232(), kv.Value.Value));
            }
        }

        private void ShowNumberInput_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_ShowNumberInput().Edit(eventCommand));
        }

        private void Script_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_Script().Edit(eventCommand, false));
        }

        private void Command53_Click(object sender, EventArgs e)
        {
            ShowDialog(new GameMapEventCommand(){type = 53});
        }

        private void Shake_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_Shake().ShowCommand(eventCommand));
        }

        private void Flash_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_Flash().ShowColorEditor(eventCommand));
        }

        private void If_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_If().ShowEventCommand(eventCommand, IsCommand));
        }

        private void tabFrequently_10_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_ShowPicture().ShowPictureDialog(eventCommand));
        }

        private void tabFrequently_11_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_MovePicture().EditMovePicture(eventCommand));
        }

        private void tabFrequently_23_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_RotatePicture().Edit(eventCommand));
        }

        /// <summary>
        /// Starts at 0 and is limited to 0..100, the same bounds as the EditCommand type 36 branch.
        /// </summary>
        private void tabFrequently_24_Click(object sender, EventArgs e)
        {
            int value = 0;
            if (EditorState.PromptInt(Strings.EventTitle_HidePicture, ref value, 0, 100) == DialogResult.OK)
            {
                var c = new GameMapEventCommand() { type = 36 };
                Helpers.SetArg(c, StringTable.TransparentKey(), value);
                ShowDialog(c);
            }
        }

        private void tabFrequently_26_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_MovePath().EditCommand(eventCommand, true));
        }

        private void tabFrequently_27_Click(object sender, EventArgs e)
        {
            ShowDialog(new GameMapEventCommand(){type = 26});
        }

        private void tabFrequently_28_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_Tone().EditCommand(eventCommand));
        }

        /// <summary>
        /// Starts at 0 and is bounded to 0..2048. Example: entering 2.5 inserts a type 5 command
        /// whose GetString227 arg is 2.5.
        /// </summary>
        private void tabFrequently_29_Click(object sender, EventArgs e)
        {
            float value = 0;
            if (EditorState.PromptFloat(Strings.EventTItle_Wait, ref value, 0f, 2048f) == DialogResult.OK)
            {
                var c = new GameMapEventCommand() { type = 5 };
                Helpers.SetArg(c, StringTable.GetString227(), value);
                ShowDialog(c);
            }
        }

        private void tabFrequently_7_Click_1(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_Comment().EditCommand(eventCommand));
        }

        private void tabFrequently_31_Click(object sender, EventArgs e)
        {
            ShowDialog(new GameMapEventCommand(){type = 11});
        }

        /// <summary>
        /// Same prompt as the EditCommand type 12 branch, but it starts at 0 and inserts a new type
        /// 12 command holding the chosen int.
        /// </summary>
        private void CommonEvent_Click(object sender, EventArgs e)
        {
            IEnumerable<CommonEvent> values = Project.instance.ProjectData.commonEvents;
            IEnumerable<NameData<CommonEvent>> dataSource = values.Select(tmp0 => new NameData<CommonEvent>(tmp0.name, tmp0));

            int value = 0;
            if (EditorState.PromptComboBox(Strings.EventTitle_CommonEvent, dataSource.ToList(), ref value) == DialogResult.OK)
            {
                ShowDialog(Helpers.SetArg(new GameMapEventCommand() { type = 12 }, StringTable.GetString219(), value));
            }
        }

        private void tabFrequently_37_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_Shop().ShowCommand(eventCommand));
        }

        private void Command77_Click(object sender, EventArgs e)
        {
            ShowDialog(new GameMapEventCommand(){type = 77});
        }

        /// <summary>
        /// Wired to buttonSetCharacter. It builds a type 56 command the same way as the EditCommand
        /// branch for 56, but starts with 0 for both values and an empty target list.
        /// </summary>
        private void AddItem_Click(object sender, EventArgs e)
        {
            List<int> targetPlayerSelector = new List<int>();
            IEnumerable<NameData<GameCharacter>> characters = Project.instance.ProjectData.characters.Select(tmp0 => new NameData<GameCharacter>(tmp0.name, tmp0));
            IEnumerable<NameData<GameVariable>> variables = Project.instance.ProjectData.variables.Select(tmp0 => new NameData<GameVariable>(tmp0.name, tmp0));

            int value = 0;
            int value2 = 0;

            if (EditorState.PromptCharacterVariable(Strings.EventTitle_SetCharacter, Strings.TargetID, Strings.Character, Strings.Variable, ref value, characters.ToList(), variables.ToList(), ref value2, ref targetPlayerSelector) == DialogResult.OK)
            {
                var c = new GameMapEventCommand() { type = 56 };
                Helpers.SetArg(c, StringTable.GetString261(), value);
                Helpers.SetArg(c, StringTable.GetString149(), value2);
                if (targetPlayerSelector != null)
                {
                    c.targetPlayerSelector.Clear();
                    c.targetPlayerSelector.AddRange(targetPlayerSelector);
                }
                ShowDialog(c);
            }
        }

        private void tabFrequently_64_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_SetJob().EditCommand(eventCommand));
        }

        private void tabFrequently_8_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_AddItem(true).Edit(eventCommand));
        }

        private void tabFrequently_32_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_AddItem(false).Edit(eventCommand));
        }

        private void tabFrequently_65_Click(object sender, EventArgs e)
        {
            ShowDialog(new GameMapEventCommand(){type = 59});
        }

        private void tabFrequently_67_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_AddSkill().Edit(eventCommand));
        }

        private void tabFrequently_89_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_ShowEmoticon().Edit(eventCommand));
        }

        private void tabFrequently_90_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_SpawnMonster().EditCommand(eventCommand));
        }

        private void tabFrequently_11_Click_1(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_AddGoldMoney(true).Edit(eventCommand));
        }

        private void tabFrequently_23_Click_1(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_AddGoldMoney(false).Edit(eventCommand));
        }

        private void tabFrequently_9_Click_1(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_Selection().EditItem(eventCommand));
        }

        private void tabFrequently_13_Click_1(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_ShowAnimation().EditShowAnimation(eventCommand));
        }

        /// <summary>
        /// Opens the resource picker for the sprite resource type. After OK it reads the chosen id
        /// from the static ResourceManagerDialog.PickedId, so the read has to follow the dialog
        /// directly.
        /// </summary>
        private void tabFrequently_27_Click_1(object sender, EventArgs e)
        {
            if (new ResourceManagerDialog(true, StringTable.SpriteResourceType(), null).ShowDialog() == DialogResult.OK)
            {
                var c = new GameMapEventCommand() { type = 55 };
                Helpers.SetArg(c, StringTable.GetString238(), ResourceManagerDialog.PickedId);
                ShowDialog(c);
            }
        }

        private void tabFrequently_33_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_SetFog().ShowEditor(eventCommand));
        }

        /// <summary>
        /// Same bounds as the EditCommand type 64 branch, but it starts at 0.
        /// </summary>
        private void tabFrequently_75_Click(object sender, EventArgs e)
        {
            int value = 0;
            if (EditorState.PromptInt(Strings.EventTitle_UseCUBE, ref value, 0, int.MaxValue) == DialogResult.OK)
            {
                ShowDialog(Helpers.SetArg(new GameMapEventCommand() { type = 64 }, StringTable.GetString202(), value));
            }
        }

        private void tabFrequently_76_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_Say().ShowEditor(eventCommand));
        }

        private void tabFrequently_106_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_SetTeamTag().Edit(eventCommand));
        }

        private void tabFrequently_124_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_SetItemLevel().EditItem(eventCommand));
        }

        private void ShowCenterLabel_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_ShowCenterLabel().Edit(eventCommand));
        }

        private void themeSetting_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_SetHomePosition().EditCommand(eventCommand));
        }

        /// <summary>
        /// Starts with skill value 0 and an empty target list. A null list from the prompt leaves
        /// the new command's own list as constructed.
        /// </summary>
        private void RemoveSkill_Click(object sender, EventArgs e)
        {
            IEnumerable<NameData<GameSkill>> skillList = Project.instance.ProjectData.skills.Select(tmp0 => new NameData<GameSkill>(tmp0.name, tmp0));
            int value = 0;
            List<int> list = new List<int>();

            if (EditorState.PromptComboBoxWithTargets(Strings.EventTitle_RemoveSkill, skillList.ToList(), ref value, ref list) == DialogResult.OK)
            {
                var c = new GameMapEventCommand() { type = 73 };
                Helpers.SetArg(c, StringTable.GetString224(), value);
                if (list != null)
                {
                    c.targetPlayerSelector.Clear();
                    c.targetPlayerSelector.AddRange(list);
                }
                ShowDialog(c);
            }
        }

        private void tabFrequently_52_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_AddDamage().ShowDamageDialog(eventCommand));
        }

        private void tabFrequently_81_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_AmbientLight().EditCommand(eventCommand));
        }

        private void button161_Click(object sender, EventArgs e)
        {
            ShowDialog(new GameMapEventCommand() { type = 76 });
        }

        private void button13_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_SetQuickSlot().EditCommand(eventCommand));
        }

        private void tabFrequently_95_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_AddEXP(true).ShowExpDialog(eventCommand));
        }

        private void tabFrequently_35_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_AddEXP(false).ShowExpDialog(eventCommand));
        }

        private void tabFrequently_108_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_SetRanking().EditRankingAssignment(eventCommand));
        }

        private void tabFrequently_130_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_ShowRankings().EditRanking(eventCommand));
        }

        private void button120_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_SetClanRanking().EditCommand(eventCommand));
        }

        private void tabFrequently_157_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_ShowClanRankings().Edit(eventCommand));
        }

        private void tabFrequently_185_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_ShowController().EditCommand(eventCommand));
        }

        private void tabFrequently_192_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_ShowUI().Edit(eventCommand));
        }

        private void tabFrequently_197_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_SetOptions().Edit(eventCommand));
        }

        private void tabFrequently_215_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_SetWeather().ShowCommand(eventCommand));
        }

        private void button179_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_Fatigue().ShowEditor(eventCommand));
        }

        private void tabFrequently_125_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_SelectItem().EditCommand(eventCommand));
        }

        private void tabFrequently_162_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_ShowStorage().EditCommand(eventCommand));
        }

        private void tabFrequently_170_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_SpawnPet().EditCommand(eventCommand));
        }

        private void button224_Click(object sender, EventArgs e)
        {
            ShowDialog(new GameMapEventCommand(){type = 90});
        }

        /// <summary>
        /// Starts both values at 0. The int goes under GetString202 and the variable under
        /// GetString149, matching the EditCommand type 91 branch.
        /// </summary>
        private void button238_Click(object sender, EventArgs e)
        {
            IEnumerable<NameData<GameVariable>> variables = Project.instance.ProjectData.variables.Select(tmp0 => new NameData<GameVariable>(tmp0.name, tmp0));

            int value = 0;
            int value2 = 0;

            if (EditorState.PromptIntOrVariable(Strings.EventTitle_PetUnregister, Strings.TargetID, Strings.Integer, Strings.Variable, ref value2, 0, int.MaxValue, variables.ToList(), ref value) == DialogResult.OK)
            {
                var c = new GameMapEventCommand() { type = 91 };
                Helpers.SetArg(c, StringTable.GetString202(), value2);
                Helpers.SetArg(c, StringTable.GetString149(), value);
                ShowDialog(c);
            }
        }

        private void tabFrequently_193_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_ChangePet().Edit(eventCommand));
        }

        private void tabFrequently_158_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_UseCoupon().Edit(eventCommand));
        }

        private void tabFrequently_200_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_SetSkillLevel().EditCommand(eventCommand));
        }

        private void tabFrequently_237_Click(object sender, EventArgs e)
        {
            ShowDialog(new ValueSourceDialog().EditItem(eventCommand));
        }

        private void tabFrequently_234_Click(object sender, EventArgs e)
        {
            ShowDialog(new AutoSave.EventCommandDialog_SelectVariableItem().EditCommand(eventCommand));
        }

        private void tabFrequently_250_Click(object sender, EventArgs e)
        {
            ShowDialog(new SkillCommandDialog().EditCommand(eventCommand));
        }

        private void tabFrequently_259_Click(object sender, EventArgs e)
        {
            ShowDialog(new GameMapEventCommand(){type = 100});
        }

        private void tabFrequently_269_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_CameraSettings().Edit(eventCommand));
        }

        /// <summary>
        /// Rebuilds the results on every change. The old proxies are cleared, then each collected
        /// button whose text contains the query gets a 184 by 30 proxy. String.Contains compares
        /// ordinally and case-sensitively, so the query "Set" matches text containing "Set" but not
        /// text containing only "set".
        /// </summary>
        private void textBox_find_TextChanged(object sender, EventArgs e)
        {
            // Clearing comes first, so an empty query leaves the results panel empty.
            flowLayoutPanel35.Controls.Clear();

            if (string.IsNullOrEmpty(textBox_find.Text))
            {
                return;
            }

            foreach (var btn in allbtns)
            {
                if (btn.Text.Contains(textBox_find.Text))
                {
                    // A local function per match. Since C# 5 each foreach iteration has its own
                    // btn, so every proxy refers to its own original button.
                    void Click(object s, EventArgs ev)
                    {
                        // Each original sits in a FlowLayoutPanel inside a TabPage, hence the two
                        // Parent steps. Selecting that tab first makes the original visible, and
                        // Button.PerformClick raises Click only when the button can be selected.
                        var tabpage = btn.Parent.Parent as TabPage;
                        tableLayoutPanel1.SelectedTab = tabpage;
                        // Runs the original's Click handler, so the command is built and inserted
                        // exactly as from its own tab, closing the form on success.
                        btn.PerformClick();
                    }
                    var findbtn = new Button { Size = new System.Drawing.Size(buttonWidth, buttonHeight), Text = btn.Text };
                    findbtn.Click += Click;
                    // Moving the pointer onto a proxy takes focus from the search box and writes
                    // lastText back into the box.
                    findbtn.MouseEnter += (s, ev) =>
                    {
                        findbtn.Focus();
                        textBox_find.Text = lastText;
                    };
                    flowLayoutPanel35.Controls.Add(findbtn);
                }
            }
            // Recorded after the loop, so lastText always holds the query that the current proxies
            // were built from.
            lastText = textBox_find.Text;
        }

        /// <summary>
        /// Entering the search box switches to the find page so that results are visible. If no tab
        /// is selected, the null-conditional yields null, which does not equal false, so nothing is
        /// switched.
        /// </summary>
        private void textBox_find_Enter(object sender, EventArgs e)
        {
            if (tableLayoutPanel1.SelectedTab?.Name.Equals(StringTable.FindPageName()) == false)
            {
                tableLayoutPanel1.SelectedTab = tableLayoutPanel1.TabPages[StringTable.FindPageName()];
            }
        }

        private void textBox_find_Leave(object sender, EventArgs e)
        {
        }

        private void flowLayoutPanel35_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void tabFrequently_272_Click(object sender, EventArgs e)
        {
            ShowDialog(new EventCommandDialog_CameraFOV().ShowEditor(eventCommand));
        }
        #endregion

        #region Designer
        /// <summary>
        /// Designer container for non-control components, disposed together with the form.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Disposes components only on explicit disposal, when disposing is true. base.Dispose then
        /// releases the form and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds six tab pages: five of command buttons, each held in a FlowLayoutPanel, and the
        /// find page holding the results panel. Each command button's Click is wired to one handler
        /// above, and ApplyResources fills localized properties keyed by the names from
        /// StringTable. Layout is suspended on all containers while children are added and resumed
        /// at the end with a single PerformLayout. buttonCancel carries DialogResult.Cancel and is
        /// the form's CancelButton, so Escape or a click on it makes ShowCommandEditor return null.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EventCommandDialog));
            this.tableLayoutPanel1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.buttonChat = new Button();
            this.buttonSelection = new Button();
            this.buttonTeleport = new Button();
            this.buttonSetVariableInt = new Button();
            this.buttonSetVariableText = new Button();
            this.buttonSetVariableNumber = new Button();
            this.buttonSetSelfSwitch = new Button();
            this.buttonCommand28 = new Button();
            this.buttonCommand27 = new Button();
            this.buttonTeleportToPosition = new Button();
            this.buttonCommand8 = new Button();
            this.buttonCommand9 = new Button();
            this.buttonCommand53 = new Button();
            this.buttonLabel = new Button();
            this.buttonGotoLabel = new Button();
            this.buttonSetTimer = new Button();
            this.buttonSetBgm = new Button();
            this.buttonSetMe = new Button();
            this.buttonSetSe = new Button();
            this.buttonSetFgm = new Button();
            this.buttonCommand38 = new Button();
            this.buttonCommand40 = new Button();
            this.tabPage2 = new TabPage();
            this.flowLayoutPanel2 = new FlowLayoutPanel();
            this.buttonSpawnMonster = new Button();
            this.buttonShake = new Button();
            this.buttonFlash = new Button();
            this.buttonIf = new Button();
            this.buttonShowPicture = new Button();
            this.buttonMovePicture = new Button();
            this.buttonRotatePicture = new Button();
            this.buttonHidePicture = new Button();
            this.buttonMovePath = new Button();
            this.buttonCommand26 = new Button();
            this.buttonTone = new Button();
            this.buttonWait = new Button();
            this.buttonCommand11 = new Button();
            this.buttonShop = new Button();
            this.buttonCommand77 = new Button();
            this.buttonSetCharacter = new Button();
            this.buttonCommonEvent = new Button();
            this.buttonAddGold = new Button();
            this.buttonAddItem = new Button();
            this.buttonLoseGold = new Button();
            this.buttonLoseItem = new Button();
            this.buttonAddExp = new Button();
            this.tabPage3 = new TabPage();
            this.flowLayoutPanel3 = new FlowLayoutPanel();
            this.buttonLoseExp = new Button();
            this.buttonAddSkill = new Button();
            this.buttonRemoveSkill = new Button();
            this.buttonSetJob = new Button();
            this.buttonShowAnimation = new Button();
            this.buttonSetFog = new Button();
            this.buttonShowSprite = new Button();
            this.buttonCommand59 = new Button();
            this.buttonUseCube = new Button();
            this.buttonScript = new Button();
            this.buttonShowEmoticon = new Button();
            this.buttonSay = new Button();
            this.buttonSetTeamTag = new Button();
            this.buttonShowCenterLabel = new Button();
            this.buttonSetHomePosition = new Button();
            this.buttonAddDamage = new Button();
            this.buttonAmbientLight = new Button();
            this.buttonCommand76 = new Button();
            this.buttonSetQuickSlot = new Button();
            this.buttonComment = new Button();
            this.buttonSetRanking = new Button();
            this.buttonShowRankings = new Button();
            this.tabPage4 = new TabPage();
            this.flowLayoutPanel4 = new FlowLayoutPanel();
            this.buttonSelectItem = new Button();
            this.buttonSetItemLevel = new Button();
            this.buttonSetOptions = new Button();
            this.buttonShowNumberInput = new Button();
            this.buttonShowController = new Button();
            this.buttonShowUI = new Button();
            this.buttonSetWeather = new Button();
            this.buttonFatigue = new Button();
            this.buttonShowStorage = new Button();
            this.buttonSpawnPet = new Button();
            this.buttonCommand90 = new Button();
            this.buttonPetUnregister = new Button();
            this.buttonChangePet = new Button();
            this.buttonSetClanRanking = new Button();
            this.buttonShowClanRankings = new Button();
            this.buttonUseCoupon = new Button();
            this.buttonSetSkillLevel = new Button();
            this.buttonValueSource = new Button();
            this.buttonSelectVariableItem = new Button();
            this.buttonSkillCommand = new Button();
            this.buttonCommand100 = new Button();
            this.buttonCameraSettings = new Button();
            this.tabPage5 = new TabPage();
            this.buttonCameraFov = new Button();
            this.tabPageFind = new TabPage();
            this.flowLayoutPanel35 = new FlowLayoutPanel();
            this.buttonCancel = new Button();
            this.textBox_find = new TextBox();
            this.labelFind = new Label();
            this.flowLayoutPanel5 = new FlowLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.flowLayoutPanel4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPageFind.SuspendLayout();
            this.flowLayoutPanel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Controls.Add(this.tabPage1);
            this.tableLayoutPanel1.Controls.Add(this.tabPage2);
            this.tableLayoutPanel1.Controls.Add(this.tabPage3);
            this.tableLayoutPanel1.Controls.Add(this.tabPage4);
            this.tableLayoutPanel1.Controls.Add(this.tabPage5);
            this.tableLayoutPanel1.Controls.Add(this.tabPageFind);
            resources.ApplyResources(this.tableLayoutPanel1, StringTable.CommandTabsName());
            this.tableLayoutPanel1.Name = StringTable.CommandTabsName();
            this.tableLayoutPanel1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.flowLayoutPanel1);
            resources.ApplyResources(this.tabPage1, StringTable.Page1Name());
            this.tabPage1.Name = StringTable.Page1Name();
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.buttonChat);
            this.flowLayoutPanel1.Controls.Add(this.buttonSelection);
            this.flowLayoutPanel1.Controls.Add(this.buttonTeleport);
            this.flowLayoutPanel1.Controls.Add(this.buttonSetVariableInt);
            this.flowLayoutPanel1.Controls.Add(this.buttonSetVariableText);
            this.flowLayoutPanel1.Controls.Add(this.buttonSetVariableNumber);
            this.flowLayoutPanel1.Controls.Add(this.buttonSetSelfSwitch);
            this.flowLayoutPanel1.Controls.Add(this.buttonCommand28);
            this.flowLayoutPanel1.Controls.Add(this.buttonCommand27);
            this.flowLayoutPanel1.Controls.Add(this.buttonTeleportToPosition);
            this.flowLayoutPanel1.Controls.Add(this.buttonCommand8);
            this.flowLayoutPanel1.Controls.Add(this.buttonCommand9);
            this.flowLayoutPanel1.Controls.Add(this.buttonCommand53);
            this.flowLayoutPanel1.Controls.Add(this.buttonLabel);
            this.flowLayoutPanel1.Controls.Add(this.buttonGotoLabel);
            this.flowLayoutPanel1.Controls.Add(this.buttonSetTimer);
            this.flowLayoutPanel1.Controls.Add(this.buttonSetBgm);
            this.flowLayoutPanel1.Controls.Add(this.buttonSetMe);
            this.flowLayoutPanel1.Controls.Add(this.buttonSetSe);
            this.flowLayoutPanel1.Controls.Add(this.buttonSetFgm);
            this.flowLayoutPanel1.Controls.Add(this.buttonCommand38);
            this.flowLayoutPanel1.Controls.Add(this.buttonCommand40);
            resources.ApplyResources(this.flowLayoutPanel1, StringTable.Panel1Name());
            this.flowLayoutPanel1.Name = StringTable.Panel1Name();
            // 
            // buttonChat
            // 
            resources.ApplyResources(this.buttonChat, StringTable.ChatButtonName());
            this.buttonChat.Name = StringTable.ChatButtonName();
            this.buttonChat.UseVisualStyleBackColor = true;
            this.buttonChat.Click += new EventHandler(this.tabFrequently_1_Click);
            // 
            // buttonSelection
            // 
            resources.ApplyResources(this.buttonSelection, StringTable.SelectionButtonName());
            this.buttonSelection.Name = StringTable.SelectionButtonName();
            this.buttonSelection.UseVisualStyleBackColor = true;
            this.buttonSelection.Click += new EventHandler(this.tabFrequently_9_Click_1);
            // 
            // buttonTeleport
            // 
            resources.ApplyResources(this.buttonTeleport, StringTable.TeleportButtonName());
            this.buttonTeleport.Name = StringTable.TeleportButtonName();
            this.buttonTeleport.UseVisualStyleBackColor = true;
            this.buttonTeleport.Click += new EventHandler(this.tabFrequently_2_Click);
            // 
            // buttonSetVariableInt
            // 
            resources.ApplyResources(this.buttonSetVariableInt, StringTable.SetIntVariableButtonName());
            this.buttonSetVariableInt.Name = StringTable.SetIntVariableButtonName();
            this.buttonSetVariableInt.UseVisualStyleBackColor = true;
            this.buttonSetVariableInt.Click += new EventHandler(this.tabFrequently_5_Click);
            // 
            // buttonSetVariableText
            // 
            resources.ApplyResources(this.buttonSetVariableText, StringTable.SetTextVariableButtonName());
            this.buttonSetVariableText.Name = StringTable.SetTextVariableButtonName();
            this.buttonSetVariableText.UseVisualStyleBackColor = true;
            this.buttonSetVariableText.Click += new EventHandler(this.tabFrequently_7_Click);
            // 
            // buttonSetVariableNumber
            // 
            resources.ApplyResources(this.buttonSetVariableNumber, StringTable.SetNumberVariableButtonName());
            this.buttonSetVariableNumber.Name = StringTable.SetNumberVariableButtonName();
            this.buttonSetVariableNumber.UseVisualStyleBackColor = true;
            this.buttonSetVariableNumber.Click += new EventHandler(this.tabFrequently_6_Click);
            // 
            // buttonSetSelfSwitch
            // 
            resources.ApplyResources(this.buttonSetSelfSwitch, StringTable.SetSelfSwitchButtonName());
            this.buttonSetSelfSwitch.Name = StringTable.SetSelfSwitchButtonName();
            this.buttonSetSelfSwitch.UseVisualStyleBackColor = true;
            this.buttonSetSelfSwitch.Click += new EventHandler(this.tabFrequently_9_Click);
            // 
            // buttonCommand28
            // 
            resources.ApplyResources(this.buttonCommand28, StringTable.Command28ButtonName());
            this.buttonCommand28.Name = StringTable.Command28ButtonName();
            this.buttonCommand28.UseVisualStyleBackColor = true;
            this.buttonCommand28.Click += new EventHandler(this.tabFrequently_13_Click);
            // 
            // buttonCommand27
            // 
            resources.ApplyResources(this.buttonCommand27, StringTable.Command27ButtonName());
            this.buttonCommand27.Name = StringTable.Command27ButtonName();
            this.buttonCommand27.UseVisualStyleBackColor = true;
            this.buttonCommand27.Click += new EventHandler(this.tabFrequently_15_Click);
            // 
            // buttonTeleportToPosition
            // 
            resources.ApplyResources(this.buttonTeleportToPosition, StringTable.TeleportToPositionButtonName());
            this.buttonTeleportToPosition.Name = StringTable.TeleportToPositionButtonName();
            this.buttonTeleportToPosition.UseVisualStyleBackColor = true;
            this.buttonTeleportToPosition.Click += new EventHandler(this.TeleportToPosition_Click);
            // 
            // buttonCommand8
            // 
            resources.ApplyResources(this.buttonCommand8, StringTable.Command8ButtonName());
            this.buttonCommand8.Name = StringTable.Command8ButtonName();
            this.buttonCommand8.UseVisualStyleBackColor = true;
            this.buttonCommand8.Click += new EventHandler(this.tabFrequently_17_Click);
            // 
            // buttonCommand9
            // 
            resources.ApplyResources(this.buttonCommand9, StringTable.Command9ButtonName());
            this.buttonCommand9.Name = StringTable.Command9ButtonName();
            this.buttonCommand9.UseVisualStyleBackColor = true;
            this.buttonCommand9.Click += new EventHandler(this.Command9_Click);
            // 
            // buttonCommand53
            // 
            resources.ApplyResources(this.buttonCommand53, StringTable.Command53ButtonName());
            this.buttonCommand53.Name = StringTable.Command53ButtonName();
            this.buttonCommand53.UseVisualStyleBackColor = true;
            this.buttonCommand53.Click += new EventHandler(this.Command53_Click);
            // 
            // buttonLabel
            // 
            resources.ApplyResources(this.buttonLabel, StringTable.LabelButtonName());
            this.buttonLabel.Name = StringTable.LabelButtonName();
            this.buttonLabel.UseVisualStyleBackColor = true;
            this.buttonLabel.Click += new EventHandler(this.Label_Click);
            // 
            // buttonGotoLabel
            // 
            resources.ApplyResources(this.buttonGotoLabel, StringTable.GotoLabelButtonName());
            this.buttonGotoLabel.Name = StringTable.GotoLabelButtonName();
            this.buttonGotoLabel.UseVisualStyleBackColor = true;
            this.buttonGotoLabel.Click += new EventHandler(this.GotoLabel_Click);
            // 
            // buttonSetTimer
            // 
            resources.ApplyResources(this.buttonSetTimer, StringTable.SetTimerButtonName());
            this.buttonSetTimer.Name = StringTable.SetTimerButtonName();
            this.buttonSetTimer.UseVisualStyleBackColor = true;
            this.buttonSetTimer.Click += new EventHandler(this.SetTimer_Click);
            // 
            // buttonSetBgm
            // 
            resources.ApplyResources(this.buttonSetBgm, StringTable.SetBgmButtonName());
            this.buttonSetBgm.Name = StringTable.SetBgmButtonName();
            this.buttonSetBgm.UseVisualStyleBackColor = true;
            this.buttonSetBgm.Click += new EventHandler(this.SetBgm_Click);
            // 
            // buttonSetMe
            // 
            resources.ApplyResources(this.buttonSetMe, StringTable.SetMeButtonName());
            this.buttonSetMe.Name = StringTable.SetMeButtonName();
            this.buttonSetMe.UseVisualStyleBackColor = true;
            this.buttonSetMe.Click += new EventHandler(this.SetMe_Click);
            // 
            // buttonSetSe
            // 
            resources.ApplyResources(this.buttonSetSe, StringTable.SetSeButtonName());
            this.buttonSetSe.Name = StringTable.SetSeButtonName();
            this.buttonSetSe.UseVisualStyleBackColor = true;
            this.buttonSetSe.Click += new EventHandler(this.SetSe_Click);
            // 
            // buttonSetFgm
            // 
            resources.ApplyResources(this.buttonSetFgm, StringTable.SetFgmButtonName());
            this.buttonSetFgm.Name = StringTable.SetFgmButtonName();
            this.buttonSetFgm.UseVisualStyleBackColor = true;
            this.buttonSetFgm.Click += new EventHandler(this.SetFgm_Click);
            // 
            // buttonCommand38
            // 
            resources.ApplyResources(this.buttonCommand38, StringTable.Command38ButtonName());
            this.buttonCommand38.Name = StringTable.Command38ButtonName();
            this.buttonCommand38.UseVisualStyleBackColor = true;
            this.buttonCommand38.Click += new EventHandler(this.Command38_Click);
            // 
            // buttonCommand40
            // 
            resources.ApplyResources(this.buttonCommand40, StringTable.Command40ButtonName());
            this.buttonCommand40.Name = StringTable.Command40ButtonName();
            this.buttonCommand40.UseVisualStyleBackColor = true;
            this.buttonCommand40.Click += new EventHandler(this.Command40_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.flowLayoutPanel2);
            resources.ApplyResources(this.tabPage2, StringTable.Page2Name());
            this.tabPage2.Name = StringTable.Page2Name();
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.buttonSpawnMonster);
            this.flowLayoutPanel2.Controls.Add(this.buttonShake);
            this.flowLayoutPanel2.Controls.Add(this.buttonFlash);
            this.flowLayoutPanel2.Controls.Add(this.buttonIf);
            this.flowLayoutPanel2.Controls.Add(this.buttonShowPicture);
            this.flowLayoutPanel2.Controls.Add(this.buttonMovePicture);
            this.flowLayoutPanel2.Controls.Add(this.buttonRotatePicture);
            this.flowLayoutPanel2.Controls.Add(this.buttonHidePicture);
            this.flowLayoutPanel2.Controls.Add(this.buttonMovePath);
            this.flowLayoutPanel2.Controls.Add(this.buttonCommand26);
            this.flowLayoutPanel2.Controls.Add(this.buttonTone);
            this.flowLayoutPanel2.Controls.Add(this.buttonWait);
            this.flowLayoutPanel2.Controls.Add(this.buttonCommand11);
            this.flowLayoutPanel2.Controls.Add(this.buttonShop);
            this.flowLayoutPanel2.Controls.Add(this.buttonCommand77);
            this.flowLayoutPanel2.Controls.Add(this.buttonSetCharacter);
            this.flowLayoutPanel2.Controls.Add(this.buttonCommonEvent);
            this.flowLayoutPanel2.Controls.Add(this.buttonAddGold);
            this.flowLayoutPanel2.Controls.Add(this.buttonAddItem);
            this.flowLayoutPanel2.Controls.Add(this.buttonLoseGold);
            this.flowLayoutPanel2.Controls.Add(this.buttonLoseItem);
            this.flowLayoutPanel2.Controls.Add(this.buttonAddExp);
            resources.ApplyResources(this.flowLayoutPanel2, StringTable.Panel2Name());
            this.flowLayoutPanel2.Name = StringTable.Panel2Name();
            // 
            // buttonSpawnMonster
            // 
            resources.ApplyResources(this.buttonSpawnMonster, StringTable.SpawnMonsterButtonName());
            this.buttonSpawnMonster.Name = StringTable.SpawnMonsterButtonName();
            this.buttonSpawnMonster.UseVisualStyleBackColor = true;
            this.buttonSpawnMonster.Click += new EventHandler(this.tabFrequently_90_Click);
            // 
            // buttonShake
            // 
            resources.ApplyResources(this.buttonShake, StringTable.ShakeButtonName());
            this.buttonShake.Name = StringTable.ShakeButtonName();
            this.buttonShake.UseVisualStyleBackColor = true;
            this.buttonShake.Click += new EventHandler(this.Shake_Click);
            // 
            // buttonFlash
            // 
            resources.ApplyResources(this.buttonFlash, StringTable.FlashButtonName());
            this.buttonFlash.Name = StringTable.FlashButtonName();
            this.buttonFlash.UseVisualStyleBackColor = true;
            this.buttonFlash.Click += new EventHandler(this.Flash_Click);
            // 
            // buttonIf
            // 
            resources.ApplyResources(this.buttonIf, StringTable.IfButtonName());
            this.buttonIf.Name = StringTable.IfButtonName();
            this.buttonIf.UseVisualStyleBackColor = true;
            this.buttonIf.Click += new EventHandler(this.If_Click);
            // 
            // buttonShowPicture
            // 
            resources.ApplyResources(this.buttonShowPicture, StringTable.ShowPictureButtonName());
            this.buttonShowPicture.Name = StringTable.ShowPictureButtonName();
            this.buttonShowPicture.UseVisualStyleBackColor = true;
            this.buttonShowPicture.Click += new EventHandler(this.tabFrequently_10_Click);
            // 
            // buttonMovePicture
            // 
            resources.ApplyResources(this.buttonMovePicture, StringTable.MovePictureButtonName());
            this.buttonMovePicture.Name = StringTable.MovePictureButtonName();
            this.buttonMovePicture.UseVisualStyleBackColor = true;
            this.buttonMovePicture.Click += new EventHandler(this.tabFrequently_11_Click);
            // 
            // buttonRotatePicture
            // 
            resources.ApplyResources(this.buttonRotatePicture, StringTable.RotatePictureButtonName());
            this.buttonRotatePicture.Name = StringTable.RotatePictureButtonName();
            this.buttonRotatePicture.UseVisualStyleBackColor = true;
            this.buttonRotatePicture.Click += new EventHandler(this.tabFrequently_23_Click);
            // 
            // buttonHidePicture
            // 
            resources.ApplyResources(this.buttonHidePicture, StringTable.HidePictureButtonName());
            this.buttonHidePicture.Name = StringTable.HidePictureButtonName();
            this.buttonHidePicture.UseVisualStyleBackColor = true;
            this.buttonHidePicture.Click += new EventHandler(this.tabFrequently_24_Click);
            // 
            // buttonMovePath
            // 
            resources.ApplyResources(this.buttonMovePath, StringTable.MovePathButtonName());
            this.buttonMovePath.Name = StringTable.MovePathButtonName();
            this.buttonMovePath.UseVisualStyleBackColor = true;
            this.buttonMovePath.Click += new EventHandler(this.tabFrequently_26_Click);
            // 
            // buttonCommand26
            // 
            resources.ApplyResources(this.buttonCommand26, StringTable.Command26ButtonName());
            this.buttonCommand26.Name = StringTable.Command26ButtonName();
            this.buttonCommand26.UseVisualStyleBackColor = true;
            this.buttonCommand26.Click += new EventHandler(this.tabFrequently_27_Click);
            // 
            // buttonTone
            // 
            resources.ApplyResources(this.buttonTone, StringTable.ToneButtonName());
            this.buttonTone.Name = StringTable.ToneButtonName();
            this.buttonTone.UseVisualStyleBackColor = true;
            this.buttonTone.Click += new EventHandler(this.tabFrequently_28_Click);
            // 
            // buttonWait
            // 
            resources.ApplyResources(this.buttonWait, StringTable.WaitButtonName());
            this.buttonWait.Name = StringTable.WaitButtonName();
            this.buttonWait.UseVisualStyleBackColor = true;
            this.buttonWait.Click += new EventHandler(this.tabFrequently_29_Click);
            // 
            // buttonCommand11
            // 
            resources.ApplyResources(this.buttonCommand11, StringTable.Command11ButtonName());
            this.buttonCommand11.Name = StringTable.Command11ButtonName();
            this.buttonCommand11.UseVisualStyleBackColor = true;
            this.buttonCommand11.Click += new EventHandler(this.tabFrequently_31_Click);
            // 
            // buttonShop
            // 
            resources.ApplyResources(this.buttonShop, StringTable.ShopButtonName());
            this.buttonShop.Name = StringTable.ShopButtonName();
            this.buttonShop.UseVisualStyleBackColor = true;
            this.buttonShop.Click += new EventHandler(this.tabFrequently_37_Click);
            // 
            // buttonCommand77
            // 
            resources.ApplyResources(this.buttonCommand77, StringTable.Command77ButtonName());
            this.buttonCommand77.Name = StringTable.Command77ButtonName();
            this.buttonCommand77.UseVisualStyleBackColor = true;
            this.buttonCommand77.Click += new EventHandler(this.Command77_Click);
            // 
            // buttonSetCharacter
            // 
            resources.ApplyResources(this.buttonSetCharacter, StringTable.SetCharacterButtonName());
            this.buttonSetCharacter.Name = StringTable.SetCharacterButtonName();
            this.buttonSetCharacter.UseVisualStyleBackColor = true;
            this.buttonSetCharacter.Click += new EventHandler(this.AddItem_Click);
            // 
            // buttonCommonEvent
            // 
            resources.ApplyResources(this.buttonCommonEvent, StringTable.CommonEventButtonName());
            this.buttonCommonEvent.Name = StringTable.CommonEventButtonName();
            this.buttonCommonEvent.UseVisualStyleBackColor = true;
            this.buttonCommonEvent.Click += new EventHandler(this.CommonEvent_Click);
            // 
            // buttonAddGold
            // 
            resources.ApplyResources(this.buttonAddGold, StringTable.AddGoldButtonName());
            this.buttonAddGold.Name = StringTable.AddGoldButtonName();
            this.buttonAddGold.UseVisualStyleBackColor = true;
            this.buttonAddGold.Click += new EventHandler(this.tabFrequently_11_Click_1);
            // 
            // buttonAddItem
            // 
            resources.ApplyResources(this.buttonAddItem, StringTable.AddButtonName());
            this.buttonAddItem.Name = StringTable.AddButtonName();
            this.buttonAddItem.UseVisualStyleBackColor = true;
            this.buttonAddItem.Click += new EventHandler(this.tabFrequently_8_Click);
            // 
            // buttonLoseGold
            // 
            resources.ApplyResources(this.buttonLoseGold, StringTable.LoseGoldButtonName());
            this.buttonLoseGold.Name = StringTable.LoseGoldButtonName();
            this.buttonLoseGold.UseVisualStyleBackColor = true;
            this.buttonLoseGold.Click += new EventHandler(this.tabFrequently_23_Click_1);
            // 
            // buttonLoseItem
            // 
            resources.ApplyResources(this.buttonLoseItem, StringTable.LoseItemButtonName());
            this.buttonLoseItem.Name = StringTable.LoseItemButtonName();
            this.buttonLoseItem.UseVisualStyleBackColor = true;
            this.buttonLoseItem.Click += new EventHandler(this.tabFrequently_32_Click);
            // 
            // buttonAddExp
            // 
            resources.ApplyResources(this.buttonAddExp, StringTable.AddExpButtonName());
            this.buttonAddExp.Name = StringTable.AddExpButtonName();
            this.buttonAddExp.UseVisualStyleBackColor = true;
            this.buttonAddExp.Click += new EventHandler(this.tabFrequently_95_Click);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.flowLayoutPanel3);
            resources.ApplyResources(this.tabPage3, StringTable.Page3Name());
            this.tabPage3.Name = StringTable.Page3Name();
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Controls.Add(this.buttonLoseExp);
            this.flowLayoutPanel3.Controls.Add(this.buttonAddSkill);
            this.flowLayoutPanel3.Controls.Add(this.buttonRemoveSkill);
            this.flowLayoutPanel3.Controls.Add(this.buttonSetJob);
            this.flowLayoutPanel3.Controls.Add(this.buttonShowAnimation);
            this.flowLayoutPanel3.Controls.Add(this.buttonSetFog);
            this.flowLayoutPanel3.Controls.Add(this.buttonShowSprite);
            this.flowLayoutPanel3.Controls.Add(this.buttonCommand59);
            this.flowLayoutPanel3.Controls.Add(this.buttonUseCube);
            this.flowLayoutPanel3.Controls.Add(this.buttonScript);
            this.flowLayoutPanel3.Controls.Add(this.buttonShowEmoticon);
            this.flowLayoutPanel3.Controls.Add(this.buttonSay);
            this.flowLayoutPanel3.Controls.Add(this.buttonSetTeamTag);
            this.flowLayoutPanel3.Controls.Add(this.buttonShowCenterLabel);
            this.flowLayoutPanel3.Controls.Add(this.buttonSetHomePosition);
            this.flowLayoutPanel3.Controls.Add(this.buttonAddDamage);
            this.flowLayoutPanel3.Controls.Add(this.buttonAmbientLight);
            this.flowLayoutPanel3.Controls.Add(this.buttonCommand76);
            this.flowLayoutPanel3.Controls.Add(this.buttonSetQuickSlot);
            this.flowLayoutPanel3.Controls.Add(this.buttonComment);
            this.flowLayoutPanel3.Controls.Add(this.buttonSetRanking);
            this.flowLayoutPanel3.Controls.Add(this.buttonShowRankings);
            resources.ApplyResources(this.flowLayoutPanel3, StringTable.Panel3Name());
            this.flowLayoutPanel3.Name = StringTable.Panel3Name();
            // 
            // buttonLoseExp
            // 
            resources.ApplyResources(this.buttonLoseExp, StringTable.LoseExpButtonName());
            this.buttonLoseExp.Name = StringTable.LoseExpButtonName();
            this.buttonLoseExp.UseVisualStyleBackColor = true;
            this.buttonLoseExp.Click += new EventHandler(this.tabFrequently_35_Click);
            // 
            // buttonAddSkill
            // 
            resources.ApplyResources(this.buttonAddSkill, StringTable.AddSkillButtonName());
            this.buttonAddSkill.Name = StringTable.AddSkillButtonName();
            this.buttonAddSkill.UseVisualStyleBackColor = true;
            this.buttonAddSkill.Click += new EventHandler(this.tabFrequently_67_Click);
            // 
            // buttonRemoveSkill
            // 
            resources.ApplyResources(this.buttonRemoveSkill, StringTable.RemoveSkillButtonName());
            this.buttonRemoveSkill.Name = StringTable.RemoveSkillButtonName();
            this.buttonRemoveSkill.UseVisualStyleBackColor = true;
            this.buttonRemoveSkill.Click += new EventHandler(this.RemoveSkill_Click);
            // 
            // buttonSetJob
            // 
            resources.ApplyResources(this.buttonSetJob, StringTable.SetJobButtonName());
            this.buttonSetJob.Name = StringTable.SetJobButtonName();
            this.buttonSetJob.UseVisualStyleBackColor = true;
            this.buttonSetJob.Click += new EventHandler(this.tabFrequently_64_Click);
            // 
            // buttonShowAnimation
            // 
            resources.ApplyResources(this.buttonShowAnimation, StringTable.ShowAnimationButtonName());
            this.buttonShowAnimation.Name = StringTable.ShowAnimationButtonName();
            this.buttonShowAnimation.UseVisualStyleBackColor = true;
            this.buttonShowAnimation.Click += new EventHandler(this.tabFrequently_13_Click_1);
            // 
            // buttonSetFog
            // 
            resources.ApplyResources(this.buttonSetFog, StringTable.SetFogButtonName());
            this.buttonSetFog.Name = StringTable.SetFogButtonName();
            this.buttonSetFog.UseVisualStyleBackColor = true;
            this.buttonSetFog.Click += new EventHandler(this.tabFrequently_33_Click);
            // 
            // buttonShowSprite
            // 
            resources.ApplyResources(this.buttonShowSprite, StringTable.ShowSpriteButtonName());
            this.buttonShowSprite.Name = StringTable.ShowSpriteButtonName();
            this.buttonShowSprite.UseVisualStyleBackColor = true;
            this.buttonShowSprite.Click += new EventHandler(this.tabFrequently_27_Click_1);
            // 
            // buttonCommand59
            // 
            resources.ApplyResources(this.buttonCommand59, StringTable.Command59ButtonName());
            this.buttonCommand59.Name = StringTable.Command59ButtonName();
            this.buttonCommand59.UseVisualStyleBackColor = true;
            this.buttonCommand59.Click += new EventHandler(this.tabFrequently_65_Click);
            // 
            // buttonUseCube
            // 
            resources.ApplyResources(this.buttonUseCube, StringTable.UseCubeButtonName());
            this.buttonUseCube.Name = StringTable.UseCubeButtonName();
            this.buttonUseCube.UseVisualStyleBackColor = true;
            this.buttonUseCube.Click += new EventHandler(this.tabFrequently_75_Click);
            // 
            // buttonScript
            // 
            resources.ApplyResources(this.buttonScript, StringTable.ScriptButtonName());
            this.buttonScript.Name = StringTable.ScriptButtonName();
            this.buttonScript.UseVisualStyleBackColor = true;
            this.buttonScript.Click += new EventHandler(this.Script_Click);
            // 
            // buttonShowEmoticon
            // 
            resources.ApplyResources(this.buttonShowEmoticon, StringTable.ShowEmoticonButtonName());
            this.buttonShowEmoticon.Name = StringTable.ShowEmoticonButtonName();
            this.buttonShowEmoticon.UseVisualStyleBackColor = true;
            this.buttonShowEmoticon.Click += new EventHandler(this.tabFrequently_89_Click);
            // 
            // buttonSay
            // 
            resources.ApplyResources(this.buttonSay, StringTable.SayButtonName());
            this.buttonSay.Name = StringTable.SayButtonName();
            this.buttonSay.UseVisualStyleBackColor = true;
            this.buttonSay.Click += new EventHandler(this.tabFrequently_76_Click);
            // 
            // buttonSetTeamTag
            // 
            resources.ApplyResources(this.buttonSetTeamTag, StringTable.SetTeamTagButtonName());
            this.buttonSetTeamTag.Name = StringTable.SetTeamTagButtonName();
            this.buttonSetTeamTag.UseVisualStyleBackColor = true;
            this.buttonSetTeamTag.Click += new EventHandler(this.tabFrequently_106_Click);
            // 
            // buttonShowCenterLabel
            // 
            resources.ApplyResources(this.buttonShowCenterLabel, StringTable.ShowCenterLabelButtonName());
            this.buttonShowCenterLabel.Name = StringTable.ShowCenterLabelButtonName();
            this.buttonShowCenterLabel.UseVisualStyleBackColor = true;
            this.buttonShowCenterLabel.Click += new EventHandler(this.ShowCenterLabel_Click);
            // 
            // buttonSetHomePosition
            // 
            resources.ApplyResources(this.buttonSetHomePosition, StringTable.SetHomePositionButtonName());
            this.buttonSetHomePosition.Name = StringTable.SetHomePositionButtonName();
            this.buttonSetHomePosition.UseVisualStyleBackColor = true;
            this.buttonSetHomePosition.Click += new EventHandler(this.themeSetting_Click);
            // 
            // buttonAddDamage
            // 
            resources.ApplyResources(this.buttonAddDamage, StringTable.AddDamageButtonName());
            this.buttonAddDamage.Name = StringTable.AddDamageButtonName();
            this.buttonAddDamage.UseVisualStyleBackColor = true;
            this.buttonAddDamage.Click += new EventHandler(this.tabFrequently_52_Click);
            // 
            // buttonAmbientLight
            // 
            resources.ApplyResources(this.buttonAmbientLight, StringTable.AmbientLightButtonName());
            this.buttonAmbientLight.Name = StringTable.AmbientLightButtonName();
            this.buttonAmbientLight.UseVisualStyleBackColor = true;
            this.buttonAmbientLight.Click += new EventHandler(this.tabFrequently_81_Click);
            // 
            // buttonCommand76
            // 
            resources.ApplyResources(this.buttonCommand76, StringTable.Command76ButtonName());
            this.buttonCommand76.Name = StringTable.Command76ButtonName();
            this.buttonCommand76.UseVisualStyleBackColor = true;
            this.buttonCommand76.Click += new EventHandler(this.button161_Click);
            // 
            // buttonSetQuickSlot
            // 
            resources.ApplyResources(this.buttonSetQuickSlot, StringTable.SetQuickSlotButtonName());
            this.buttonSetQuickSlot.Name = StringTable.SetQuickSlotButtonName();
            this.buttonSetQuickSlot.UseVisualStyleBackColor = true;
            this.buttonSetQuickSlot.Click += new EventHandler(this.button13_Click);
            // 
            // buttonComment
            // 
            resources.ApplyResources(this.buttonComment, StringTable.CommentButtonName());
            this.buttonComment.Name = StringTable.CommentButtonName();
            this.buttonComment.UseVisualStyleBackColor = true;
            this.buttonComment.Click += new EventHandler(this.tabFrequently_7_Click_1);
            // 
            // buttonSetRanking
            // 
            resources.ApplyResources(this.buttonSetRanking, StringTable.SetRankingButtonName());
            this.buttonSetRanking.Name = StringTable.SetRankingButtonName();
            this.buttonSetRanking.UseVisualStyleBackColor = true;
            this.buttonSetRanking.Click += new EventHandler(this.tabFrequently_108_Click);
            // 
            // buttonShowRankings
            // 
            resources.ApplyResources(this.buttonShowRankings, StringTable.ShowRankingsButtonName());
            this.buttonShowRankings.Name = StringTable.ShowRankingsButtonName();
            this.buttonShowRankings.UseVisualStyleBackColor = true;
            this.buttonShowRankings.Click += new EventHandler(this.tabFrequently_130_Click);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.flowLayoutPanel4);
            resources.ApplyResources(this.tabPage4, StringTable.Page4Name());
            this.tabPage4.Name = StringTable.Page4Name();
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.Controls.Add(this.buttonSelectItem);
            this.flowLayoutPanel4.Controls.Add(this.buttonSetItemLevel);
            this.flowLayoutPanel4.Controls.Add(this.buttonSetOptions);
            this.flowLayoutPanel4.Controls.Add(this.buttonShowNumberInput);
            this.flowLayoutPanel4.Controls.Add(this.buttonShowController);
            this.flowLayoutPanel4.Controls.Add(this.buttonShowUI);
            this.flowLayoutPanel4.Controls.Add(this.buttonSetWeather);
            this.flowLayoutPanel4.Controls.Add(this.buttonFatigue);
            this.flowLayoutPanel4.Controls.Add(this.buttonShowStorage);
            this.flowLayoutPanel4.Controls.Add(this.buttonSpawnPet);
            this.flowLayoutPanel4.Controls.Add(this.buttonCommand90);
            this.flowLayoutPanel4.Controls.Add(this.buttonPetUnregister);
            this.flowLayoutPanel4.Controls.Add(this.buttonChangePet);
            this.flowLayoutPanel4.Controls.Add(this.buttonSetClanRanking);
            this.flowLayoutPanel4.Controls.Add(this.buttonShowClanRankings);
            this.flowLayoutPanel4.Controls.Add(this.buttonUseCoupon);
            this.flowLayoutPanel4.Controls.Add(this.buttonSetSkillLevel);
            this.flowLayoutPanel4.Controls.Add(this.buttonValueSource);
            this.flowLayoutPanel4.Controls.Add(this.buttonSelectVariableItem);
            this.flowLayoutPanel4.Controls.Add(this.buttonSkillCommand);
            this.flowLayoutPanel4.Controls.Add(this.buttonCommand100);
            this.flowLayoutPanel4.Controls.Add(this.buttonCameraSettings);
            resources.ApplyResources(this.flowLayoutPanel4, StringTable.Panel4Name());
            this.flowLayoutPanel4.Name = StringTable.Panel4Name();
            // 
            // buttonSelectItem
            // 
            resources.ApplyResources(this.buttonSelectItem, StringTable.SelectItemButtonName());
            this.buttonSelectItem.Name = StringTable.SelectItemButtonName();
            this.buttonSelectItem.UseVisualStyleBackColor = true;
            this.buttonSelectItem.Click += new EventHandler(this.tabFrequently_125_Click);
            // 
            // buttonSetItemLevel
            // 
            resources.ApplyResources(this.buttonSetItemLevel, StringTable.SetItemLevelButtonName());
            this.buttonSetItemLevel.Name = StringTable.SetItemLevelButtonName();
            this.buttonSetItemLevel.UseVisualStyleBackColor = true;
            this.buttonSetItemLevel.Click += new EventHandler(this.tabFrequently_124_Click);
            // 
            // buttonSetOptions
            // 
            resources.ApplyResources(this.buttonSetOptions, StringTable.SetOptionsButtonName());
            this.buttonSetOptions.Name = StringTable.SetOptionsButtonName();
            this.buttonSetOptions.UseVisualStyleBackColor = true;
            this.buttonSetOptions.Click += new EventHandler(this.tabFrequently_197_Click);
            // 
            // buttonShowNumberInput
            // 
            resources.ApplyResources(this.buttonShowNumberInput, StringTable.ShowNumberInputButtonName());
            this.buttonShowNumberInput.Name = StringTable.ShowNumberInputButtonName();
            this.buttonShowNumberInput.UseVisualStyleBackColor = true;
            this.buttonShowNumberInput.Click += new EventHandler(this.ShowNumberInput_Click);
            // 
            // buttonShowController
            // 
            resources.ApplyResources(this.buttonShowController, StringTable.ShowControllerButtonName());
            this.buttonShowController.Name = StringTable.ShowControllerButtonName();
            this.buttonShowController.UseVisualStyleBackColor = true;
            this.buttonShowController.Click += new EventHandler(this.tabFrequently_185_Click);
            // 
            // buttonShowUI
            // 
            resources.ApplyResources(this.buttonShowUI, StringTable.ShowUIButtonName());
            this.buttonShowUI.Name = StringTable.ShowUIButtonName();
            this.buttonShowUI.UseVisualStyleBackColor = true;
            this.buttonShowUI.Click += new EventHandler(this.tabFrequently_192_Click);
            // 
            // buttonSetWeather
            // 
            resources.ApplyResources(this.buttonSetWeather, StringTable.SetWeatherButtonName());
            this.buttonSetWeather.Name = StringTable.SetWeatherButtonName();
            this.buttonSetWeather.UseVisualStyleBackColor = true;
            this.buttonSetWeather.Click += new EventHandler(this.tabFrequently_215_Click);
            // 
            // buttonFatigue
            // 
            resources.ApplyResources(this.buttonFatigue, StringTable.FatigueButtonName());
            this.buttonFatigue.Name = StringTable.FatigueButtonName();
            this.buttonFatigue.UseVisualStyleBackColor = true;
            this.buttonFatigue.Click += new EventHandler(this.button179_Click);
            // 
            // buttonShowStorage
            // 
            resources.ApplyResources(this.buttonShowStorage, StringTable.ShowStorageButtonName());
            this.buttonShowStorage.Name = StringTable.ShowStorageButtonName();
            this.buttonShowStorage.UseVisualStyleBackColor = true;
            this.buttonShowStorage.Click += new EventHandler(this.tabFrequently_162_Click);
            // 
            // buttonSpawnPet
            // 
            resources.ApplyResources(this.buttonSpawnPet, StringTable.SpawnPetButtonName());
            this.buttonSpawnPet.Name = StringTable.SpawnPetButtonName();
            this.buttonSpawnPet.UseVisualStyleBackColor = true;
            this.buttonSpawnPet.Click += new EventHandler(this.tabFrequently_170_Click);
            // 
            // buttonCommand90
            // 
            resources.ApplyResources(this.buttonCommand90, StringTable.Command90ButtonName());
            this.buttonCommand90.Name = StringTable.Command90ButtonName();
            this.buttonCommand90.UseVisualStyleBackColor = true;
            this.buttonCommand90.Click += new EventHandler(this.button224_Click);
            // 
            // buttonPetUnregister
            // 
            resources.ApplyResources(this.buttonPetUnregister, StringTable.PetUnregisterButtonName());
            this.buttonPetUnregister.Name = StringTable.PetUnregisterButtonName();
            this.buttonPetUnregister.UseVisualStyleBackColor = true;
            this.buttonPetUnregister.Click += new EventHandler(this.button238_Click);
            // 
            // buttonChangePet
            // 
            resources.ApplyResources(this.buttonChangePet, StringTable.ChangePetButtonName());
            this.buttonChangePet.Name = StringTable.ChangePetButtonName();
            this.buttonChangePet.UseVisualStyleBackColor = true;
            this.buttonChangePet.Click += new EventHandler(this.tabFrequently_193_Click);
            // 
            // buttonSetClanRanking
            // 
            resources.ApplyResources(this.buttonSetClanRanking, StringTable.SetClanRankingButtonName());
            this.buttonSetClanRanking.Name = StringTable.SetClanRankingButtonName();
            this.buttonSetClanRanking.UseVisualStyleBackColor = true;
            this.buttonSetClanRanking.Click += new EventHandler(this.button120_Click);
            // 
            // buttonShowClanRankings
            // 
            resources.ApplyResources(this.buttonShowClanRankings, StringTable.ShowClanRankingsButtonName());
            this.buttonShowClanRankings.Name = StringTable.ShowClanRankingsButtonName();
            this.buttonShowClanRankings.UseVisualStyleBackColor = true;
            this.buttonShowClanRankings.Click += new EventHandler(this.tabFrequently_157_Click);
            // 
            // buttonUseCoupon
            // 
            resources.ApplyResources(this.buttonUseCoupon, StringTable.UseCouponButtonName());
            this.buttonUseCoupon.Name = StringTable.UseCouponButtonName();
            this.buttonUseCoupon.UseVisualStyleBackColor = true;
            this.buttonUseCoupon.Click += new EventHandler(this.tabFrequently_158_Click);
            // 
            // buttonSetSkillLevel
            // 
            resources.ApplyResources(this.buttonSetSkillLevel, StringTable.SetSkillLevelButtonName());
            this.buttonSetSkillLevel.Name = StringTable.SetSkillLevelButtonName();
            this.buttonSetSkillLevel.UseVisualStyleBackColor = true;
            this.buttonSetSkillLevel.Click += new EventHandler(this.tabFrequently_200_Click);
            // 
            // buttonValueSource
            // 
            resources.ApplyResources(this.buttonValueSource, StringTable.ValueSourceButtonName());
            this.buttonValueSource.Name = StringTable.ValueSourceButtonName();
            this.buttonValueSource.UseVisualStyleBackColor = true;
            this.buttonValueSource.Click += new EventHandler(this.tabFrequently_237_Click);
            // 
            // buttonSelectVariableItem
            // 
            resources.ApplyResources(this.buttonSelectVariableItem, StringTable.SelectVariableItemButtonName());
            this.buttonSelectVariableItem.Name = StringTable.SelectVariableItemButtonName();
            this.buttonSelectVariableItem.UseVisualStyleBackColor = true;
            this.buttonSelectVariableItem.Click += new EventHandler(this.tabFrequently_234_Click);
            // 
            // buttonSkillCommand
            // 
            resources.ApplyResources(this.buttonSkillCommand, StringTable.SkillCommandButtonName());
            this.buttonSkillCommand.Name = StringTable.SkillCommandButtonName();
            this.buttonSkillCommand.UseVisualStyleBackColor = true;
            this.buttonSkillCommand.Click += new EventHandler(this.tabFrequently_250_Click);
            // 
            // buttonCommand100
            // 
            resources.ApplyResources(this.buttonCommand100, StringTable.Command100ButtonName());
            this.buttonCommand100.Name = StringTable.Command100ButtonName();
            this.buttonCommand100.UseVisualStyleBackColor = true;
            this.buttonCommand100.Click += new EventHandler(this.tabFrequently_259_Click);
            // 
            // buttonCameraSettings
            // 
            resources.ApplyResources(this.buttonCameraSettings, StringTable.CameraSettingsButtonName());
            this.buttonCameraSettings.Name = StringTable.CameraSettingsButtonName();
            this.buttonCameraSettings.UseVisualStyleBackColor = true;
            this.buttonCameraSettings.Click += new EventHandler(this.tabFrequently_269_Click);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.flowLayoutPanel5);
            resources.ApplyResources(this.tabPage5, StringTable.Page5Name());
            this.tabPage5.Name = StringTable.Page5Name();
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // buttonCameraFov
            // 
            resources.ApplyResources(this.buttonCameraFov, StringTable.CameraFovButtonName());
            this.buttonCameraFov.Name = StringTable.CameraFovButtonName();
            this.buttonCameraFov.UseVisualStyleBackColor = true;
            this.buttonCameraFov.Click += new EventHandler(this.tabFrequently_272_Click);
            // 
            // tabPageFind
            // 
            this.tabPageFind.Controls.Add(this.flowLayoutPanel35);
            resources.ApplyResources(this.tabPageFind, StringTable.FindPageName());
            this.tabPageFind.Name = StringTable.FindPageName();
            this.tabPageFind.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel35
            // 
            resources.ApplyResources(this.flowLayoutPanel35, StringTable.FindResultPanelName());
            this.flowLayoutPanel35.Name = StringTable.FindResultPanelName();
            this.flowLayoutPanel35.MouseMove += new MouseEventHandler(this.flowLayoutPanel35_MouseMove);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, StringTable.CancelButtonName());
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Name = StringTable.CancelButtonName();
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // textBox_find
            // 
            this.textBox_find.Cursor = Cursors.IBeam;
            resources.ApplyResources(this.textBox_find, StringTable.FindTextBoxName());
            this.textBox_find.Name = StringTable.FindTextBoxName();
            this.textBox_find.TextChanged += new EventHandler(this.textBox_find_TextChanged);
            this.textBox_find.Enter += new EventHandler(this.textBox_find_Enter);
            this.textBox_find.Leave += new EventHandler(this.textBox_find_Leave);
            // 
            // labelFind
            // 
            resources.ApplyResources(this.labelFind, StringTable.IntensityLabelName());
            this.labelFind.Name = StringTable.IntensityLabelName();
            // 
            // flowLayoutPanel5
            // 
            this.flowLayoutPanel5.Controls.Add(this.buttonCameraFov);
            resources.ApplyResources(this.flowLayoutPanel5, StringTable.Panel5Name());
            this.flowLayoutPanel5.Name = StringTable.Panel5Name();
            // 
            // EventCommandDialog
            // 
            resources.ApplyResources(this, StringTable.FormResourceName());
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.labelFind);
            this.Controls.Add(this.textBox_find);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.FormName();
            this.ShowIcon = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Load += new EventHandler(this.EventCommandDialog_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.flowLayoutPanel3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.flowLayoutPanel4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPageFind.ResumeLayout(false);
            this.flowLayoutPanel5.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// TabControl holding every command page and the find page. ShowCommandEditor walks its
        /// TabPages, and the search handlers set its SelectedTab.
        /// </summary>
        private TabControl tableLayoutPanel1;
        private TabPage tabPage1;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button buttonChat;
        private Button buttonTeleport;
        private TabPage tabPage2;
        private TabPage tabPage3;
        /// <summary>
        /// The form's CancelButton. Its DialogResult.Cancel closes the form without inserting
        /// anything.
        /// </summary>
        private Button buttonCancel;
        private Button buttonSetVariableInt;
        private Button buttonCommand28;
        private Button buttonCommand27;
        private Button buttonTeleportToPosition;
        private Button buttonCommand8;
        private Button buttonCommand9;
        private Button buttonLabel;
        private Button buttonGotoLabel;
        private Button buttonSetTimer;
        private Button buttonSetBgm;
        private Button buttonSetMe;
        private Button buttonSetFgm;
        private Button buttonCommand38;
        private Button buttonCommand40;
        private Button buttonSetSe;
        private Button buttonShowNumberInput;
        private Button buttonCommand53;
        private Button buttonSpawnMonster;
        private FlowLayoutPanel flowLayoutPanel2;
        private Button buttonFlash;
        private Button buttonIf;
        private Button buttonShowPicture;
        private Button buttonMovePicture;
        private Button buttonRotatePicture;
        private Button buttonHidePicture;
        private Button buttonMovePath;
        private Button buttonCommand26;
        private Button buttonTone;
        private Button buttonWait;
        private Button buttonCommand11;
        private Button buttonShop;
        /// <summary>
        /// Its Click goes to AddItem_Click, which builds a type 56 command.
        /// </summary>
        private Button buttonSetCharacter;
        private Button buttonLoseItem;
        private Button buttonCommonEvent;
        private Button buttonComment;
        private Button buttonAddGold;
        private Button buttonAddItem;
        private FlowLayoutPanel flowLayoutPanel3;
        private Button buttonAddSkill;
        private Button buttonSetJob;
        private Button buttonSelection;
        private Button buttonShake;
        private Button buttonShowAnimation;
        private Button buttonSetFog;
        private Button buttonShowSprite;
        private Button buttonLoseGold;
        private Button buttonCommand59;
        private Button buttonUseCube;
        private Button buttonScript;
        private Button buttonSetSelfSwitch;
        private Button buttonShowEmoticon;
        private Button buttonSay;
        private Button buttonSetTeamTag;
        private Button buttonSetVariableNumber;
        private Button buttonShowCenterLabel;
        private Button buttonSetItemLevel;
        private Button buttonSetHomePosition;
        private Button buttonRemoveSkill;
        private Button buttonAddDamage;
        private Button buttonAmbientLight;
        private Button buttonCommand76;
        private Button buttonCommand77;
        private Button buttonSetQuickSlot;
        private Button buttonAddExp;
        private Button buttonSetRanking;
        private Button buttonShowRankings;
        private TabPage tabPage4;
        private FlowLayoutPanel flowLayoutPanel4;
        private Button buttonShowController;
        private Button buttonSetVariableText;
        private Button buttonLoseExp;
        private Button buttonSetOptions;
        private Button buttonSetWeather;
        private Button buttonFatigue;
        private Button buttonShowUI;
        private Button buttonSelectItem;
        private Button buttonShowStorage;
        private Button buttonSpawnPet;
        private Button buttonCommand90;
        private Button buttonPetUnregister;
        private Button buttonChangePet;
        private Button buttonSetClanRanking;
        private Button buttonShowClanRankings;
        private Button buttonUseCoupon;
        private Button buttonSetSkillLevel;
        private Button buttonValueSource;
        private Button buttonSelectVariableItem;
        private Button buttonSkillCommand;
        private Button buttonCommand100;
        private Button buttonCameraSettings;
        /// <summary>
        /// Its name comes from StringTable.FindPageName(), the same name the code compares against
        /// to leave it out of allbtns and to select it when the search box gets focus.
        /// </summary>
        private TabPage tabPageFind;
        /// <summary>
        /// Each text change rebuilds the proxy buttons, and entering it switches to the find page.
        /// </summary>
        private TextBox textBox_find;
        private Label labelFind;
        /// <summary>
        /// Holds the proxy buttons built by textBox_find_TextChanged, which clears it on every text
        /// change.
        /// </summary>
        private FlowLayoutPanel flowLayoutPanel35;
        private TabPage tabPage5;
        /// <summary>
        /// The only button on tabPage5, placed inside flowLayoutPanel5, so the
        /// FlowLayoutPanel-first-child rule in ShowCommandEditor also holds for that page.
        /// </summary>
        private Button buttonCameraFov;
        private FlowLayoutPanel flowLayoutPanel5;
        #endregion
    }
}
