using System.Windows.Forms;

namespace Dialogs
{
    [System.ComponentModel.DesignerCategory("Code")]
    public class FocusablePanel : Panel
    {
        public FocusablePanel()
        {
            this.DoubleBuffered = true;
            this.ResizeRedraw = true;
            // Panels are not selectable by default, and the Focus() call on mouse down needs this
            // to succeed.
            this.SetStyle(ControlStyles.Selectable, true);
            this.TabStop = true;
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Without this, arrow keys would move focus away instead of reaching this panel's key
            // handlers.
            return keyData == Keys.Left || keyData == Keys.Right || keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.Focus();
            base.OnMouseDown(e);
        }
    }
}
