/*
 * A single-column list view that shows a list of event commands as text and lets the user edit,
 * add or delete entries in place. The list shown is the caller's own List set through DataSource;
 * edits and deletions change that list directly and then rebind the view through RefreshTraits.
 * Double-click or Enter runs onShowEditor, which by default opens a trait dialog. A non-null
 * result replaces the edited entry or, when no existing entry was chosen, is appended. The project
 * held in database is passed both to the editor and to the row text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using BrightIdeasSoftware;
using Creator;
using Dialogs;
using GameData;
using Localization;

namespace App.Sheets.Translation
{
    public class TraitListView : ObjectListView
    {
        private List<GameMapEventCommand> dataSource;

        public GameProject database;

        /// <summary>
        /// Editor hook: receives the chosen row (null when adding) and the project, and returns the
        /// edited command or null to cancel; if it is set to null, editing does nothing.
        /// </summary>
        public Func<GameMapEventCommand, GameProject, GameMapEventCommand> onShowEditor;

        public TraitListView()
        {
            OLVColumn column = new OLVColumn(StringTable.GetString34(), null);
            column.Sortable = false;
            column.AspectGetter = new AspectGetterDelegate(GetTraitText);
            AllColumns.Add(column);
            Columns.Add(column);
            MultiSelect = false;
            onShowEditor = ShowTraitDialog;
        }

        public GameProject EditorContext
        {
            get { return database; }
            set { database = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<GameMapEventCommand> DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                RefreshTraits();
            }
        }

        public void RefreshTraits()
        {
            // A null source shows an empty list instead of failing.
            SetObjects(dataSource ?? new List<GameMapEventCommand>());
        }

        private object GetTraitText(object row)
        {
            // Non-command rows show no text.
            return (row as GameMapEventCommand)?.GetTraitDescription(database);
        }

        private static GameMapEventCommand ShowTraitDialog(GameMapEventCommand trait, GameProject project)
        {
            return new TraitDialog().EditTrait(trait, false, project);
        }

        private void EditTrait(GameMapEventCommand trait)
        {
            if (dataSource == null || onShowEditor == null)
            {
                return;
            }
            GameMapEventCommand result = onShowEditor(trait, database);
            if (result == null)
            {
                return;
            }
            // A null trait (Enter with nothing selected, or a double-click on empty space) or one
            // no longer in the list counts as a new entry and is appended.
            int index = trait != null ? dataSource.IndexOf(trait) : -1;
            if (index >= 0)
            {
                // Replacing by index keeps the entry at its position.
                dataSource[index] = result;
            }
            else
            {
                dataSource.Add(result);
            }
            RefreshTraits();
            // Selects the returned object, since the editor may return a different instance from
            // the one it was given.
            SelectedObject = result;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                EditTrait((GetItemAt(e.X, e.Y) as OLVListItem)?.RowObject as GameMapEventCommand);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter)
            {
                EditTrait(SelectedObject as GameMapEventCommand);
            }
            else if (e.KeyCode == Keys.Delete && dataSource != null && SelectedObject is GameMapEventCommand trait)
            {
                dataSource.Remove(trait);
                RefreshTraits();
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (Columns.Count == 1)
            {
                // Keeps the only column as wide as the client area.
                Columns[0].Width = ClientSize.Width;
            }
        }
    }
}
