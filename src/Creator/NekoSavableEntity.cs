/*
 * Tracks an unsaved-changes flag: MarkAsChanged sets it, and Saved or the default Save clears it.
 */
namespace Creator
{
	public class NekoSavableEntity
	{
		private bool _changed;
		public virtual bool changed
		{
			get
			{
				return _changed;
			}
		}

		public void MarkAsChanged()
		{
			_changed = true;
		}

		protected virtual void Save()
		{
			Saved();
		}

		public void Saved()
		{
			_changed = false;
		}
	}
}
