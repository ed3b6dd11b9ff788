/*
 * Provides a modal WinForms editor for a list of integers drawn as a bar graph. EditValues copies
 * the caller's list into values, shows the dialog, and copies the edited list back only on OK. The
 * level box picks a 1-based entry and the value box edits that entry. Clicking a bar moves the
 * level box, and Generate refills every entry by linear interpolation from first to last. Each
 * handler shares the values list and redraws the graph.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Localization;

namespace Creator
{
    public class SetGraphDialog : Form
    {
        private readonly PictureBox graph = new PictureBox();
        private readonly NumericUpDown levelInput = new NumericUpDown();
        private readonly NumericUpDown valueInput = new NumericUpDown();
        private readonly NumericUpDown firstInput = new NumericUpDown();
        private readonly NumericUpDown lastInput = new NumericUpDown();
        private readonly Button generateButton = new Button();
        private readonly Button okButton = new Button();
        private readonly Button cancelButton = new Button();
        /// <summary>
        /// The working copy that every handler reads and writes. The caller's list is touched only
        /// when the dialog returns OK.
        /// </summary>
        private List<int> values = new List<int>();

        public SetGraphDialog()
        {
            Text = StringTable.GraphDialogTitle();
            ClientSize = new Size(480, 284);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;

            graph.SetBounds(12, 12, 456, 160);
            graph.BorderStyle = BorderStyle.FixedSingle;
            graph.BackColor = Color.White;
            graph.Paint += OnGraphPaint;
            graph.MouseDown += OnGraphMouseDown;

            AddLabel(StringTable.GraphLevelText(), 12, 186);
            levelInput.SetBounds(100, 184, 80, 20);
            levelInput.ValueChanged += OnLevelChanged;
            AddLabel(StringTable.GraphValueText(), 200, 186);
            valueInput.SetBounds(288, 184, 100, 20);
            // NumericUpDown's Minimum stays at its default of 0, and assigning a Value outside the
            // range throws. That is why every load into these boxes clamps negatives with
            // Math.Max(0, ...).
            valueInput.Maximum = int.MaxValue;
            valueInput.ValueChanged += OnValueChanged;

            AddLabel(StringTable.GraphFirstText(), 12, 218);
            firstInput.SetBounds(100, 216, 80, 20);
            firstInput.Maximum = int.MaxValue;
            AddLabel(StringTable.GraphLastText(), 200, 218);
            lastInput.SetBounds(288, 216, 100, 20);
            lastInput.Maximum = int.MaxValue;
            generateButton.SetBounds(394, 214, 74, 24);
            generateButton.Text = StringTable.GraphGenerateText();
            generateButton.Click += OnGenerateClick;

            okButton.SetBounds(312, 250, 75, 24);
            okButton.Text = StringTable.GraphOkText();
            okButton.DialogResult = DialogResult.OK;
            cancelButton.SetBounds(393, 250, 75, 24);
            cancelButton.Text = StringTable.GraphCancelText();
            cancelButton.DialogResult = DialogResult.Cancel;
            AcceptButton = okButton;
            CancelButton = cancelButton;

            Controls.AddRange(new Control[] { graph, levelInput, valueInput, firstInput, lastInput, generateButton, okButton, cancelButton });
        }

        private void AddLabel(string text, int x, int y)
        {
            Label label = new Label();
            label.Text = text;
            label.SetBounds(x, y, 86, 16);
            Controls.Add(label);
        }

        public DialogResult EditValues(List<int> target)
        {
            if (target == null || target.Count == 0)
            {
                return DialogResult.Cancel;
            }
            // The copy is replaced before the level limits change, because raising Minimum to 1
            // can move the current level and fire OnLevelChanged, which must index the new list.
            // Null or empty input returns Cancel without showing the dialog.
            values = new List<int>(target);
            levelInput.Minimum = 1;
            levelInput.Maximum = values.Count;
            levelInput.Value = 1;
            valueInput.Value = Math.Max(0, values[0]);
            firstInput.Value = Math.Max(0, values[0]);
            lastInput.Value = Math.Max(0, values[values.Count - 1]);
            DialogResult result = ShowDialog();
            if (result == DialogResult.OK)
            {
                // Clears and refills in place, so any other reference to the caller's list sees
                // the edits.
                target.Clear();
                target.AddRange(values);
            }
            return result;
        }

        public static void DrawBars(List<int> values, PaintEventArgs e, Size size, float max)
        {
            if (values.Count == 0 || max <= 0f)
            {
                return;
            }
            // Each bar gets an equal share of the width, scaled against max. Example: 4 values
            // across 456 px gives 114 px each, and a value of 50 with max 200 in a 160 px area
            // gives a 40 px bar starting at y 120. Negative values draw as zero. A max of 0 or
            // less, such as all-zero data, draws nothing. Math.Max(1f, ...) keeps bars visible
            // when there are more values than pixels.
            float width = (float)size.Width / values.Count;
            using (Brush brush = new SolidBrush(Color.FromArgb(255, 96, 160, 255)))
            {
                for (int i = 0; i < values.Count; i++)
                {
                    float height = Math.Max(0, values[i]) / max * size.Height;
                    e.Graphics.FillRectangle(brush, i * width, size.Height - height, Math.Max(1f, width), height);
                }
            }
        }

        private void OnGraphPaint(object sender, PaintEventArgs e)
        {
            DrawBars(values, e, graph.ClientSize, values.Count > 0 ? values.Max() : 0f);
            if (values.Count > 0)
            {
                float width = (float)graph.ClientSize.Width / values.Count;
                // Outlines the selected bar. The height is reduced by 1 so the bottom edge stays
                // inside the client area.
                e.Graphics.DrawRectangle(Pens.Red, ((int)levelInput.Value - 1) * width, 0, Math.Max(1f, width), graph.ClientSize.Height - 1);
            }
        }

        private void OnGraphMouseDown(object sender, MouseEventArgs e)
        {
            if (values.Count > 0)
            {
                // Maps the click x to a bar index. Example: 10 values in a 450 px area, click at x
                // 100 gives 100 * 10 / 450 = 2, which is level 3. The clamp keeps the right edge
                // inside 1 to Count.
                int index = e.X * values.Count / Math.Max(1, graph.ClientSize.Width);
                levelInput.Value = Math.Min(values.Count, Math.Max(1, index + 1));
            }
        }

        private void OnLevelChanged(object sender, EventArgs e)
        {
            if (values.Count > 0)
            {
                valueInput.Value = Math.Max(0, values[(int)levelInput.Value - 1]);
            }
            graph.Invalidate();
        }

        private void OnValueChanged(object sender, EventArgs e)
        {
            if (values.Count > 0)
            {
                values[(int)levelInput.Value - 1] = (int)valueInput.Value;
            }
            graph.Invalidate();
        }

        private void OnGenerateClick(object sender, EventArgs e)
        {
            int first = (int)firstInput.Value;
            int last = (int)lastInput.Value;
            for (int i = 0; i < values.Count; i++)
            {
                // Rounds a straight line from first to last. Example: first 0, last 10, 4 values
                // gives 0, 3.33 → 3, 6.67 → 7, 10. Math.Round rounds halves to even, so 2.5
                // becomes 2. A single value takes first.
                values[i] = values.Count == 1 ? first : (int)Math.Round(first + (double)(last - first) * i / (values.Count - 1));
            }
            valueInput.Value = Math.Max(0, values[(int)levelInput.Value - 1]);
            graph.Invalidate();
        }
    }
}
