/*
 * Extension helpers for WinForms editors. They fill list, combo and list view controls from
 * NameData items while keeping a selection, clamp values set on numeric and track controls, and
 * move a command's arguments to and from a form's controls according to their Tag strings. Each
 * Fill method runs its work between EventHandlerBackup's DetachHandlers and ReattachHandlers
 * calls, then restores a selection. LoadControlValues and SaveControlValues walk the same control
 * tree with the same tag rules, in opposite directions. The rest binds controls, reports
 * PropertyGrid value sets and draws an image in nine slices.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

using System.Reflection;
using System.Windows.Forms;

using GameData;
using Creator.Components;

namespace App.Sheets.Translation
{
    public static class ControlExtensions
    {
        public static void SetDoubleBuffered(this Control control, bool enabled)
        {
            // SetStyle is protected on Control, so it is reached through reflection. It is looked
            // up on typeof(Control), not on the runtime type, which makes one lookup serve every
            // derived control.
            typeof(Control).GetMethod("SetStyle", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { ControlStyles.OptimizedDoubleBuffer, enabled });
        }

        /// <summary>
        /// Replaces the items of a list view: each item shows name, has args as subitems and
        /// carries data in Tag. Returns the data of the item that was selected before the refill,
        /// or default when none was. The selection is restored by index, not by value: with index 3
        /// selected, index 3 stays selected if the new list has at least 4 items, otherwise the
        /// last item is selected.
        /// </summary>
        public static T FillListView<T>(this ListView listView, IEnumerable<NameData<T>> items, bool numbered = false)
        {
            listView.FullRowSelect = true;
            EventHandlerBackup backup = new EventHandlerBackup(listView);

            backup.DetachHandlers();

            if (numbered)
            {
                int counter = 0;
                // Numbering rewrites each item's name in place as '#', its position, then the old
                // name, or '.o' when the name is empty: 'Door' and '' become '#0Door' and '#1.o'.
                // ToArray runs the lambda once, so the later Count() calls don't renumber, but the
                // caller's NameData objects are changed.
                items = items.Select(entry => { entry.name = "#" + (counter++) + (entry.name != null && entry.name.Length > 0 ? entry.name : ".o"); return entry; }).ToArray();
            }

            // With nothing selected, index 0 is taken, so the first new item ends up selected.
            int selectedIndex = listView.SelectedIndices.Count > 0 ? listView.SelectedIndices[0] : 0;

            T selected = (listView.SelectedIndices.Count > 0 ? (T)(listView.SelectedItems[0].Tag) : (default(T)));

            listView.Items.Clear();

            foreach (var n in items)
            {
                ListViewItem item = new ListViewItem(n.name);
                item.Tag = n.data;

                foreach (string m in n.args)
                {
                    item.SubItems.Add(m);
                }
                listView.Items.Add(item);
            }

            listView.SelectedIndices.Clear();
            if (selectedIndex >= 0 && selectedIndex < items.Count())
            {
                listView.Items[selectedIndex].Selected = true;
            }
            else if (items.Count() > 0)
            {
                listView.Items[items.Count() - 1].Selected = true;
            }

            backup.ReattachHandlers();

            return selected;
        }

        /// <summary>
        /// Binds the items to the list box by their name and data properties, optionally through
        /// the given BindingSource. The selection is then restored in three tries: by the previous
        /// value, then by the previous index, then the first item. Returns the value selected
        /// afterwards, which can differ from the previous one. TopIndex is saved and set back so
        /// that the list keeps its scroll position.
        /// </summary>
        public static T FillListBox<T>(this ListBox listBox, IEnumerable<NameData<T>> items, BindingSource bindingSource = null, bool numbered = false)
        {
            EventHandlerBackup backup = new EventHandlerBackup(listBox);

            backup.DetachHandlers();

            int topIndex = listBox.TopIndex;
            // BeginUpdate and EndUpdate bracket the rebinding and the selection changes, so the
            // list is not redrawn in between.
            listBox.BeginUpdate();

            if (numbered)
            {
                int counter = 0;
                items = items.Select(entry => { entry.name = "#" + (counter++) + (entry.name != null && entry.name.Length > 0 ? entry.name : ".o"); return entry; }).ToArray();
            }

            int selectedIndex = listBox.SelectedIndex;
            T previousValue = (listBox.SelectedValue == null ? (default(T)) : (T)listBox.SelectedValue);

            listBox.ValueMember = "data";
            listBox.DisplayMember = "name";

            if (bindingSource != null)
            {
                // A fresh array is bound each time, so the data source never holds on to the
                // caller's sequence, which may be lazy.
                bindingSource.DataSource = items.ToArray();
                listBox.DataSource = bindingSource;
            }
            else
            {
                listBox.DataSource = items.ToArray();
            }
            

            // For a value type T, previousValue is never null, so even a default such as 0 is
            // tried as a value.
            if (previousValue != null)
            {
                listBox.SelectedValue = previousValue;
            }
            // Each fallback sits in its own try, so an error while setting the index is ignored
            // and the next fallback still runs.
            try { if (listBox.SelectedIndex < 0 && selectedIndex < listBox.Items.Count) listBox.SelectedIndex = selectedIndex; } catch {}

            try { if (listBox.SelectedIndex < 0 && items.Count() > 0) listBox.SelectedIndex = 0; } catch { }

            listBox.EndUpdate();

            listBox.TopIndex = topIndex;

            backup.ReattachHandlers();

            return listBox.SelectedValue == null ? default(T) : (T) listBox.SelectedValue;
        }

        /// <summary>
        /// Binds the items and reselects the previous value. It returns that previous value, or the
        /// first item's data when there was no selection. This is not always what ends up selected:
        /// if the previous value is missing from the new items, the first item is selected but the
        /// old value is still returned.
        /// </summary>
        public static T FillComboBox<T>(this ComboBox comboBox, IEnumerable<NameData<T>> items, bool numbered = false)
        {
            EventHandlerBackup backup = new EventHandlerBackup(comboBox);

            backup.DetachHandlers();

            if (numbered)
            {
                int counter = 0;
                items = items.Select(entry => { entry.name = "#" + (counter++) + (entry.name != null && entry.name.Length > 0 ? entry.name : ".o"); return entry; }).ToArray();
            }

            // With value types, the null test below always passes, so default(T) is also looked up
            // as a value.
            T selected = comboBox.SelectedIndex >= 0 ? (T)comboBox.SelectedValue : (default(T));

            comboBox.ValueMember = "data";
            comboBox.DisplayMember = "name";
            comboBox.DataSource = items.ToArray();

            if (selected != null)
            {
                comboBox.SelectedValue = selected;
            }
            else
            {
                // FirstOrDefault gives null for an empty sequence, and selected then stays
                // default(T).
                NameData<T> first = items.FirstOrDefault();
                if (first != null)
                {
                    selected = first.data;
                }
            }

            try { if (comboBox.SelectedIndex < 0 && items.Count() > 0) comboBox.SelectedIndex = 0; } catch { }

            backup.ReattachHandlers();

            return selected;
        }

        /// <summary>
        /// Works like FillComboBox but restores the previous position instead of the value. With
        /// index 2 selected before, index 2 of the new items is selected if it exists. Otherwise
        /// the combo keeps whatever binding chose, falling back to the first item when nothing is
        /// selected. Returns the value selected afterwards.
        /// </summary>
        public static T FillComboBoxKeepIndex<T>(this ComboBox comboBox, IEnumerable<NameData<T>> items, bool numbered = false)
        {
            EventHandlerBackup backup = new EventHandlerBackup(comboBox);

            backup.DetachHandlers();

            if (numbered)
            {
                int counter = 0;
                items = items.Select(entry => { entry.name = "#" + (counter++) + (entry.name != null && entry.name.Length > 0 ? entry.name : ".o"); return entry; }).ToArray();
            }

            // A previous index of -1 clears the selection below, and the first item is then
            // selected if there is one.
            int selectedIndex = comboBox.SelectedIndex;

            comboBox.ValueMember = "data";
            comboBox.DisplayMember = "name";
            comboBox.DataSource = items.ToArray();

            try { comboBox.SelectedIndex = selectedIndex; } catch { }

            try { if (comboBox.SelectedIndex < 0 && items.Count() > 0) comboBox.SelectedIndex = 0; } catch { }

            backup.ReattachHandlers();

            return comboBox.SelectedIndex >= 0 ? (T) comboBox.SelectedValue : default(T);
        }

        /// <summary>
        /// Sets the index when it is -1 (no selection) or below the item count, and otherwise falls
        /// back to the first item. For example, 5 in a 3-item list selects index 0.
        /// </summary>
        public static void SelectListIndexSafe(this ListBox listBox, int value)
        {
            if (value == -1 || value < listBox.Items.Count)
            {
                listBox.SelectedIndex = value;
            }
            else if (listBox.Items.Count > 0)
            {
                listBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// NumericUpDown.Value throws outside Minimum..Maximum, so the value is clamped first: 150
        /// with Maximum 100 sets 100.
        /// </summary>
        public static void SetIntValue(this NumericUpDown numeric, int value)
        {
            numeric.Value = Math.Min(numeric.Maximum, Math.Max(numeric.Minimum, value));
        }

        public static void SetFloatValue(this NumericUpDown numeric, float value)
        {
            // The cast to decimal happens before clamping, so NaN or an infinite value throws
            // instead of being clamped.
            numeric.Value = Math.Min(numeric.Maximum, Math.Max(numeric.Minimum, (decimal)value));
        }

        public static void SetTrackValue(this TrackBar trackBar, int value)
        {
            trackBar.Value = Math.Min(trackBar.Maximum, Math.Max(trackBar.Minimum, value));
        }

        /// <summary>
        /// An out-of-range index is ignored rather than passed on to SetItemChecked.
        /// </summary>
        public static void SetItemCheckedSafe(this CheckedListBox listBox, int index, bool value)
        {
            if (index >= 0 && index < listBox.Items.Count)
            {
                listBox.SetItemChecked(index, value);
            }
        }

        /// <summary>
        /// Tries to select by value and falls back to the first item when the value is missing or
        /// setting it throws. An empty list is left with no selection.
        /// </summary>
        public static void SelectListValueSafe(this ListBox listBox, object value)
        {
            try
            {
                listBox.SelectedValue = value;
            } catch (Exception) { }
            if (listBox.SelectedIndex < 0 && listBox.Items.Count > 0)
            {
                listBox.SelectedIndex = 0;
            }
        }

        public static void SelectComboIndexSafe(this ComboBox comboBox, int value)
        {
            if (value == -1 || value < comboBox.Items.Count)
            {
                comboBox.SelectedIndex = value;
            }
            else if (comboBox.Items.Count > 0)
            {
                comboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Same fallback as SelectListValueSafe, for a combo box.
        /// </summary>
        public static void SelectComboValueSafe(this ComboBox comboBox, object value)
        {
            try
            {
                comboBox.SelectedValue = value;
            }
            catch (Exception) { }
            if (comboBox.SelectedIndex < 0 && comboBox.Items.Count > 0)
            {
                comboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Clamps, assigns and returns the value actually set, so the caller sees where the input
        /// ended up: 150 with Maximum 100 returns 100.
        /// </summary>
        public static decimal ClampNumericValue(this NumericUpDown numeric, decimal value)
        {
            return numeric.Value = Math.Max(numeric.Minimum, Math.Min(numeric.Maximum, value));
        }

        public static int ClampTrackValue(this TrackBar trackBar, int value)
        {
            return trackBar.Value = Math.Max(trackBar.Minimum, Math.Min(trackBar.Maximum, value));
        }

        /// <summary>
        /// Copies a command's arguments into the form's controls, recursing into group boxes,
        /// panels and tab pages. A control takes part when its Tag is a string 'name' or
        /// 'name=value', and names starting with 'ignore' are skipped. A value of '-', or a
        /// DelimitedComboBox, selects by value. A check box or radio button with a value is checked
        /// when the argument equals that value. Other combo and list boxes select by index. Any
        /// other control keeps its Text when the argument is missing.
        /// </summary>
        public static void LoadControlValues(this Form form, GameMapEventCommand command, Control.ControlCollection controls = null)
        {
            if (controls == null) controls = form.Controls;

            foreach (Control c in controls)
            {
                object tag_ = c.Tag;
                string tag = tag_ as string;

                // Containers are recursed into and are then still checked for a tag of their own.
                if (c is GroupBox)
                {
                    form.LoadControlValues(command, ((GroupBox)c).Controls);
                }
                else if (c is Panel)
                {
                    form.LoadControlValues(command, ((Panel)c).Controls);
                }
                else if (c is TabControl)
                {
                    foreach (var tabPage in ((TabControl)c).TabPages)
                    {
                        form.LoadControlValues(command, ((TabPage)tabPage).Controls);
                    }
                }

                if (!string.IsNullOrEmpty(tag))
                {
                    // Only the part after the first '=' is the value: 'a=b=c' gives name 'a' and
                    // value 'b'.
                    var tags = tag.Split('=');
                    var tagName = tags[0];
                    var tagValue = tags.Length >= 2 ? tags[1] : null;

                    if (!tagName.StartsWith("ignore"))
                    {
                        // DelimitedComboBox is a ComboBox, so it has to be matched here, before
                        // the by-index ComboBox case below.
                        if (tagValue == "-" || c is DelimitedComboBox)
                        {
                            if (c is ComboBox)
                                ((ComboBox)c).SelectComboValueSafe(command.GetArg<object>(tagName, null));
                            else if (c is ListBox)
                                ((ListBox)c).SelectListValueSafe(command.GetArg<object>(tagName, null));
                        }
                        else if (c is CheckBox)
                        {
                            // With no value in the tag, the argument is read as a bool that
                            // defaults to false.
                            if (tagValue != null)
                                ((CheckBox)c).Checked = command.GetArg(tagName, "") == tagValue;
                            else
                                ((CheckBox)c).Checked = command.GetArg(tagName, false);
                        }
                        else if (c is RadioButton)
                        {
                            if (tagValue != null)
                                ((RadioButton)c).Checked = command.GetArg(tagName, "") == tagValue;
                            else
                                ((RadioButton)c).Checked = command.GetArg(tagName, false);
                        }
                        else if (c is ComboBox) ((ComboBox)c).SelectComboIndexSafe(command.GetArg(tagName, 0));
                        else if (c is ListBox) ((ListBox)c).SelectListIndexSafe(command.GetArg(tagName, 0));
                        else if (c is TrackBar) ((TrackBar)c).SetTrackValue(command.GetArg(tagName, 0));
                        else if (c is NumericUpDown)
                        {
                            NumericUpDown numericUpDown = (NumericUpDown)c;
                            // DecimalPlaces above zero reads a float, otherwise an int. Both
                            // default to 0, which is then clamped into the control's range.
                            if (numericUpDown.DecimalPlaces > 0)
                                numericUpDown.SetFloatValue(command.GetArg(tagName, 0f));
                            else
                                numericUpDown.SetIntValue(command.GetArg(tagName, 0));
                        }
                        else
                            c.Text = command.GetArg(tagName, c.Text);
                    }
                }
            }
        }

        /// <summary>
        /// Writes each tagged control's state into the command, over the same tree and tag rules as
        /// LoadControlValues. Check boxes and radio buttons with a tag value write that value only
        /// when checked and nothing otherwise, so among radio buttons sharing a name the checked
        /// one's value is written. Without a tag value they write their bool. Combo and list boxes
        /// write SelectedIndex, numerics write a float or a long, and any other control writes its
        /// Text.
        /// </summary>
        public static void SaveControlValues(this Form form, GameMapEventCommand command, Control.ControlCollection controls = null)
        {
            if (controls == null) controls = form.Controls;

            foreach (Control c in controls)
            {
                object tag_ = c.Tag;
                string tag = tag_ as string;

                if (c is GroupBox)
                {
                    form.SaveControlValues(command, ((GroupBox)c).Controls);
                }
                else if (c is Panel)
                {
                    form.SaveControlValues(command, ((Panel)c).Controls);
                }
                else if (c is TabControl)
                {
                    foreach (var tabPage in ((TabControl)c).TabPages)
                    {
                        form.SaveControlValues(command, ((TabPage)tabPage).Controls);
                    }
                }

                if (!string.IsNullOrEmpty(tag))
                {
                    var tags = tag.Split('=');
                    var tagName = tags[0].Trim();
                    var tagValue = tags.Length >= 2 ? tags[1] : null;

                    // This test comes before the 'ignore' prefix check, so a disabled tagged
                    // control drops its argument whatever its name.
                    if (!c.Enabled)
                    {
                        command.RemoveArg(tagName);
                    } 
                    else if (!tagName.StartsWith("ignore"))
                    {
                        if (tagValue == "-" || c is DelimitedComboBox)
                        {
                            if (c is ComboBox)
                                command.SetArg(tagName, ((ComboBox)c).SelectedValue);
                            else if (c is ListBox)
                                command.SetArg(tagName, ((ListBox)c).SelectedValue);
                        }
                        else if (c is CheckBox)
                        {
                            if (tagValue != null)
                            {
                                // An unchecked box leaves any earlier value of the argument in
                                // place.
                                if (((CheckBox)c).Checked)
                                    command.SetArg(tagName, tagValue);
                            }
                            else
                                command.SetArg(tagName, ((CheckBox)c).Checked);
                        }
                        else if (c is RadioButton)
                        {
                            if (tagValue != null)
                            {
                                if (((RadioButton)c).Checked)
                                    command.SetArg(tagName, tagValue);
                            }
                            else
                                command.SetArg(tagName, ((RadioButton)c).Checked);
                        }
                        else if (c is ComboBox) command.SetArg(tagName, ((ComboBox)c).SelectedIndex);
                        else if (c is ListBox) command.SetArg(tagName, ((ListBox)c).SelectedIndex);
                        else if (c is TrackBar) command.SetArg(tagName, ((TrackBar)c).Value);
                        else
                        {
                            NumericUpDown numericUpDown = c as NumericUpDown;
                            if (numericUpDown != null) 
                            {
                                // A float when DecimalPlaces is above zero, a long otherwise. The
                                // float cast can lose digits of the decimal value.
                                if (numericUpDown.DecimalPlaces > 0)
                                    command.SetArg(tagName, (float)numericUpDown.Value);
                                else
                                    command.SetArg(tagName, (long)numericUpDown.Value);
                            }
                            else 
                                command.SetArg(tagName, c.Text);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces all of the control's bindings with one binding of propertyName to dataMember of
        /// source and returns it. Returns null when Add throws, for example for an unknown member.
        /// StopClearedBindings is removed and added again, so it stays attached exactly once
        /// however often this is called.
        /// </summary>
        public static Binding BindControlSafe(this Control control, string propertyName, object source, string dataMember, bool formattingEnabled = false, DataSourceUpdateMode updateMode = DataSourceUpdateMode.OnPropertyChanged)
        {
            control.DataBindings.CollectionChanging -= StopClearedBindings;
            control.DataBindings.CollectionChanging += StopClearedBindings;
            // StopClearedBindings acts on the Refresh action while the old bindings are still in
            // the collection.
            control.DataBindings.Clear();
            try {
                return control.DataBindings.Add(propertyName, source, dataMember, formattingEnabled, updateMode);
            } catch {
                return null;
            }
        }

        // Mono keeps a binding that DataBindings.Clear() removed listening to its control: stop it before it goes.
        static void StopClearedBindings(object sender, CollectionChangeEventArgs e)
        {
            if (e.Action == CollectionChangeAction.Refresh)
                foreach (Binding binding in (BindingsCollection)sender)
                {
                    // With both directions set to Never, the binding neither writes to its source
                    // nor reads into the control.
                    binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
                    binding.ControlUpdateMode = ControlUpdateMode.Never;
                }
        }

        // Mono's PropertyGrid gives the new value as OldValue, and raises no PropertyValueChanged when a property reads back
        // other than it was set (an image takes a resource id and shows a file name). The handler is called here instead,
        // once the grid has set a value, with the value the grid showed before. Mono refreshes a form as a modal window opens
        // and closes over it, and only then does the grid set the value from that window, on the object it showed before:
        // the objects shown are let go at the first other object shown with the form enabled, and not disabled just before.
        public static void RaiseEachValueSet(this PropertyGrid grid, PropertyValueChangedEventHandler handler)
        {
            // The handler is taken off the grid's own event, so each set reaches it only through
            // the watchers below.
            grid.PropertyValueChanged -= handler;
            // State shared by the closures below: unwatch removes every watcher added so far,
            // watched is the object last seen selected, and enabled records whether the form was
            // enabled at that time.
            Action unwatch = null;
            object watched = null;
            bool enabled = true;
            // Watchers are removed when the grid is disposed, so the objects they watch no longer
            // call into it.
            grid.Disposed += (sender, e) => unwatch?.Invoke();
            grid.SelectedObjectsChanged += (sender, e) =>
            {
                object target = grid.SelectedObject;
                // Showing the same object again adds no second set of watchers.
                if (target == watched)
                    return;
                // Old watchers are dropped only when the form is enabled now and was also enabled
                // at the last change. While a modal window disables the form they are kept, so the
                // value it sets on the earlier object is still reported. A null FindForm counts as
                // enabled.
                bool wasEnabled = enabled;
                enabled = grid.FindForm()?.Enabled != false;
                if (enabled && wasEnabled)
                {
                    unwatch?.Invoke();
                    unwatch = null;
                }
                watched = target;
                if (target == null)
                    return;
                // Adds one watcher per property of the target. shown holds the value displayed
                // before a set, which is passed as OldValue and then replaced by the new value for
                // the next set.
                foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(target))
                {
                    object shown = property.GetValue(target);
                    // BeginInvoke runs the handler later on the grid's thread, after the current
                    // set has returned. The GridItem is looked up by property name among all of
                    // the grid's items and is null when none matches.
                    EventHandler set = (o, a) => grid.BeginInvoke((Action)(() =>
                    {
                        handler(grid, new PropertyValueChangedEventArgs(AllGridItems(grid.SelectedGridItem).FirstOrDefault(i => i.PropertyDescriptor?.Name == property.Name), shown));
                        shown = property.GetValue(target);
                    }));
                    property.AddValueChanged(target, set);
                    // unwatch collects one removal per watcher as a multicast delegate, so a
                    // single call removes them all.
                    unwatch += () => property.RemoveValueChanged(target, set);
                }
            };
        }

        // Every item of the grid that holds this one, below its root.
        internal static IEnumerable<GridItem> AllGridItems(GridItem item)
        {
            // Climbing to the root first gives the same result whichever item is passed; null
            // gives an empty sequence.
            while (item?.Parent != null)
                item = item.Parent;
            return item == null ? Enumerable.Empty<GridItem>() : GridItemsBelow(item);
        }

        /// <summary>
        /// Depth first, with each child before its own children: a root holding A (which holds A1)
        /// and B yields A, A1, B.
        /// </summary>
        static IEnumerable<GridItem> GridItemsBelow(GridItem item) =>
            item.GridItems.Cast<GridItem>().SelectMany(child => new[] { child }.Concat(GridItemsBelow(child)));

        /// <summary>
        /// Draws the image into destination in nine parts. The corners keep the pixel size given by
        /// padding, the top and bottom edges stretch across, the left and right edges stretch down,
        /// and the centre stretches both ways. For example, a 30x30 image with padding 10 drawn
        /// into 100x50 keeps 10x10 corners, stretches the top edge's middle 10x10 to 80x10 and
        /// stretches the 10x10 centre to 80x30. With zero padding, the whole image goes into the
        /// centre and the other eight rectangles are empty.
        /// </summary>
        public static void DrawNineSlice(this Graphics graphics, Image image, Rectangle destination, Padding padding = default(Padding))
        {
            // Source rectangles are computed first in image pixels, and the same variables are
            // then reused for the destination.
            int left_x = 0;
            int right_x = image.Width - padding.Right;
            int center_x = padding.Left;

            int top_y = 0;
            int bot_y = image.Height - padding.Bottom;
            int mid_y = padding.Top;

            int top_h = padding.Top;
            int bot_h = padding.Bottom;
            int mid_h = image.Height - padding.Vertical;
            int left_w = padding.Left;
            int right_w = padding.Right;
            int center_w = image.Width - padding.Horizontal;

            Rectangle lt_from = new Rectangle(left_x, top_y, left_w, top_h);        Rectangle t_from = new Rectangle(center_x, top_y, center_w, top_h);        Rectangle rt_from = new Rectangle(right_x, top_y, right_w, top_h);
            Rectangle lb_from = new Rectangle(left_x, bot_y, left_w, bot_h);        Rectangle b_from = new Rectangle(center_x, bot_y, center_w, bot_h);        Rectangle rb_from = new Rectangle(right_x, bot_y, right_w, bot_h);
            Rectangle l_from = new Rectangle(left_x, mid_y, left_w, mid_h);        Rectangle m_from = new Rectangle(center_x, mid_y, center_w, mid_h);        Rectangle r_from = new Rectangle(right_x, mid_y, right_w, mid_h);

            // Corner sizes and edge thicknesses stay equal to padding; only the middle sizes come
            // from destination.
            left_x = destination.Left;
            right_x = destination.Right - padding.Right;
            center_x = destination.Left + padding.Left;

            top_y = destination.Top;
            bot_y = destination.Bottom - padding.Bottom;
            mid_y = destination.Top + padding.Top;

            top_h = padding.Top;
            bot_h = padding.Bottom;
            mid_h = destination.Height - padding.Vertical;
            left_w = padding.Left;
            right_w = padding.Right;
            center_w = destination.Width - padding.Horizontal;

            Rectangle lt_to = new Rectangle(left_x, top_y, left_w, top_h);        Rectangle t_to = new Rectangle(center_x, top_y, center_w, top_h);        Rectangle rt_to = new Rectangle(right_x, top_y, right_w, top_h);
            Rectangle lb_to = new Rectangle(left_x, bot_y, left_w, bot_h);        Rectangle b_to = new Rectangle(center_x, bot_y, center_w, bot_h);        Rectangle rb_to = new Rectangle(right_x, bot_y, right_w, bot_h);
            Rectangle l_to = new Rectangle(left_x, mid_y, left_w, mid_h);        Rectangle m_to = new Rectangle(center_x, mid_y, center_w, mid_h);        Rectangle r_to = new Rectangle(right_x, mid_y, right_w, mid_h);

            graphics.DrawImage(image, lt_to, lt_from, GraphicsUnit.Pixel);        
            graphics.DrawImage(image, t_to, t_from, GraphicsUnit.Pixel);        
            graphics.DrawImage(image, rt_to, rt_from, GraphicsUnit.Pixel);
            
            graphics.DrawImage(image, lb_to, lb_from, GraphicsUnit.Pixel);        
            graphics.DrawImage(image, b_to, b_from, GraphicsUnit.Pixel);        
            graphics.DrawImage(image, rb_to, rb_from, GraphicsUnit.Pixel);

            graphics.DrawImage(image, l_to, l_from, GraphicsUnit.Pixel);        
            graphics.DrawImage(image, m_to, m_from, GraphicsUnit.Pixel);        
            graphics.DrawImage(image, r_to, r_from, GraphicsUnit.Pixel);
        }
    }
}
