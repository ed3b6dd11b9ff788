/*
 * Makes a check box that draws itself as a radio button and, once checked, unchecks every other
 * control of exactly this type that has the same GroupName. GroupNameLevel sets where the others
 * are searched for: all nested controls under the parent, or under the whole form. Clicking a
 * button that is already checked does nothing, so a button is only cleared when another one in its
 * group gets checked.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;
using System.Linq;

namespace Dialogs
{
    public class AdvancedRadioButton : CheckBox
    {
        public enum RadioGroupScope { Parent, Form }
        #region Properties
        RadioGroupScope groupNameLevel;
        [CategoryAttribute("AdvancedRadioButton"), DescriptionAttribute("Gets or sets the level that specifies which RadioButton controls are affected."), DefaultValueAttribute(RadioGroupScope.Parent)]
        public RadioGroupScope GroupNameLevel
        {
            get { return groupNameLevel; }
            set { groupNameLevel = value; }
        }
        string groupName;
        [DescriptionAttribute("Gets or sets the name that specifies which RadioButton controls are mutually exclusive."), CategoryAttribute("AdvancedRadioButton")]
        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }
        #endregion
        protected override void OnCheckedChanged(EventArgs a)
        {
            base.OnCheckedChanged(a);
            if (Checked)
            {
                // This stays null when the control has no parent or form, and then the loop below
                // is skipped.
                dynamic obj = null;
                switch (GroupNameLevel)
                {
                    case RadioGroupScope.Parent:
                        if (Parent != null)
                            obj = FindControls(Parent, typeof(AdvancedRadioButton));
                        break;
                    case RadioGroupScope.Form:
                        if (FindForm() != null)
                            obj = FindControls(FindForm(), typeof(AdvancedRadioButton));
                        break;
                }
                // Buttons with a null GroupName match each other too. Unchecking the others raises
                // their own OnCheckedChanged, but with Checked false they search no further.
                if (obj != null)
                    foreach (Control control in obj)
                        if (control != this && (control as AdvancedRadioButton).GroupName == GroupName)
                            (control as AdvancedRadioButton).Checked = false;
            }
        }
        protected override void OnClick(EventArgs a)
        {
            // The base CheckBox click toggles the state, so skipping it stops a click from
            // unchecking this button.
            if (!Checked)
                base.OnClick(a);
        }
        protected override void OnPaint(PaintEventArgs a)
        {
            // Painting the parent's background over the cleared area lets the button blend with
            // its container.
            a.Graphics.Clear(BackColor);
            CheckBoxRenderer.DrawParentBackground(a.Graphics, a.ClipRectangle, this);
            RadioButtonState rdbState;
            if (Checked)
            {
                rdbState = RadioButtonState.CheckedNormal;
                // Disabled is set last, so it wins over focus, and focus is drawn as the Hot
                // state.
                if (Focused)
                    rdbState = RadioButtonState.CheckedHot;
                if (!Enabled)
                    rdbState = RadioButtonState.CheckedDisabled;
            }
            else
            {
                rdbState = RadioButtonState.UncheckedNormal;
                if (Focused)
                    rdbState = RadioButtonState.UncheckedHot;
                if (!Enabled)
                    rdbState = RadioButtonState.UncheckedDisabled;
            }
            Size rdbSize = RadioButtonRenderer.GetGlyphSize(a.Graphics, rdbState);
            Rectangle textBounds = ClientRectangle;
            // The text starts right after the glyph. The glyph is centred vertically: a height of
            // 20 and a glyph of 13 give 10 - 6 = 4.
            textBounds.Width -= rdbSize.Width;
            textBounds.Location = new Point(textBounds.Left + rdbSize.Width, textBounds.Top);
            RadioButtonRenderer.DrawRadioButton(a.Graphics, new Point(0, textBounds.Height / 2 - (rdbSize.Height / 2)), textBounds, Text, Font, Focused, rdbState);
        }
        IEnumerable<Control> FindControls(Control parent, Type controlType)
        {
            var children = from Control control in parent.Controls select control;
            // This recurses to every depth and matches the exact type, so subclasses are left out.
            // The query is lazy and runs again each time it is enumerated.
            return from Control control in children.SelectMany(child => FindControls(child, controlType)).Concat(children) where control.GetType() == controlType select control;
        }
    }
}
