/*
 * A double-buffered list box that takes focus on mouse down before the base class handles the
 * press.
 */
using System.Windows.Forms;

namespace Dialogs
{
    public class BufferedListBox : ListBox
    {
        public BufferedListBox()
        {
            this.DoubleBuffered = true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.Focus();
            base.OnMouseDown(e);
        }
    }
}
