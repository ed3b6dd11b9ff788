/*
 * Records one layout edit on a tree of controls so it can be reversed and replayed. At
 * construction, each affected control is snapshotted as a property copy plus its parent and its
 * index under that parent, or in the page's top-level list when it has no parent. Update captures
 * the same data after the edit. Depending on the edit type, Undo and Redo either remove or
 * reinsert the original control objects, or restore a snapshot's properties and move each control
 * from one recorded position to the other.
 */
using System.Linq;
using System.Collections.Generic;
using network;
namespace Creator
{
	public class LayoutUndoTask
	{
		/// <summary>
		/// One affected control with its snapshots; a null parent means the page's top-level list,
		/// and an index of -1 means the control was not found.
		/// </summary>
		private class ControlContainer
		{
			public TGameLayoutControl originalControl;
			public TGameLayoutControl copiedBeforeControl;
			public TGameLayoutControl copiedAfterControl;
			public TGameLayoutControl beforeParent;
			public TGameLayoutControl afterParent;
			public int beforeIndex;
			public int afterIndex;

			public ControlContainer(TGameLayoutControl control, TGameLayoutControl copiedBeforeControl, TGameLayoutControl parent, int beforeIndex)
			{
				originalControl = control;
				this.copiedBeforeControl = copiedBeforeControl;
				beforeParent = parent;
				this.beforeIndex = beforeIndex;
				afterParent = null;
				copiedAfterControl = null;
				afterIndex = -1;
			}
		}

		/// <summary>
		/// Chooses the branch in Undo and Redo; any other type makes both return null without
		/// changes.
		/// </summary>
		public LayoutUndoTaskType type;
		/// <summary>
		/// LayoutUndoManager compares this by reference to decide whether to accept the task; when
		/// it is null, Undo and Redo do nothing.
		/// </summary>
		public List<TGameLayoutControl> _pageControls;
		public List<TGameLayoutControl> _originalControls;

		private List<ControlContainer> _controlContainers;

		/// <summary>
		/// Snapshots are taken here, so the task must be built before the edit is applied.
		/// </summary>
		public LayoutUndoTask(LayoutUndoTaskType type, List<TGameLayoutControl> pageControls, List<TGameLayoutControl> controls)
		{
			this.type = type;
			_pageControls = pageControls;
			_originalControls = controls;
			_controlContainers = MakeContainerList(controls); 
		}

		public LayoutUndoTask(LayoutUndoTaskType type, List<TGameLayoutControl> pageControls, TGameLayoutControl control)
		{
			this.type = type;
			_pageControls = pageControls;
			_originalControls = new List<TGameLayoutControl>() { control };
			_controlContainers = MakeContainerList(_originalControls);
		}

		/// <summary>
		/// Call after the edit. A non-null parent is used for every control instead of searching. A
		/// control found under neither that parent nor the page list keeps its previous afterIndex.
		/// </summary>
		public void Update(TGameLayoutControl parent = null)
		{
			foreach (ControlContainer container in _controlContainers)
			{
				var afterParent = container.afterParent = parent != null ? parent : GetParent(container.originalControl);
				
				if( afterParent?.children != null && afterParent.children.Exists(c => c == container.originalControl))
				{
					container.afterIndex = afterParent.children.IndexOf(container.originalControl);
				}
				else if(afterParent == null && _pageControls != null && _pageControls.Exists(c => c == container.originalControl))
				{
					container.afterIndex = _pageControls.IndexOf(container.originalControl);
				}

				// A fresh snapshot is made on every call, so the last Update wins.
				container.copiedAfterControl = new TGameLayoutControl();
				CopyProperties(container.originalControl, container.copiedAfterControl);
			}
		}

