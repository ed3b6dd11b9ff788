/*
 * Holds editor-wide state in static fields and announces each change through one shared event
 * emitter, so views registered with AddListener can react to layer, tool, scale and display
 * toggles. Each setter stores the value first and then dispatches, even when the value did not
 * change. The class also has helpers for dialogs: enabling child controls, cropping bitmaps,
 * checking a web endpoint for a newer version, and Prompt methods. These build a small modal form
 * around given inputs and copy the result into ref parameters only on OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Actions;
using Commons;
using Core;
using Creator.Components;
using Creator.Properties;
using GameData;
using Localization;

namespace Dialogs
{
    public static class EditorState
    {
        /// <summary>
        /// Single emitter shared by all properties; listeners receive the PacketId of the change
        /// and the new value as args.
        /// </summary>
        private static readonly EventEmitter emitter = new EventEmitter();
        private static Difficulty layer = Difficulty.Tile1;
        private static SortOrder2 tileKind = SortOrder2.Pen;
        private static Direction viewMode = Direction.All;
        private static int scaleValue = 1;
        private static bool focusLayer = false;
        private static bool collision = false;
        private static bool eventName = true;

        public static Difficulty currentLayer
        {
            get { return layer; }
            set { layer = value; NotifyListeners(PacketId.EventsReset, value); }
        }

        public static bool isTileLayer
        {
            // Relies on the numeric order of Difficulty: TileAll or any value from Tile1 to Tile4
            // inclusive counts as a tile layer, so Tile3 gives true.
            get { return layer == Difficulty.TileAll || (layer >= Difficulty.Tile1 && layer <= Difficulty.Tile4); }
        }

        public static SortOrder2 defaultTileKind
        {
            get { return tileKind; }
            set { tileKind = value; NotifyListeners(PacketId.FILL_MODE_UPDATED, value); }
        }

        public static int scale
        {
            get { return scaleValue; }
            // Values below 1 are stored as 1, and listeners get the clamped value: assigning 0 or
            // -3 both dispatch 1.
            set { scaleValue = Math.Max(1, value); NotifyListeners(PacketId.TileEvents, scaleValue); }
        }

        public static Direction layerViewMode
        {
            get { return viewMode; }
            // layerViewMode and the three bool toggles below all dispatch TileLayer with only the
            // new value. A listener cannot tell which one changed without reading the properties
            // back.
            set { viewMode = value; NotifyListeners(PacketId.TileLayer, value); }
        }

        public static bool focusCurrentLayer
        {
            get { return focusLayer; }
            set { focusLayer = value; NotifyListeners(PacketId.TileLayer, value); }
        }

        public static bool showCollision
        {
            get { return collision; }
            set { collision = value; NotifyListeners(PacketId.TileLayer, value); }
        }

        public static bool bShowEventName
        {
            get { return eventName; }
            set { eventName = value; NotifyListeners(PacketId.TileLayer, value); }
        }

        public static void AddListener(SolsavikEventListener listener)
        {
            emitter.AddListener(listener);
        }

        public static void RemoveListener(SolsavikEventListener listener)
        {
            emitter.RemoveListener(listener);
        }

        public static void NotifyListeners(PacketId type, object args)
        {
            emitter.DispatchEvent(type, args);
        }

        /// <summary>
        /// Touches only the direct children of parent. Grandchildren keep their own Enabled flag,
        /// though WinForms reports them disabled while an ancestor is disabled.
        /// </summary>
        public static void SetChildrenEnabled(Control parent, bool enabled)
        {
            foreach (Control control in parent.Controls)
            {
                control.Enabled = enabled;
            }
        }

        /// <summary>
        /// Copies rect from source into a new bitmap of the same size at 0,0. For rect (32, 16, 16,
        /// 16) the result is 16 by 16, holding source pixels x 32..47 and y 16..31. A width or
        /// height of 0 still yields a 1 by 1 bitmap, and parts of rect outside source stay
        /// transparent. The caller owns the result.
        /// </summary>
        public static Bitmap CropBitmap(Bitmap source, Rectangle rect)
        {
            Bitmap result = new Bitmap(Math.Max(1, rect.Width), Math.Max(1, rect.Height));
            using (Graphics g = Graphics.FromImage(result))
            {
                g.DrawImage(source, new Rectangle(0, 0, rect.Width, rect.Height), rect, GraphicsUnit.Pixel);
            }
            return result;
        }

        /// <summary>
        /// Downloads a JSON document from the update path and compares its version number with
        /// Helpers.GetVersionNumber(). If the download is larger, it asks the user; on Yes it
        /// starts StringTable.ouu() with the reply's URL as the argument. silent hides the
        /// no-update and failure messages but never the update question.
        /// </summary>
        public static void CheckForUpdates(bool silent)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    string text = Encoding.UTF8.GetString(client.DownloadData(new Uri(new Uri(StringTable.ndl()), StringTable.UpdateCheckPath())));
                    JsonValue result = JsonParser.ToParams(text);
                    int latest = result[StringTable.UpdateVersionKey()].AsInt;
                    if (latest > Helpers.GetVersionNumber())
                    {
                        if (MessageBox.Show(string.Format(StringTable.UpdateAvailableMessage(), Helpers.FormatMilliseconds(latest, false)), Strings.Alert, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                        {
                            System.Diagnostics.Process.Start(StringTable.ouu(), result[StringTable.UpdateUrlKey()].AsString);
                        }
                    }
                    else if (!silent)
                    {
                        MessageBox.Show(StringTable.NoUpdateMessage(), Strings.Alert, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception)
            {
                // Any exception from the download, parsing or comparison ends here and is shown
                // only when silent is false.
                if (!silent)
                {
                    MessageBox.Show(StringTable.UpdateCheckFailedMessage(), Strings.Alert, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Builds a throwaway modal form with the rows stacked top to bottom and an OK/Cancel pair
        /// beneath. AcceptButton and CancelButton map Enter and Esc to OK and Cancel. GrowAndShrink
        /// sizes the form to its content, and the using block disposes it on return.
        /// </summary>
        private static DialogResult ShowPrompt(string title, params Control[] rows)
        {
            using (Form form = new Form())
            {
                FlowLayoutPanel panel = new FlowLayoutPanel() { FlowDirection = FlowDirection.TopDown, AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(8), WrapContents = false };
                foreach (Control row in rows)
                {
                    panel.Controls.Add(row);
                }
                FlowLayoutPanel buttons = new FlowLayoutPanel() { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Anchor = AnchorStyles.Right };
                Button cancel = new Button() { Text = StringTable.PromptCancelText(), DialogResult = DialogResult.Cancel };
                Button ok = new Button() { Text = StringTable.PromptOkText(), DialogResult = DialogResult.OK };
                buttons.Controls.Add(cancel);
                buttons.Controls.Add(ok);
                panel.Controls.Add(buttons);
                form.Text = title;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.MinimizeBox = form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.AutoSize = true;
                form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                form.Controls.Add(panel);
                return form.ShowDialog();
            }
        }

        private static Label PromptLabel(string text)
        {
            return new Label() { Text = text, AutoSize = true };
        }

        /// <summary>
        /// DropDownList prevents free typing. The start index is clamped into range, so index 7
        /// with three items selects 2 and -1 selects 0; an empty list leaves nothing selected.
        /// </summary>
        private static ComboBox PromptList<T>(List<NameData<T>> items, int index)
        {
            ComboBox combo = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Width = 260 };
            foreach (NameData<T> item in items)
            {
                combo.Items.Add(item);
            }
            if (combo.Items.Count > 0)
            {
                combo.SelectedIndex = Math.Max(0, Math.Min(index, combo.Items.Count - 1));
            }
            return combo;
        }

        /// <summary>
        /// Each click opens the player selector with the latest list. A non-null result replaces
        /// the captured targets, so the next click starts from it, and is passed to changed;
        /// cancelling the selector changes nothing.
        /// </summary>
        private static Button TargetsButton(List<int> targets, Action<List<int>> changed)
        {
            Button button = new Button() { Text = Strings.Target + StringTable.GetString16(), AutoSize = true };
            button.Click += delegate
            {
                List<int> list = new PlayerSelectDialog().SelectPlayers(targets, Project.instance?.ProjectData);
                if (list != null)
                {
                    targets = list;
                    changed(list);
                }
            };
            return button;
        }

        public static DialogResult PromptInt(string title, ref int value, int min, int max)
        {
            NumericInput input = new NumericInput() { Minimum = min, Maximum = max, Width = 260 };
            // Clamped first because NumericUpDown throws when Value lies outside Minimum..Maximum,
            // which the initializer has already set. With value 150 and max 100 the box shows 100.
            input.Value = Math.Max(min, Math.Min(max, value));
            DialogResult result = ShowPrompt(title, PromptLabel(title), input);
            if (result == DialogResult.OK)
            {
                value = (int)input.Value;
            }
            return result;
        }

        public static DialogResult PromptFloat(string title, ref float value, float min, float max)
        {
            // Two decimal places with a 0.1 step; the float bounds and value go to decimal for the
            // control and back to float on OK.
            NumericInput input = new NumericInput() { Minimum = (decimal)min, Maximum = (decimal)max, DecimalPlaces = 2, Increment = 0.1m, Width = 260 };
            input.Value = (decimal)Math.Max(min, Math.Min(max, value));
            DialogResult result = ShowPrompt(title, PromptLabel(title), input);
            if (result == DialogResult.OK)
            {
                value = (float)input.Value;
            }
            return result;
        }

        public static DialogResult PromptText(string title, ref string text)
        {
            TextBox input = new TextBox() { Text = text, Width = 260 };
            DialogResult result = ShowPrompt(title, PromptLabel(title), input);
            if (result == DialogResult.OK)
            {
                text = input.Text;
            }
            return result;
        }

        public static DialogResult PromptMultilineText(string title, ref string text)
        {
            // AcceptsReturn and AcceptsTab make Enter and Tab type into the box instead of
            // pressing OK or moving focus.
            TextBox input = new TextBox() { Text = text, Multiline = true, AcceptsReturn = true, AcceptsTab = true, ScrollBars = ScrollBars.Both, Size = new Size(420, 240) };
            DialogResult result = ShowPrompt(title, PromptLabel(title), input);
            if (result == DialogResult.OK)
            {
                text = input.Text;
            }
            return result;
        }

        public static DialogResult PromptComboBox<T>(string title, List<NameData<T>> items, ref int index)
        {
            ComboBox combo = PromptList(items, index);
            DialogResult result = ShowPrompt(title, PromptLabel(title), combo);
            // index stays unchanged when nothing is selected, which happens only for an empty
            // items list.
            if (result == DialogResult.OK && combo.SelectedIndex >= 0)
            {
                index = combo.SelectedIndex;
            }
            return result;
        }

        public static DialogResult PromptComboBoxWithTargets<T>(string title, List<NameData<T>> items, ref int index, ref List<int> targets)
        {
            // A ref parameter cannot be captured by a lambda, so the callback writes the chosen
            // list into this local. It is copied to targets only on OK; a cancelled prompt keeps
            // the old targets even if players were picked.
            List<int> selected = targets;
            ComboBox combo = PromptList(items, index);
            DialogResult result = ShowPrompt(title, PromptLabel(title), combo, TargetsButton(targets, list => selected = list));
            if (result == DialogResult.OK)
            {
                if (combo.SelectedIndex >= 0)
                {
                    index = combo.SelectedIndex;
                }
                targets = selected;
            }
            return result;
        }

        /// <summary>
        /// type 0 means value is a literal number; any other type means value is a variable index.
        /// The number box starts at the clamped value only for type 0, else at min, and the combo
        /// starts at value only otherwise. On OK, type 3 with value 2 and the variable radio chosen
        /// gives type 1 and value 2. An empty variable list gives value 0.
        /// </summary>
        public static DialogResult PromptIntOrVariable<T>(string title, string label, string intLabel, string variableLabel, ref int value, int min, int max, List<NameData<T>> variables, ref int type)
        {
            RadioButton intRadio = new RadioButton() { Text = intLabel, AutoSize = true, Checked = type == 0 };
            NumericInput input = new NumericInput() { Minimum = min, Maximum = max, Width = 260 };
            input.Value = type == 0 ? Math.Max(min, Math.Min(max, value)) : min;
            RadioButton variableRadio = new RadioButton() { Text = variableLabel, AutoSize = true, Checked = type != 0 };
            ComboBox combo = PromptList(variables, type != 0 ? value : 0);
            // Both radio buttons are added to the same panel, so checking one unchecks the other.
            DialogResult result = ShowPrompt(title, PromptLabel(label), intRadio, input, variableRadio, combo);
            if (result == DialogResult.OK)
            {
                type = intRadio.Checked ? 0 : 1;
                value = intRadio.Checked ? (int)input.Value : Math.Max(0, combo.SelectedIndex);
            }
            return result;
        }

        /// <summary>
        /// Follows PromptIntOrVariable with two combos, and handles targets as
        /// PromptComboBoxWithTargets does. value becomes the selected index of the combo whose
        /// radio is checked, with -1 raised to 0.
        /// </summary>
        public static DialogResult PromptCharacterVariable<T1, T2>(string title, string label, string characterLabel, string variableLabel, ref int value, List<NameData<T1>> characters, List<NameData<T2>> variables, ref int type, ref List<int> targets)
        {
            List<int> selected = targets;
            RadioButton characterRadio = new RadioButton() { Text = characterLabel, AutoSize = true, Checked = type == 0 };
            ComboBox characterCombo = PromptList(characters, type == 0 ? value : 0);
            RadioButton variableRadio = new RadioButton() { Text = variableLabel, AutoSize = true, Checked = type != 0 };
            ComboBox variableCombo = PromptList(variables, type != 0 ? value : 0);
            DialogResult result = ShowPrompt(title, PromptLabel(label), characterRadio, characterCombo, variableRadio, variableCombo, TargetsButton(targets, list => selected = list));
            if (result == DialogResult.OK)
            {
                type = characterRadio.Checked ? 0 : 1;
                value = Math.Max(0, characterRadio.Checked ? characterCombo.SelectedIndex : variableCombo.SelectedIndex);
                targets = selected;
            }
            return result;
        }
    }
}
