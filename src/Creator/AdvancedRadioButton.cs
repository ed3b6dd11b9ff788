/*
 * Draws a CheckBox as a radio button and makes it exclusive among the AdvancedRadioButtons that
 * share its GroupName, searched either under the immediate parent or across the whole form, nested
 * containers included. Checking one unchecks the rest of its group through OnCheckedChanged, and
 * clicks on a button that is already checked are ignored, so the user cannot clear it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Creator {
    public class AdvancedRadioButton : CheckBox {

        #region Variables
        
        [Category("AdvancedRadioButton")]
        [Description("Gets or sets the level that specifies which RadioButton controls are affected.")]
        [DefaultValue(Level.Parent)]
        public Level GroupNameLevel { get; set; }

        [Category("AdvancedRadioButton")]
        [Description("Gets or sets the name that specifies which RadioButton controls are mutually exclusive.")]
        public String GroupName { get; set; }
    
        #endregion

        /// <summary>
        /// Only a change to checked unchecks the others; unchecking them re-enters this method with
        /// Checked false, so no further chain follows. Buttons with no GroupName all form one
        /// group, since null equals null.
        /// </summary>
        protected override void OnCheckedChanged(EventArgs e) {
            base.OnCheckedChanged(e);
            if (Checked) {
                dynamic ctrl = null;
                switch (GroupNameLevel) {
                    case Level.Parent:
                        if (Parent != null) {
                            ctrl = GetAll(Parent, typeof(AdvancedRadioButton));
                        }
                        break;
                    case Level.Form:
                        if (FindForm() != null) {
                            ctrl = GetAll(FindForm(), typeof(AdvancedRadioButton));
                        }
                        break;
                }
                // With no parent, or no form, ctrl stays null and nothing is unchecked.
                if (ctrl != null) {
                    foreach (Control c in ctrl) {
                        if (c != this) {
                            if (((AdvancedRadioButton)c).GroupName == GroupName) {
                                ((AdvancedRadioButton)c).Checked = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A CheckBox toggles on click, so skipping the base call keeps a checked button checked.
        /// </summary>
        protected override void OnClick(EventArgs e) {
            if (!Checked) {
                base.OnClick(e);
            }
        }

        /// <summary>
        /// Disabled takes precedence over focus when the glyph state is picked. The glyph is drawn
        /// at the left edge, vertically centred, and the text goes in the rectangle to its right.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pevent) {
            pevent.Graphics.Clear(BackColor);
            CheckBoxRenderer.DrawParentBackground(pevent.Graphics, pevent.ClipRectangle, this);
            System.Windows.Forms.VisualStyles.RadioButtonState RadioButtonState;
            if (Checked) {
                RadioButtonState = System.Windows.Forms.VisualStyles.RadioButtonState.CheckedNormal;
                if (Focused) {
                    RadioButtonState = System.Windows.Forms.VisualStyles.RadioButtonState.CheckedHot;
                }
                if (!Enabled) {
                    RadioButtonState = System.Windows.Forms.VisualStyles.RadioButtonState.CheckedDisabled;
                }
            }
            else {
                RadioButtonState = System.Windows.Forms.VisualStyles.RadioButtonState.UncheckedNormal;
                if (Focused) {
                    RadioButtonState = System.Windows.Forms.VisualStyles.RadioButtonState.UncheckedHot;
                }
                if (!Enabled) {
                    RadioButtonState = System.Windows.Forms.VisualStyles.RadioButtonState.UncheckedDisabled;
                }
            }
            Size glyphSize = RadioButtonRenderer.GetGlyphSize(pevent.Graphics, RadioButtonState);
            Rectangle textRectangle = ClientRectangle;
            textRectangle.Width -= glyphSize.Width;
            textRectangle.Location = new Point(textRectangle.Left + glyphSize.Width, textRectangle.Top);
            RadioButtonRenderer.DrawRadioButton(pevent.Graphics, new Point(0, textRectangle.Height / 2 - glyphSize.Height / 2), textRectangle, Text, Font, Focused, RadioButtonState);
        }

        /// <summary>
        /// Returns every descendant of control whose exact type matches, searched recursively;
        /// control itself is excluded, and subclasses of type do not match.
        /// </summary>
        IEnumerable<Control> GetAll(Control control, Type type) {
            var controls = control.Controls.Cast<Control>();
            return controls.SelectMany(ctrl => GetAll(ctrl, type)).Concat(controls).Where(c => c.GetType() == type);
        }

        public enum Level {
            Parent = 0,
            Form = 1,
        }
    }
}