		public virtual TGameLayoutControl Undo()
		{
			if (_pageControls == null)
			{
				return null;
			}

			int? containerChildCount;
			int containerBeforeIndex;
			// Descending order keeps lower recorded indexes valid: with positions 2 and 5 in one
			// list, removing 2 first would shift the item at 5 down to 4.
			if (type == LayoutUndoTaskType.ADD_CONTROL || type == LayoutUndoTaskType.PASTE_CONTROL)
			{
				foreach (var container in _controlContainers.OrderByDescending(c => c.beforeIndex))
				{
					// RemoveAt goes by index alone and does not check which control sits there.
					if(container.beforeParent == null && container.beforeIndex != -1 && _pageControls.Count > container.beforeIndex)
					{
						_pageControls.RemoveAt(container.beforeIndex);
					}
					else
					{
						// A null parent or children list makes the count null, so the comparison
						// is false and the control is skipped.
						containerChildCount = container.beforeParent?.children?.Count;
						containerBeforeIndex = container.beforeIndex;
						if (containerChildCount > containerBeforeIndex)
						{
							container.beforeParent.children.RemoveAt(container.beforeIndex);
						}
					}
				}
				return null;
			}

			if(type == LayoutUndoTaskType.REMOVE_CONTROL || type == LayoutUndoTaskType.CUT_CONTROL)
			{
				// Ascending order lets each control land at its recorded index, e.g. 2 is inserted
				// before 5.
				foreach (var container in _controlContainers.OrderBy(c => c.beforeIndex))
				{
					// Using >= allows insertion at the end, where the index equals Count.
					if (container.beforeParent == null && container.beforeIndex != -1 && _pageControls.Count >= container.beforeIndex)
					{
						_pageControls.Insert(container.beforeIndex, container.originalControl);
					}
					else
					{
						containerChildCount = container.beforeParent?.children?.Count;
						containerBeforeIndex = container.beforeIndex;
						if (containerChildCount >= containerBeforeIndex)
						{
							container.beforeParent.children.Insert(container.beforeIndex, container.originalControl);
						}
					}
				}
				// Returns the first recorded control, or null when none was recorded.
				return _originalControls.FirstOrDefault();
			}

			if (type == LayoutUndoTaskType.MOVE_CONTROL || type == LayoutUndoTaskType.RESIZE_CONTROL || type == LayoutUndoTaskType.TREEVIEW_SET_PARENT || type == LayoutUndoTaskType.PROPERTY_CHANGE)
			{
				// Restores properties from the before-snapshot first, then detaches each control
				// from its after position and reattaches it at its before position.
				foreach (var container in _controlContainers)
				{
					this.CopyProperties(container.copiedBeforeControl, container.originalControl);
				}

				foreach (var container in _controlContainers.OrderByDescending(c => c.afterIndex))
				{
					if (container.afterParent == null && container.afterIndex != -1 && _pageControls.Count > container.afterIndex)
					{
						_pageControls.RemoveAt(container.afterIndex);
					}
					else
					{
						containerChildCount = container.afterParent?.children?.Count;
						containerBeforeIndex = container.afterIndex;
						// An afterIndex of -1 is excluded here, because a control not found after
						// the edit has no position to remove.
						if (containerBeforeIndex != -1 && containerChildCount > containerBeforeIndex)
						{
							container.afterParent.children.RemoveAt(container.afterIndex);
						}
					}
				}

				foreach (var container in _controlContainers.OrderBy(c => c.beforeIndex))
				{
					containerChildCount = container.beforeParent?.children?.Count;
					containerBeforeIndex = container.beforeIndex;
					// The parent is tested first in this loop; with a null parent the nullable
					// comparison is false, so control falls through to the page-list case.
					if (containerChildCount >= containerBeforeIndex)
					{
						container.beforeParent.children.Insert(container.beforeIndex, container.originalControl);
					}
					else if (container.beforeParent == null && container.beforeIndex != -1 && _pageControls.Count >= container.beforeIndex)
					{
						_pageControls.Insert(container.beforeIndex, container.originalControl);
					}
				}
				return _originalControls.FirstOrDefault();
			}

			return null;
		}

		/// <summary>
		/// Mirrors Undo: add or paste reinserts, remove or cut removes, and the move group applies
		/// the after-snapshot and moves each control from its before position to its after
		/// position.
		/// </summary>
		public virtual TGameLayoutControl Redo()
		{
			if (_pageControls == null)
			{
				return null;
			}

			int? containerChildCount;
			int containerBeforeIndex;
			if (type == LayoutUndoTaskType.ADD_CONTROL || type == LayoutUndoTaskType.PASTE_CONTROL)
			{
				foreach (var container in _controlContainers.OrderBy(c => c.beforeIndex))
				{
					if (container.beforeParent == null && container.beforeIndex != -1 && _pageControls.Count >= container.beforeIndex)
					{
						_pageControls.Insert(container.beforeIndex, container.originalControl);
					}
					else
					{
						containerChildCount = container.beforeParent?.children?.Count;
						containerBeforeIndex = container.beforeIndex;
						if (containerChildCount >= containerBeforeIndex)
						{
							container.beforeParent.children.Insert(container.beforeIndex, container.originalControl);
						}
					}
				}
				return _originalControls.FirstOrDefault();
			}

			if (type == LayoutUndoTaskType.REMOVE_CONTROL || type == LayoutUndoTaskType.CUT_CONTROL)
			{
				foreach (var container in _controlContainers.OrderByDescending(c => c.beforeIndex))
				{
					if (container.beforeParent == null && container.beforeIndex != -1 && _pageControls.Count > container.beforeIndex)
					{
						_pageControls.RemoveAt(container.beforeIndex);
					}
					else
					{
						containerChildCount = container.beforeParent?.children?.Count;
						containerBeforeIndex = container.beforeIndex;
						if (containerChildCount > containerBeforeIndex)
						{
							container.beforeParent.children.RemoveAt(container.beforeIndex);
						}
					}
				}
				return null;
			}

			if (type == LayoutUndoTaskType.MOVE_CONTROL || type == LayoutUndoTaskType.RESIZE_CONTROL || type == LayoutUndoTaskType.TREEVIEW_SET_PARENT || type == LayoutUndoTaskType.PROPERTY_CHANGE)
			{
				foreach (var container in _controlContainers)
				{
					this.CopyProperties(container.copiedAfterControl, container.originalControl);
				}

				// Removal goes in descending before-index order and insertion in ascending
				// after-index order, for the same index-shift reasons as in Undo.
				foreach (var container in _controlContainers.OrderByDescending(c => c.beforeIndex))
				{
					containerChildCount = container.beforeParent?.children?.Count;
					containerBeforeIndex = container.beforeIndex;
					if (containerChildCount > containerBeforeIndex)
					{
						container.beforeParent.children.RemoveAt(container.beforeIndex);
					}
					else if (container.beforeParent == null && container.beforeIndex != -1 && _pageControls.Count > container.beforeIndex)
					{
						_pageControls.RemoveAt(container.beforeIndex);
					}
				}

				foreach (var container in _controlContainers.OrderBy(c => c.afterIndex))
				{
					if (container.afterParent == null && container.afterIndex != -1 && _pageControls.Count >= container.afterIndex)
					{
						_pageControls.Insert(container.afterIndex, container.originalControl);
					}
					else
					{
						containerChildCount = container.afterParent?.children?.Count;
						containerBeforeIndex = container.afterIndex;
						if (containerChildCount >= containerBeforeIndex)
						{
							container.afterParent.children.Insert(container.afterIndex, container.originalControl);
						}
					}
				}

				return _originalControls.FirstOrDefault();
			}

			return null;
		}

