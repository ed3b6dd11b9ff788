/*
 * Makes the arrow keys input keys for this panel, so they reach its key events instead of moving
 * focus. Masking with KeyCode lets modified presses such as Shift+Left count too.
 */
using System.Windows.Forms;

namespace Dialogs
{
    [System.ComponentModel.DesignerCategory("Code")]
    public class ArrowKeyPanel : FocusablePanel
    {
        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    return true;
            }
            return base.IsInputKey(keyData);
        }
    }
}
