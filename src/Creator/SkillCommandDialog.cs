/*
 * Edits one skill command in a modal dialog. EditCommand works on a deep copy, or on a new command
 * of type 99. The Load handler fills the animation list and pushes the command's values into the
 * controls. OK writes the control values back and returns the copy. The edit button opens a
 * per-action sub-dialog whose args and target selectors replace the copy's. Selection changes
 * re-derive which groups are enabled and may show a warning that resets a target choice.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Actions;
using App.Sheets.Translation;
using GameData;
using Localization;

namespace Creator {
    public partial class SkillCommandDialog : Form {
        /// <summary>
        /// Working copy shared by the dialog and the sub-dialogs it opens; the caller only sees
        /// changes through the value EditCommand returns.
        /// </summary>
        GameMapEventCommand command;
        /// <summary>
        /// Action seen on the last edit-button click, compared against the current one so args left
        /// over from a different action get discarded.
        /// </summary>
        BattleResult oldType;
        /// <summary>
        /// False while Load pushes values into the controls, so the change events this triggers
        /// update enabled states without showing the warning.
        /// </summary>
        bool init = false;
        public SkillCommandDialog() {
            InitializeComponent();
        }
        public GameMapEventCommand EditCommand(GameMapEventCommand a = null) {
            // Cloning means Cancel leaves the caller's command untouched, and Cancel returns null.
            this.command = a == null ? new GameMapEventCommand() { type = 99 } : Helpers.DeepCloneMessage(a);
            if (DialogResult.OK == this.ShowDialog()) {
                ControlExtensions.SaveControlValues(this, command, null);
                return command;
            }
            return null;
        }
        void SkillCommandDialog_Load(object a, EventArgs b) {
            this.init = false;
            ControlExtensions.FillComboBox<Animation>(nud_AnimationId, Project.instance.ProjectData.animations.Select(c => new Creator.Components.NameData<Animation>(c.Name, c)), true);
            ControlExtensions.LoadControlValues(this, command, null);
            // The action combo carries the same tag key, so this reads the stored action index,
            // defaulting to 0 for a new command.
            this.oldType = (BattleResult)Helpers.GetArg(this.command, StringTable.mwa(), 0);
            // Refresh runs UpdateControlStates, so enabled states match the loaded values before
            // init turns on the warning.
            this.Refresh();
            this.init = true;
        }
        public override void Refresh() {
            base.Refresh();
            UpdateControlStates();
        }
        /// <summary>
        /// The summon group is enabled for target kind index 2 or 4, the follow combo for 0 or 2,
        /// and the next group only for target type 2. The numeric input and the animation combo
        /// toggle oppositely on the stop-on-done box.
        /// </summary>
        public void UpdateControlStates() {
            UpdateFollowState();
            gb_Animation.Enabled = !chk_StopOnDone.Checked;
            gb_Summon.Enabled = nud_Type.SelectedIndex == 2 || nud_Type.SelectedIndex == 4;
            gb_FollowId.Enabled = nud_Type.SelectedIndex == 0 || nud_Type.SelectedIndex == 2;
            gb_Next.Enabled = nud_TargetType.SelectedIndex == 2;
        }
        /// <summary>
        /// The particle vectors combo ends up enabled only when the animation combo is enabled and
        /// the animation at its selected index has a command with followUnit set. A missing
        /// animation leaves it disabled.
        /// </summary>
        public void UpdateFollowState() {
            nud_AnimationId.Enabled = chk_StopOnDone.Checked;
            ndParticleVectors.Enabled = false;
            if (nud_AnimationId.Enabled) {
                var animation = Helpers.GetAtOrDefault<Animation>(Project.instance.ProjectData.animations, nud_AnimationId.SelectedIndex, null);
                if (animation == null) {
                    return;
                }
                foreach (var command in animation.commands) {
                    if (command.followUnit) {
                        ndParticleVectors.Enabled = true;
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Wired to the edit button's Click. When the action differs from the last click, args are
        /// cleared and the current control values re-saved before the sub-dialog sees the command;
        /// switching from Damage to Heal, for example, drops the Damage args. Actions without a
        /// case open nothing.
        /// </summary>
        void ComboBox_Skill_Action_SelectedIndexChanged(object a, EventArgs b) {
            var nudSkillAction = (BattleResult)cb_Skill_Action.SelectedIndex;
            if(oldType != nudSkillAction) {
                command.args.Clear();
                ControlExtensions.SaveControlValues(this, command, null);
            }
            this.oldType = nudSkillAction;
            switch(nudSkillAction) {
                case BattleResult.Damage:
                    Copy(command, new SkillCommandDialog_Damage().EditCommand(command));
                    break;
                case BattleResult.Heal:
                    Copy(command, new SkillCommandDialog_Heal().Edit(command));
                    break;
                case BattleResult.Dash:
                    Copy(command, new SkillCommandDialog_Dash().Edit(command));
                    break;
                case BattleResult.Stun:
                    Copy(command, new SkillCommandDialog_Stun().ShowEditor(command));
                    break;
                case BattleResult.Speed:
                    Copy(command, new SkillCommandDialog_Speed().ShowEditor(command));
                    break;
                case BattleResult.KnockBack:
                    Copy(command, new SkillCommandDialog_Knockback().Edit(command));
                    break;
            }
        }
        void SkillCommandDialog_OKClick(object a, EventArgs o) {
            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// A null result from a cancelled sub-dialog leaves the command as it was; otherwise args
        /// and target selectors are replaced wholesale, not merged.
        /// </summary>
        void Copy(GameMapEventCommand command, GameMapEventCommand skillCommand) {
            if(skillCommand != null) {
                command.args.Clear();
                command.args.AddRange(skillCommand.args);
                command.targetPlayerSelector.Clear();
                command.targetPlayerSelector.AddRange(skillCommand.targetPlayerSelector);
            }
        }
        /// <summary>
        /// Also wired to the stop-on-done checkbox, which only gets the state update because it is
        /// not a ComboBox.
        /// </summary>
        void ComboBox_SelectedIndexChanged(object a, EventArgs b) {
            UpdateControlStates();
            if(init == false) {
                return;
            }
            if (a is ComboBox) {
                var cb = (a as ComboBox);
                var warnText = "";
                var tag = cb.Tag.ToString();
                if (tag == StringTable.NextTypeKey() || tag == StringTable.TargetKindKey() || tag == StringTable.TargetTypeKey()) {
                    if (this.chk_StopOnDone.Checked == false) {
                        // With stop-on-done unchecked, choosing index 1, 3 or 4 in the next-type,
                        // target-kind or target-type combo triggers the warning.
                        if (cb.SelectedIndex == 1 || cb.SelectedIndex == 3 || cb.SelectedIndex == 4) {
                            warnText = "你选择的目标类型是玩家 (Player)，且<是否有动画>项目没有被选中，这意味着你的选择在下一步将会被拒绝。\r\n不要试图套用之前的方法设计技能，效果不好。\r\n如果你的<后续指令>里没有明确要求你使用<玩家(Player)/所有玩家(AllPlayers)/玩家的队伍(PartyAll)>，你将会忽略摧毁技能目标而不被处决。\r\n若要解决本问题，请取消本次操作并确保同时符合以下两条要求之一：\r\n1.确保<指令条件>中匹配到的指令中 (无论是第<一个/第X个/末一个/随机一个>)不要使用README中<魔法>一项所陈列的魔法，以便技能范围可以匹配到指令条件；\r\n2.在实际指令中(对就是嵌套在指令条件里面的这个)，请不要使用README中<魔法>一项所陈列的魔法填充技能范围，查看README中<ServerScriptCommands>一节，在实际指令中使用README中<ServerScriptCommands>一节中指令所列的选项填充技能范围。\r\n否则，在技能施放指令中使用指令设计技能的选项无效，你应当使用<基础指挥选项>设计技能范围，并选择<是否有动画(StopOnDone)>。";
                        }
                    }
                }
                // The box offers only OK, so after the warning the combo is reset to index 0; that
                // change re-enters this handler, but index 0 raises no warning.
                if (warnText != "" && MessageBox.Show(warnText, Creator.Properties.Strings.Alert, MessageBoxButtons.OK, MessageBoxIcon.Information) == DialogResult.OK) {
                    cb.SelectedIndex = 0;
                }
            }
        }
        /// <summary>
        /// Changing the animation affects only the particle vectors combo.
        /// </summary>
        void Animation_SkillCommand_SelectedIndexChanged(object a, EventArgs b) {
            UpdateFollowState();
        }
    }
}
