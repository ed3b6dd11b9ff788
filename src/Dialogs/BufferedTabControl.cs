/*
 * A tab control with double buffering turned on to reduce repaint flicker.
 */
using System.Windows.Forms;

namespace Dialogs
{
    public class BufferedTabControl : TabControl
    {
        public BufferedTabControl()
        {
            this.DoubleBuffered = true;
        }
    }
}
