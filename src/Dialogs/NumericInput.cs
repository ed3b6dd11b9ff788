using System.Windows.Forms;

namespace Dialogs
{
    public class NumericInput : NumericUpDown
    {
        // Mono gives a spinner no focus when its text is clicked: the one focused before kept the keys and its typed number.
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Focus is taken before base handling so the click is handled by this spinner.
            if (!Focused)
                Focus();
            base.OnMouseDown(e);
        }

        // Mono's text box raises no TextChanged when the spinner writes the text it already shows: ChangingText stayed
        // set, so the next typed number was not taken as the user's and never reached Value.
        protected override void UpdateEditText()
        {
            base.UpdateEditText();
            // This must follow the base call so the flag it leaves set is cleared.
            ChangingText = false;
        }
    }
}
