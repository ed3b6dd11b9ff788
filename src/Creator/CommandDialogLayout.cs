/*
 * Helpers for building simple command-editing forms in code. Rows of label plus field are stacked
 * top to bottom with a running y offset passed by ref; Finish then adds OK and Cancel and sizes
 * the form from the final y, so all rows must be added before Finish. Edit shows such a form for a
 * copy of an existing command, or a new command of the given type, and returns the edited copy
 * only on OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GameData;
using App.Sheets.Translation;
using Localization;

namespace Creator
{
    internal static class CommandDialogLayout
    {
        private const int Margin = 12;
        private const int LabelWidth = 120;
        private const int FieldWidth = 220;

        internal static T Row<T>(Form form, string text, T field, ref int y) where T : Control
        {
            // A null text gives no label; the field still sits in the field column.
            return Row(form, text == null ? null : new Label { Text = text, AutoSize = false }, field, ref y);
        }

        internal static T Row<T>(Form form, Control label, T field, ref int y) where T : Control
        {
            if (label != null)
            {
                label.Location = new Point(Margin, y + 3);
                label.Size = new Size(LabelWidth, 20);
                form.Controls.Add(label);
            }
            if (field != null)
            {
                // Fields start at x = 12 + 120 + 6 = 138, six pixels right of the label column.
                field.Location = new Point(Margin + LabelWidth + 6, y);
                field.Width = FieldWidth;
                form.Controls.Add(field);
            }
            // A row advances by the taller of 24 and the field's height, plus 8; e.g. a 21-pixel
            // combo box advances y by 32, a 40-pixel field by 48, and a row with no field by 32.
            y += Math.Max(24, field == null ? 20 : field.Height) + 8;
            return field;
        }

        internal static ComboBox List(params string[] items)
        {
            ComboBox comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            comboBox.Items.AddRange(items);
            return comboBox;
        }

        internal static NumericUpDown Number(decimal min, decimal max, int decimals = 0)
        {
            // One or more decimal places step by 0.1, otherwise by 1.
            return new Dialogs.NumericInput { Minimum = min, Maximum = max, DecimalPlaces = decimals, Increment = decimals > 0 ? 0.1m : 1m };
        }

        internal static GameMapEventCommand Edit(Form form, ref GameMapEventCommand command, GameMapEventCommand data, int type)
        {
            // Works on a deep clone so a cancelled dialog leaves the data unchanged; the clone is
            // assigned to the ref parameter before the form is shown, so the caller's variable
            // already refers to it.
            command = data == null ? new GameMapEventCommand { type = type } : Helpers.DeepCloneMessage(data);
            if (form.ShowDialog() != DialogResult.OK)
            {
                return null;
            }
            // Control values are copied into the command only after OK.
            ControlExtensions.SaveControlValues(form, command, null);
            return command;
        }

        internal static void Finish(Form form, string title, int y)
        {
            // Width is 12 + 120 + 6 + 220 + 12 = 370; OK sits at x = 370 - 12 - 88 - 6 - 88 = 176
            // and Cancel at 270, both aligned to the right.
            int width = Margin + LabelWidth + 6 + FieldWidth + Margin;
            Button okButton = new Button { Text = StringTable.CmdOkText(), DialogResult = DialogResult.OK, Size = new Size(88, 26), Location = new Point(width - Margin - 88 - 6 - 88, y + 4) };
            Button cancelButton = new Button { Text = StringTable.CmdCancelText(), DialogResult = DialogResult.Cancel, Size = new Size(88, 26), Location = new Point(width - Margin - 88, y + 4) };
            form.Controls.Add(okButton);
            form.Controls.Add(cancelButton);
            form.AcceptButton = okButton;
            form.CancelButton = cancelButton;
            // The height leaves 4 pixels above the 26-pixel buttons and a 12-pixel margin below
            // them.
            form.ClientSize = new Size(width, y + 4 + 26 + Margin);
            form.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowIcon = false;
            form.ShowInTaskbar = false;
            form.StartPosition = FormStartPosition.CenterParent;
            form.Text = title;
        }
    }
}
