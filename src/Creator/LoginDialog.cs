/*
 * Shows a fixed-size login form built in code. Clicking the login button sends the account and
 * password to a web endpoint as one encrypted form field. A non-negative status in the JSON reply
 * stores the returned token in the user settings and closes the dialog with OK. Any failure shows
 * a warning and keeps the dialog open for another try, while Cancel closes it without touching the
 * settings.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Creator.Properties;
using GameData;
using Localization;

namespace Creator
{
    public class LoginDialog : Form
    {
        private TextBox accountTextBox;
        private TextBox passwordTextBox;

        public LoginDialog()
        {
            Label accountLabel = new Label() { Text = StringTable.LoginAccountLabel(), Location = new Point(12, 15), AutoSize = true };
            accountTextBox = new TextBox() { Location = new Point(100, 12), Size = new Size(200, 20) };
            Label passwordLabel = new Label() { Text = StringTable.LoginPasswordLabel(), Location = new Point(12, 41), AutoSize = true };
            passwordTextBox = new TextBox() { Location = new Point(100, 38), Size = new Size(200, 20), UseSystemPasswordChar = true };
            Button okButton = new Button() { Text = StringTable.LoginButtonText(), Location = new Point(144, 70), Size = new Size(75, 23) };
            // Only the cancel button carries a DialogResult; the login button leaves the form open
            // until OnLoginClick sets one after a successful reply.
            Button cancelButton = new Button() { Text = StringTable.PromptCancelText(), DialogResult = DialogResult.Cancel, Location = new Point(225, 70), Size = new Size(75, 23) };
            okButton.Click += OnLoginClick;
            Controls.AddRange(new Control[] { accountLabel, accountTextBox, passwordLabel, passwordTextBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Text = StringTable.LoginTitle();
            ClientSize = new Size(312, 105);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// True only after OnLoginClick has saved a token; closing or cancelling gives false.
        /// </summary>
        public bool ShowLogin()
        {
            return ShowDialog() == DialogResult.OK;
        }

        private void OnLoginClick(object sender, EventArgs e)
        {
            EventCommand request = new EventCommand();
            request[StringTable.GetString278()] = (JsonValue)accountTextBox.Text;
            request[StringTable.mxz()] = (JsonValue)passwordTextBox.Text;
            NameValueCollection values = new NameValueCollection();
            // The account and password are serialized together as one JSON text, encrypted with
            // the key from StringTable.ndp(), and posted as a single form value.
            values[StringTable.ndo()] = Helpers.EncryptString(request.ToString(), StringTable.ndp());
            try
            {
                using (WebClient client = new WebClient())
                {
                    byte[] response = client.UploadValues(new Uri(new Uri(StringTable.ndl()), StringTable.ndm()), StringTable.ndq(), values);
                    JsonValue result = JsonParser.ToParams(Encoding.UTF8.GetString(response));
                    // A null parse result or a negative status throws into the catch below, so a
                    // rejection by the server and a network error end in the same warning.
                    if (result == null || result[StringTable.ndr()].AsInt < 0)
                    {
                        throw new Exception();
                    }
                    // Settings are saved before DialogResult is set, so the token is stored by the
                    // time ShowDialog returns OK.
                    Settings.Default.LoginToken = result[StringTable.mxy()].AsString;
                    Settings.Default.Save();
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(StringTable.nds(), StringTable.ndt(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