		/// <summary>
		/// Uses reflection to copy each public property whose name matches, is writable on the
		/// destination and accepts the source property's type; the first matching destination
		/// property ends the inner search.
		/// </summary>
		public void CopyProperties(TGameLayoutControl objSource, TGameLayoutControl objDestination)
		{
			var destProperties = objDestination.GetType().GetProperties();
			foreach (var sourceProperty in objSource.GetType().GetProperties())
			{
				foreach (var destProperty in destProperties)
				{
					if (destProperty.Name == sourceProperty.Name && destProperty.CanWrite && destProperty.PropertyType.IsAssignableFrom(sourceProperty.PropertyType))
					{
						object value = sourceProperty.GetValue(objSource, new object[] { });
						destProperty.SetValue(objDestination, value, new object[] { });
						break;
					}
				}
			}

			// Keys are collected first so args is not enumerated while keys are cleared from the
			// destination.
			List<string> removedKeys = new List<string>();
			foreach (TGameMapEventCommandArgs arg in objDestination.args)
			{
				removedKeys.Add(arg.key);
			}
			foreach (var key in removedKeys)
			{
				Utility.ClearArg(objDestination, key);
			}

			// Source args are then written back one by one as string values.
			foreach (TGameMapEventCommandArgs arg in objSource.args)
			{
				Utility.SetArg<string>(objDestination, arg.key, arg.value);
			}
		}

		/// <summary>
		/// For each control, copies its properties into a new control and records its parent and
		/// index; the index stays -1 when the control is in neither list.
		/// </summary>
		private List<ControlContainer> MakeContainerList(List<TGameLayoutControl> originalList)
		{
			List<ControlContainer> containerList = new List<ControlContainer>();
			foreach (var control in originalList)
			{
				TGameLayoutControl clonedControl = new TGameLayoutControl();
				this.CopyProperties(control, clonedControl);

				TGameLayoutControl parent = GetParent(control);
				int beforeIndex = -1;
				if (parent?.children != null && parent.children.Exists(c => c == control))
				{
					beforeIndex = parent.children.IndexOf(control);
				}
				else if (parent == null && _pageControls != null && _pageControls.Exists(c => c == control))
				{
					beforeIndex = _pageControls.IndexOf(control);
				}

				ControlContainer container = new ControlContainer(control, clonedControl, parent, beforeIndex);
				containerList.Add(container);
			}
			return containerList;
		}

		/// <summary>
		/// Depth-first search that returns the list owner when source is its direct child. At the
		/// top level the owner is null, so a top-level control and one not in the tree both give
		/// null, and callers tell them apart with their index lookup. With top-level A holding
		/// child B, GetParent(B) recurses into A.children, finds B there and returns A.
		/// </summary>
		private TGameLayoutControl GetParent(TGameLayoutControl source, TGameLayoutControl parent = null)
		{
			if(_pageControls == null)
			{
				return null;
			}
			var targetList = parent != null ? parent.children : _pageControls;
			foreach (var layoutControl in targetList)
			{
				if (layoutControl == source)
				{
					return parent;
				}

				TGameLayoutControl layoutParent = GetParent(source, layoutControl);
				if (layoutParent != null)
				{
					return layoutParent;
				}
			}

			return null;
		}
	}
}
