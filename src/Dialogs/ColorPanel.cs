/*
 * A double-buffered panel that repaints all of itself on every resize because ResizeRedraw is set.
 */
using System.Windows.Forms;

namespace Dialogs
{
    [System.ComponentModel.DesignerCategory("Code")]
    public class ColorPanel : Panel
    {
        public ColorPanel()
        {
            this.DoubleBuffered = true;
            this.ResizeRedraw = true;
        }
    }
}
