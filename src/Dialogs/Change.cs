/*
 * Holds one changed flag that MarkChanged sets and ClearChanged clears. Subclasses can override
 * changed and ResetChangedFlag.
 */
namespace Dialogs
{
    public class ChangeTracker
    {
        private bool isChanged = false;
        public virtual bool changed
        {
            get { return isChanged; }
        }
        public void MarkChanged()
        {
            isChanged = true;
        }
        protected virtual void ResetChangedFlag()
        {
            ClearChanged();
        }
        public void ClearChanged()
        {
            isChanged = false;
        }
    }
}
