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
            this.SetStyle(ControlStyles.Selectable, true);
            this.TabStop = true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.Focus();
            base.OnMouseDown(e);
        }
    }
}
