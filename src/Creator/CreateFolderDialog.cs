/*
 * A modal dialog with a single name box, used both to create a new folder MapNode and to rename an
 * existing one. Enter and Escape answer OK and Cancel through AcceptButton and CancelButton.
 */
using System.Drawing;
using System.Windows.Forms;
using Creator.Properties;
using GameData;
using Localization;

namespace Creator
{
    public class CreateFolderDialog : Form
    {
        private TextBox nameTextBox;

        public CreateFolderDialog()
        {
            Label nameLabel = new Label() { Text = StringTable.FolderNameLabel(), Location = new Point(12, 15), AutoSize = true };
            nameTextBox = new TextBox() { Location = new Point(80, 12), Size = new Size(220, 20) };
            // Both buttons close the dialog with their DialogResult, which ShowCreate and ShowEdit
            // compare against OK.
            Button okButton = new Button() { Text = StringTable.PromptOkText(), DialogResult = DialogResult.OK, Location = new Point(144, 44), Size = new Size(75, 23) };
            Button cancelButton = new Button() { Text = StringTable.PromptCancelText(), DialogResult = DialogResult.Cancel, Location = new Point(225, 44), Size = new Size(75, 23) };
            Controls.AddRange(new Control[] { nameLabel, nameTextBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(312, 79);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        public MapNode ShowCreate()
        {
            Text = Strings.AddFolder;
            nameTextBox.Text = StringTable.DefaultFolderName();
            // Returns null on cancel or when the trimmed text is empty, so "   " counts as no
            // name.
            if (ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(nameTextBox.Text.Trim()))
            {
                return null;
            }
            // The new node is not attached to anything here; the caller places it.
            return new MapNode() { name = nameTextBox.Text.Trim(), isFolder = true };
        }

        public MapNode ShowEdit(MapNode folder)
        {
            Text = Strings.Settings;
            nameTextBox.Text = folder.name;
            if (ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(nameTextBox.Text.Trim()))
            {
                return null;
            }
            // Renames the given node in place, and marks the project changed, only after OK with a
            // non-blank name; the same instance is returned.
            folder.name = nameTextBox.Text.Trim();
            Actions.Project.instance?.MarkChanged();
            return folder;
        }
    }
}
