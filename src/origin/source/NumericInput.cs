using System.Windows.Forms;

namespace Dialogs
{
    public class NumericInput : NumericUpDown
    {
    }
}
