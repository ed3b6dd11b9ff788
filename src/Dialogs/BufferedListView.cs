/*
 * A list view with double buffering on, which cuts flicker during repaints.
 */
using System.Windows.Forms;

namespace Dialogs
{
    public class BufferedListView : ListView
    {
        public BufferedListView()
        {
            this.DoubleBuffered = true;
        }
    }
}
