/*
 * Builds a small fixed-size about box in code: the application name in bold 14 pt, a version line
 * formatted from the version number, and one OK button. The OK button is both the accept and the
 * cancel button, so Enter and Escape both close the dialog with DialogResult.OK.
 */
using System.Drawing;
using System.Windows.Forms;
using Creator.Properties;
using GameData;
using Localization;

namespace Creator
{
    public class AboutDialog : Form
    {
        public AboutDialog()
        {
            Label nameLabel = new Label() { Text = Strings.AppName, Location = new Point(12, 12), AutoSize = true, Font = new Font(Font.FontFamily, 14f, FontStyle.Bold) };
            Label versionLabel = new Label() { Text = string.Format(StringTable.AboutVersionFormat(), Helpers.FormatMilliseconds(Helpers.GetVersionNumber(), false)), Location = new Point(12, 44), AutoSize = true };
            Button okButton = new Button() { Text = StringTable.PromptOkText(), DialogResult = DialogResult.OK, Location = new Point(197, 72), Size = new Size(75, 23) };
            Controls.AddRange(new Control[] { nameLabel, versionLabel, okButton });
            AcceptButton = okButton;
            CancelButton = okButton;
            Text = StringTable.AboutTitle();
            // The client size leaves a 12-pixel margin right of and below the button: 197 + 75 =
            // 272, 284 - 272 = 12; 72 + 23 = 95, 107 - 95 = 12.
            ClientSize = new Size(284, 107);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
