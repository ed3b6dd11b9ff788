/*
 * A list box whose Ctrl+C, Ctrl+V and Delete keys copy, replace and reset the selected entry. Copy
 * puts the selected message on the clipboard as a base64 string, using the control's Name as the
 * data format. Paste reads that string back as the type given to CreateEntity, reports it through
 * EntryChanged and then selects it. Delete reports a deep clone of the template instead.
 * CreateEntity has to run before paste or Delete, because both use the type and template it sets.
 */
using System;
using System.Windows.Forms;

using GameData;
using Dialogs;
using ProtoBuf;

namespace Actions
{
    public class EntityListControl : BufferedListBox
    {
        private IExtensible template;
        private Type entityType;

        public delegate void EntryChangedHandler(int index, IExtensible entity);
        public EntityListControl.EntryChangedHandler EntryChanged;

        public void CreateEntity<T>() where T : IExtensible
        {
            this.entityType = typeof(T);
            this.template = (IExtensible) Activator.CreateInstance(typeof(T));
        }

        public EntityListControl()
        {
            this.KeyDown += new KeyEventHandler(this.HandleKeyDown);
        }

        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
            {
                IExtensible m = this.SelectedValue as IExtensible;
                if (m == null)
                {
                    return;
                }

                // The format key is the control's Name, so an entry can be pasted only into lists
                // that share that Name.
                Clipboard.SetData(Name, m.SerializeToBase64(false));
            }
            else if (e.Control && e.KeyCode == Keys.V)
            {
                IExtensible m = this.SelectedValue as IExtensible;
                if (m == null || !Clipboard.ContainsData(Name)) 
                {
                    return;
                }
                try {
                    m = ((string)Clipboard.GetData(Name)).DeserializeFromBase64(this.entityType, false);

                    if (EntryChanged != null) EntryChanged(SelectedIndex, m);

                    this.SelectedValue = m;
                } catch (Exception) { }
            }
            else if (e.KeyCode == Keys.Delete)
            {
                // There is no selection check here, so with nothing selected EntryChanged receives
                // an index of -1.
                IExtensible m = this.template.DeepCloneMessage();

                if (EntryChanged != null) EntryChanged(SelectedIndex, m);

                try {
                    this.SelectedValue = m;
                } catch (Exception) { }
            }
        }
    }
}
