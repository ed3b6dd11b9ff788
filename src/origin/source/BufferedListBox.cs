using System.Windows.Forms;

namespace Dialogs
{
    public class BufferedListBox : ListBox
    {
        public BufferedListBox()
        {
            this.DoubleBuffered = true;
        }
    }
}
