using System.Windows.Forms;

namespace Dialogs
{
    public class ExtendedTreeView : TreeView
    {
        public ExtendedTreeView()
        {
            this.DoubleBuffered = true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            TreeNode node = this.GetNodeAt(e.X, e.Y);
            // Right-click makes the node under the cursor SelectedNode before the base handlers
            // run.
            if (node != null && e.Button == MouseButtons.Right)
            {
                this.SelectedNode = node;
            }
            base.OnMouseDown(e);
        }
    }
}
