/*
 * Windows Forms dialog that edits a movement route attached to a map event command. EditCommand
 * works on a deep copy of the command and shows the dialog, whose Load handler fills the target
 * list and parses the stored JSON route into pathList. The command buttons build EventCommand
 * entries, some directly from a button's Tag and others through a sub-dialog, and insert them
 * after the current selection; Delete or Backspace removes one. pathList is the single source for
 * the preview list, which Refresh rebinds after each change. On OK the route is written back as
 * JSON with its count and the copy is returned; on cancel null is returned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Actions;
using App.Sheets.Translation;
using Dialogs;
using GameData;
using Localization;

namespace Creator
{
    /// <summary>
    /// 移動ルート設定用コマンドダイアログ
    /// </summary>
    public class EventCommandDialog_MovePath : EventCommandDialogBase
    {
        private IContainer components;
        private Button okButton;
        private Button cancelButton;
        private ComboBox targetComboBox;
        private GroupBox optionGroupBox;
        private FlowLayoutPanel commandPanel;
        /// <summary>
        /// pathButton1 to pathButton19 carry their route code in Tag and all share
        /// buttonCommand_Click; the other named buttons open a sub-dialog first.
        /// </summary>
        private Button pathButton1;
        private Button pathButton2;
        private Button pathButton3;
        private Button pathButton4;
        private Button pathButton5;
        private Button teleportButton;
        private Button pathButton6;
        private Button pathButton7;
        private Button pathButton8;
        private Button waitButton;
        private Button pathButton9;
        private Button pathButton10;
        private Button pathButton11;
        private Button pathButton12;
        private Button pathButton13;
        private Button pathButton14;
        private Button pathButton15;
        private Button pathButton16;
        private Button pathButton17;
        private Button pathButton18;
        private Button pathButton19;
        private Button imageButton;
        private Button soundButton;
        private Button scriptButton;
        private Button faceButton;
        private Button variableButton;
        private CheckBox optionCheckBox1;
        private CheckBox optionCheckBox2;
        /// <summary>
        /// Bound by Refresh to NameData wrappers of pathList, so SelectedValue is the EventCommand
        /// instance held in pathList.
        /// </summary>
        private BufferedListBox previewListBox;

        /// <summary>
        /// 編集中のルート一覧
        /// </summary>
        private List<EventCommand> pathList = new List<EventCommand>();

        // ------------------------------------------------------
        //
        //  コンストラクタ
        //
        // ------------------------------------------------------

        /// <summary>
        /// インスタンスを生成
        /// </summary>
        public EventCommandDialog_MovePath()
        {
            // The key handler is attached only after InitializeComponent, because previewListBox
            // is created there and would still be null before.
            InitializeComponent();
            // KeyPreview makes the form see key events before its child controls.
            KeyPreview = true;
            previewListBox.PreviewKeyDown += previewListBox_PreviewKeyDown;
        }

        // ------------------------------------------------------
        //
        //  インターフェイス
        //
        // ------------------------------------------------------

        /// <summary>
        /// ダイアログを表示
        /// </summary>
        /// <param name="data">コピー元となるコマンドデータ</param>
        /// <param name="enableTarget">ターゲットを変更可能にするかどうか</param>
        /// <returns>編集後のコマンドデータ(キャンセル時は null)</returns>
        public GameMapEventCommand EditCommand(GameMapEventCommand data = null, bool enableTarget = true)
        {
            // コマンドデータをコピー
            editedCommand = (data == null) ? new GameMapEventCommand { type = 25 } : Helpers.DeepCloneMessage(data);

            // ターゲット生成時は変更不能
            targetComboBox.Enabled = enableTarget;

            // OKの場合は編集後のコマンドデータを返す
            if (base.ShowDialog() == DialogResult.OK)
            {
                // ルート情報を移動コマンドパラメータへ設定
                var pathData = new JsonArray();
                // Entries are written in list order, so the preview order is the order the route
                // is stored and run in.
                foreach (var item in pathList)
                {
                    pathData.Add(item);
                }
                // Both arguments are written before SaveControlValues, so the route and its count
                // are stored only on OK and are never taken from a control.
                Helpers.SetArg<string>(editedCommand, StringTable.MoveCommandsKey(), pathData.ToJson(0));
                Helpers.SetArg<int>(editedCommand, StringTable.MovePathCountKey(), pathData.Count);

                // コントロールの値をコマンドデータへ設定
                ControlExtensions.SaveControlValues(this, editedCommand, null);

                // 編集後のコマンドデータを返す
                return editedCommand;
            }

            // キャンセルの場合は null を返す
            return null;
        }

        /// <summary>
        /// OKボタンを押した際のハンドラ
        /// </summary>
        void okButton_Click(object sender, EventArgs e)
        {
            // okButton also has DialogResult.OK set in InitializeComponent, so this handler only
            // restates the result that closes ShowDialog.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 指定位置にルートを挿入
        /// </summary>
        public void AddCommand(EventCommand command)
        {
            // SelectedIndex is -1 with no selection, so a new entry goes to the start; with index
            // 2 selected it is inserted at 3.
            var index = previewListBox.SelectedIndex + 1;
            pathList.Insert(index, command);
            // Refresh must rebind before the new index can be selected, otherwise index would
            // point past the old list.
            Refresh();
            previewListBox.SelectedIndex = index;
        }

        // ------------------------------------------------------
        //
        //  イベントハンドラ
        //
        // ------------------------------------------------------

        /// <summary>
        /// 読み込み時のハンドラ
        /// </summary>
        void this_Load(object sender, EventArgs e)
        {
            // ターゲットコンボボックスを更新
            var items = (Project.instance.selectedMap.GetEventNames());
            // Two fixed entries are placed ahead of the map's event names: an owner entry whose
            // value is null, and a "same as last time" entry.
            items.Insert(0, new Components.NameData<string>(StringTable.OwnerLabel(), null));
            items.Insert(1, new Components.NameData<string>(StringTable.SameAsLastTimeLabel(), StringTable.GetString229()));
            ControlExtensions.FillComboBox<string>(targetComboBox, items, false);
            // Load runs inside ShowDialog, after EditCommand has set editedCommand, so the stored
            // target can be read here.
            ControlExtensions.SelectComboValueSafe(targetComboBox,
                Helpers.GetArg<string>(editedCommand, StringTable.GetString215(), null));

            // ルート情報を移動コマンドパラメータから取得
            try
            {
                // The stored route string is parsed, with a default from the string table when the
                // argument is absent.
                var pathData = JsonParser.ToParams(
                    Helpers.GetArg<string>(editedCommand, StringTable.MoveCommandsKey(), StringTable.GetString34()));
                for (int i = 0; i < pathData.Count; i++)
                {
                    // Elements are cast with as, so an element that is not an EventCommand is
                    // added as null.
                    pathList.Add(pathData[i] as EventCommand);
                }
                // If parsing throws, the catch skips this Refresh and pathList keeps any entries
                // added before the failure.
                Refresh();
            }
            catch (Exception)
            {
                // なにもしない
            }

            // コマンドデータの値をコントロールへ読み込む
            ControlExtensions.LoadControlValues(this, editedCommand, null);
        }

        /// <summary>
        /// コマンド挿入ボタンを押した際のハンドラ
        /// </summary>
        private void buttonCommand_Click(object sender, EventArgs e)
        {
            var tag = (sender as Control).Tag as string;
            // Controls without a string Tag are ignored, which includes commandPanel, whose Click
            // also reaches this handler.
            if (tag == null) return;

            var command = new EventCommand();
            // The first character of the tag is dropped and the rest becomes the route code.
            command[StringTable.GetString18()] = tag.Substring(1);
            AddCommand(command);
        }

        // ------------------------------------------------------
        //
        //  外部プロパティ
        //
        // ------------------------------------------------------

        /// <summary>
        /// 言語表記を解決
        /// </summary>
        public string Localize(string text)
        {
            try
            {
                // The text is used as a resource key in the Strings resources for their current
                // Culture.
                var value = Properties.Strings.ResourceManager.GetString(text, Properties.Strings.Culture);
                // A missing or empty resource falls back to the key itself, so untranslated codes
                // still show as raw keys.
                if (string.IsNullOrEmpty(value)) return text;
                return value;
            }
            catch
            {
                // Any lookup failure also returns the key unchanged, so describing a command does
                // not fail on resource errors.
                return text;
            }
        }

        // ------------------------------------------------------
        //
        //  プライベートメソッド
        //
        // ------------------------------------------------------

        /// <summary>
        /// プレビューリストボックスの表記を返す
        /// </summary>
        public string DescribeCommand(EventCommand command)
        {
            // The display key is the description prefix joined with the command's code, then
            // localized.
            var text = Localize(StringTable.PathDetailPrefix() + (string)command[StringTable.GetString18()]);
            // Only the wait code gets extra detail: its stored frame value is formatted after the
            // localized text as a float.
            if (command[StringTable.GetString18()].AsString == StringTable.PathCodeWait())
            {
                text = string.Format(StringTable.PathWaitFormat(),
                    text,
                    command[StringTable.GetString227()].AsFloat);
            }
            return text;
        }

        /// <summary>
        /// GUI再描画のオーバーライド
        /// </summary>
        public override void Refresh()
        {
            // base.Refresh repaints the form; the rest rebinds the preview list to the current
            // pathList.
            base.Refresh();

            // The selected EventCommand is kept so the same entry can be selected again after
            // rebinding.
            var selectedData = previewListBox.SelectedValue;

            var bindSource = pathList.Select(ModifyListCommand).ToArray();
            // ValueMember and DisplayMember are set before DataSource so the new binding uses them
            // straight away.
            previewListBox.ValueMember = StringTable.ValueMemberName();
            previewListBox.DisplayMember = StringTable.GetString278();
            previewListBox.DataSource = bindSource;

            try
            {
                // Reselection is by value, and works because the wrappers hold the same
                // EventCommand references as pathList.
                previewListBox.SelectedValue = selectedData;
            }
            catch (Exception)
            {
                selectedData = bindSource.FirstOrDefault();
            }
        }

        /// <summary>
        /// 画像変更コマンドの挿入ボタン
        /// </summary>
        void target_image_Click(object sender, EventArgs e)
        {
            var result = new SetImageDialog().ShowFor(
                StringTable.ImageFolderName(), null, null);
            // A null result means the image dialog was cancelled, and nothing is inserted.
            if (result == null) return;
            var data = new EventCommand();
            data[StringTable.GetString18()] = StringTable.PathCodeChangeImage();
            data[StringTable.GetString238()] = result.Value.Key;
            // The picked rectangle is stored as four separate entries, X, Y, width and height,
            // alongside the image name taken from the pair's key.
            data[StringTable.ImageXKey()] = result.Value.Value.X;
            data[StringTable.ImageYKey()] = result.Value.Value.Y;
            data[StringTable.ImageWidthKey()] = result.Value.Value.Width;
            data[StringTable.ImageHeightKey()] = result.Value.Value.Height;
            AddCommand(data);
        }

        /// <summary>
        /// 音声変更コマンドの挿入ボタン
        /// </summary>
        void target_voice_Click(object sender, EventArgs e)
        {
            var result = new SetSoundDialog().PickSound(
                StringTable.SoundFolderName(), null, 1f, true);
            if (result == null) return;
            var data = new EventCommand();
            data[StringTable.GetString18()] = StringTable.PathCodeChangeSound();
            data[StringTable.SoundNameKey()] = result.Value.Key;
            // The pair's value is wrapped in an IntParam before it is stored under its key.
            data[StringTable.GetString232()] = new IntParam(result.Value.Value);
            AddCommand(data);
        }

        /// <summary>
        /// スクリプトコマンドの挿入ボタン
        /// </summary>
        void target_eval_Click(object sender, EventArgs e)
        {
            var text = StringTable.GetString34();
            if (EditorState.PromptMultilineText(StringTable.PathScriptMessage(), ref text) == DialogResult.OK)
            {
                var data = new EventCommand();
                // The same string serves as the command code and as the key under which the script
                // text is stored.
                data[StringTable.GetString18()] = StringTable.GetString167();
                data[StringTable.GetString167()] = text;
                AddCommand(data);
            }
        }

        /// <summary>
        /// 変数操作コマンドの挿入ボタン
        /// </summary>
        void target_member_Click(object sender, EventArgs e)
        {
            // A null result means the variable dialog was cancelled.
            var d = new EventCommandDialog_SetVariable().Open(LoginStatus.None, null);
            if (d == null) return;
            var data = new EventCommand();
            data[StringTable.GetString18()] = StringTable.PathCodeCallNative();
            foreach (var arg in d.args)
            {
                // Every argument of the returned command is copied flat into the route entry; a
                // repeated key keeps the last value.
                data[arg.key] = arg.value;
            }
            AddCommand(data);
        }

        /// <summary>
        /// 待機コマンドの挿入ボタン
        /// </summary>
        void target_wait_Click(object sender, EventArgs e)
        {
            var frameCount = 0f;
            // The prompt starts at 0 and limits input to the range 0 to 2048.
            if (EditorState.PromptFloat(StringTable.PathWaitMessage(), ref frameCount, 0f, 2048f)
                == DialogResult.OK)
            {
                var data = new EventCommand();
                data[StringTable.GetString18()] = StringTable.PathCodeWait();
                data[StringTable.GetString227()] = new IntParam(frameCount);
                AddCommand(data);
            }
        }

        /// <summary>
        /// 場所移動コマンドの挿入ボタン
        /// </summary>
        void target_teleport_Click(object sender, EventArgs e)
        {
            // The selected map's Id, or -1 when no map is selected, is passed as both map
            // arguments, with -1 for both coordinates.
            var d = new EventTeleportDIalog().ShowAt(
                Project.instance.selectedMap?.Id ?? -1,
                -1, -1,
                Project.instance.selectedMap?.Id ?? -1);
            if (d != null)
            {
                var data = new EventCommand();
                data[StringTable.GetString18()] = StringTable.PathCodeTeleport();
                // Only the X and Y of the chosen point are stored in the route entry.
                data[StringTable.GetString216()] = new IntParam(d.Value.Value.X);
                data[StringTable.GetString217()] = new IntParam(d.Value.Value.Y);
                AddCommand(data);
            }
        }

        /// <summary>
        /// 方向転換コマンドの追加ボタン
        /// </summary>
        void target_face_Click(object sender, EventArgs e)
        {
            var choices = new List<Components.NameData<int>>();
            // Six facing choices with values 0 to 5; the prompt starts with value 0.
            choices.Add(new Components.NameData<int>(StringTable.FacingChoice0(), 0));
            choices.Add(new Components.NameData<int>(StringTable.FacingChoice1(), 1));
            choices.Add(new Components.NameData<int>(StringTable.FacingChoice2(), 2));
            choices.Add(new Components.NameData<int>(StringTable.FacingChoice3(), 3));
            choices.Add(new Components.NameData<int>(StringTable.FacingChoice4(), 4));
            choices.Add(new Components.NameData<int>(StringTable.FacingChoice5(), 5));

            var value = 0;
            if (EditorState.PromptComboBox<int>(StringTable.PathFacingMessage(), choices,
                ref value) == DialogResult.OK)
            {
                var data = new EventCommand();
                data[StringTable.GetString18()] = StringTable.PathCodeFacing();
                // The chosen value is stored as a plain int rather than wrapped in IntParam.
                data[StringTable.GetString53()] = value;
                AddCommand(data);
            }
        }

        /// <summary>
        /// 対象プレイヤー選択ボタン
        /// </summary>
        void target_players_Click(object sender, EventArgs e)
        {
            SelectTargetPlayers();
        }

        /// <summary>
        /// プレビューリストボックスでコマンド削除に対応
        /// </summary>
        void previewListBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                // The index is taken before removal so the entry that moves into the same slot can
                // be selected afterwards.
                var i = previewListBox.SelectedIndex;
                if (previewListBox.SelectedValue is EventCommand selectedCommand)
                {
                    // Removal is by reference to the selected instance; with no selection nothing
                    // is removed, but the list is still rebound.
                    pathList.Remove(selectedCommand);
                }
                Refresh();
                // After deleting the last of three entries, i is 2 and the count is 2, so the
                // selection is left to the rebinding.
                if (i < pathList.Count)
                {
                    previewListBox.SelectedIndex = i;
                }
            }
        }

        /// <summary>
        /// リストコマンド用のデータモデルを生成して返す
        /// </summary>
        Components.NameData<EventCommand> ModifyListCommand(EventCommand c)
        {
            // Refresh passes each pathList entry through here, giving a description as display
            // text and the command itself as value.
            return new Components.NameData<EventCommand>(DescribeCommand(c), c);
        }

        /// <summary>
        /// 使用中のリソースを破棄
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose and only when it was set.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ルート挿入ボタンを初期化
        /// </summary>
        void InitializePathButton(ComponentResourceManager resources, Button button, string name, string tag, EventHandler handler)
        {
            // Resources are applied before Name and Tag are set, using the name as the resource
            // key for text and layout.
            resources.ApplyResources(button, name);
            button.Name = name;
            // The Tag holds the route code that buttonCommand_Click turns into a command; dialog
            // buttons receive a tag too.
            button.Tag = tag;
            button.UseVisualStyleBackColor = true;
            // The handler decides whether the button inserts its tag code directly or opens a
            // dialog first.
            button.Click += handler;
        }

        /// <summary>
        /// コントロールを初期化
        /// </summary>
        void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(EventCommandDialog_MovePath));
            okButton = new Button();
            cancelButton = new Button();
            targetComboBox = new ComboBox();
            previewListBox = new BufferedListBox();
            optionGroupBox = new GroupBox();
            optionCheckBox2 = new CheckBox();
            optionCheckBox1 = new CheckBox();
            commandPanel = new FlowLayoutPanel();
            pathButton1 = new Button();
            pathButton2 = new Button();
            pathButton3 = new Button();
            pathButton4 = new Button();
            pathButton5 = new Button();
            teleportButton = new Button();
            pathButton6 = new Button();
            pathButton7 = new Button();
            pathButton8 = new Button();
            waitButton = new Button();
            pathButton9 = new Button();
            pathButton10 = new Button();
            pathButton11 = new Button();
            pathButton12 = new Button();
            pathButton13 = new Button();
            pathButton14 = new Button();
            pathButton15 = new Button();
            pathButton16 = new Button();
            pathButton17 = new Button();
            pathButton18 = new Button();
            pathButton19 = new Button();
            imageButton = new Button();
            soundButton = new Button();
            scriptButton = new Button();
            faceButton = new Button();
            variableButton = new Button();
            optionGroupBox.SuspendLayout();
            commandPanel.SuspendLayout();
            SuspendLayout();

            // okButton
            resources.ApplyResources(okButton, StringTable.OkButtonName());
            okButton.DialogResult = DialogResult.OK;
            okButton.Name = StringTable.OkButtonName();
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += okButton_Click;

            // cancelButton
            resources.ApplyResources(cancelButton, StringTable.CancelButtonName());
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Name = StringTable.CancelButtonName();
            cancelButton.UseVisualStyleBackColor = true;

            // targetComboBox
            targetComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            targetComboBox.FormattingEnabled = true;
            resources.ApplyResources(targetComboBox, StringTable.GetString215());
            targetComboBox.Name = StringTable.GetString215();
            targetComboBox.Tag = StringTable.TargetComboBoxTag();

            // previewListBox
            previewListBox.FormattingEnabled = true;
            resources.ApplyResources(previewListBox, StringTable.PreviewListBoxName());
            previewListBox.Name = StringTable.PreviewListBoxName();

            // optionGroupBox
            optionGroupBox.Controls.Add(optionCheckBox2);
            optionGroupBox.Controls.Add(optionCheckBox1);
            resources.ApplyResources(optionGroupBox, StringTable.GroupBoxName());
            optionGroupBox.Name = StringTable.GroupBoxName();
            optionGroupBox.TabStop = false;

            // optionCheckBox2
            resources.ApplyResources(optionCheckBox2, StringTable.OptionCheckBox2Name());
            optionCheckBox2.Name = StringTable.OptionCheckBox2Name();
            optionCheckBox2.Tag = StringTable.OptionCheckBox2Name();
            optionCheckBox2.UseVisualStyleBackColor = true;

            // optionCheckBox1
            resources.ApplyResources(optionCheckBox1, StringTable.OptionCheckBox1Name());
            optionCheckBox1.Name = StringTable.OptionCheckBox1Name();
            optionCheckBox1.Tag = StringTable.OptionCheckBox1Name();
            optionCheckBox1.UseVisualStyleBackColor = true;

            // commandPanel
            resources.ApplyResources(commandPanel, StringTable.CommandPanelName());
            commandPanel.Controls.Add(pathButton1);
            commandPanel.Controls.Add(pathButton2);
            commandPanel.Controls.Add(pathButton3);
            commandPanel.Controls.Add(pathButton4);
            commandPanel.Controls.Add(pathButton5);
            commandPanel.Controls.Add(teleportButton);
            commandPanel.Controls.Add(pathButton6);
            commandPanel.Controls.Add(pathButton7);
            commandPanel.Controls.Add(pathButton8);
            commandPanel.Controls.Add(waitButton);
            commandPanel.Controls.Add(pathButton9);
            commandPanel.Controls.Add(pathButton10);
            commandPanel.Controls.Add(pathButton11);
            commandPanel.Controls.Add(pathButton12);
            commandPanel.Controls.Add(pathButton13);
            commandPanel.Controls.Add(pathButton14);
            commandPanel.Controls.Add(pathButton15);
            commandPanel.Controls.Add(pathButton16);
            commandPanel.Controls.Add(pathButton17);
            commandPanel.Controls.Add(pathButton18);
            commandPanel.Controls.Add(pathButton19);
            commandPanel.Controls.Add(imageButton);
            commandPanel.Controls.Add(soundButton);
            commandPanel.Controls.Add(scriptButton);
            commandPanel.Controls.Add(faceButton);
            commandPanel.Controls.Add(variableButton);
            commandPanel.Name = StringTable.CommandPanelName();
            commandPanel.Click += buttonCommand_Click;

            // ルート挿入ボタン
            InitializePathButton(resources, pathButton1, StringTable.PathButton1Name(), StringTable.PathButton1Tag(), buttonCommand_Click);
            InitializePathButton(resources, pathButton2, StringTable.PathButton2Name(), StringTable.PathButton2Tag(), buttonCommand_Click);
            InitializePathButton(resources, pathButton3, StringTable.PathButton3Name(), StringTable.PathButton3Tag(), buttonCommand_Click);
            InitializePathButton(resources, pathButton4, StringTable.PathButton4Name(), StringTable.PathButton4Tag(), buttonCommand_Click);
            InitializePathButton(resources, pathButton5, StringTable.PathButton5Name(), StringTable.PathButton5Tag(), buttonCommand_Click);
            InitializePathButton(resources, teleportButton, StringTable.TeleportButtonName(), StringTable.TeleportButtonTag(), target_teleport_Click);
            InitializePathButton(resources, pathButton6, StringTable.PathButton6Name(), StringTable.PathButton6Tag(), buttonCommand_Click);
            InitializePathButton(resources, pathButton7, StringTable.PathButton7Name(), StringTable.PathButton7Tag(), buttonCommand_Click);
            InitializePathButton(resources, pathButton8, StringTable.PathButton8Name(), StringTable.PathButton8Tag(), buttonCommand_Click);
            InitializePathButton(resources, waitButton, StringTable.WaitButtonName(), StringTable.WaitButtonTag(), target_wait_Click);
            InitializePathButton(resources, pathButton9, StringTable.PathButton9Name(), StringTable.PathButton9Tag(), buttonCommand_Click);
            InitializePathButton(resources, pathButton10, StringTable.PathButton10Name(), StringTable.PathButton10Tag(), buttonCommand_Click);
            InitializePathButton(resources, pathButton11, StringTable.PathButton11Name(), StringTable.PathButton11Tag(), buttonCommand_Click);
            InitializePathButton(resources, pathButton12, StringTable.PathButton12Name(), StringTable.PathButton12Tag(), buttonCommand_Click);
            InitializePathButton(resources, pathButton13, StringTable.PathButton13Name(), StringTable.PathButton13Tag(), buttonCommand_Click);
            InitializePathButton(resources, pathButton14, StringTable.PathButton14Name(), StringTable.PathButton14Tag(), buttonCommand_Click);
            InitializePathButton(resources, pathButton15, StringTable.PathButton15Name(), StringTable.PathButton15Tag(), buttonCommand_Click);
            InitializePathButton(resources, pathButton16, StringTable.PathButton16Name(), StringTable.PathButton16Tag(), buttonCommand_Click);
            InitializePathButton(resources, pathButton17, StringTable.PathButton17Name(), StringTable.PathButton17Tag(), buttonCommand_Click);
            InitializePathButton(resources, pathButton18, StringTable.PathButton18Name(), StringTable.PathButton18Tag(), buttonCommand_Click);
            InitializePathButton(resources, pathButton19, StringTable.PathButton19Name(), StringTable.PathButton19Tag(), buttonCommand_Click);
            InitializePathButton(resources, imageButton, StringTable.ImageButtonName(), StringTable.ImageButtonTag(), target_image_Click);
            InitializePathButton(resources, soundButton, StringTable.SoundButtonName(), StringTable.SoundButtonTag(), target_voice_Click);
            InitializePathButton(resources, scriptButton, StringTable.ScriptButtonName(), StringTable.ScriptButtonTag(), target_eval_Click);
            InitializePathButton(resources, faceButton, StringTable.FaceButtonName(), StringTable.FaceButtonTag(), target_face_Click);
            InitializePathButton(resources, variableButton, StringTable.VariableButtonName(), StringTable.VariableButtonTag(), target_member_Click);

            // フォーム
            AcceptButton = okButton;
            resources.ApplyResources(this, StringTable.FormResourceName());
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = cancelButton;
            Controls.Add(commandPanel);
            Controls.Add(optionGroupBox);
            Controls.Add(previewListBox);
            Controls.Add(targetComboBox);
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = StringTable.DialogName();
            ShowIcon = false;
            SizeGripStyle = SizeGripStyle.Hide;
            Load += this_Load;
            optionGroupBox.ResumeLayout(false);
            optionGroupBox.PerformLayout();
            commandPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
