/*
 * Keeps a linear undo history for one page's control list. A cursor counts the applied tasks: Undo
 * steps it back and calls that task's Undo, and Redo calls the task's Redo and steps it forward.
 */
using System.Collections.Generic;
using network;
namespace Creator
{
	public class LayoutUndoManager
	{
		private List<LayoutUndoTask> controlTasks = new List<LayoutUndoTask>();
		private List<TGameLayoutControl> _pageControls;
		private int controlCursor;

		public LayoutUndoManager(List<TGameLayoutControl> pageControls)
		{
			_pageControls = pageControls;
		}

		public bool canUndo => controlCursor > 0;

		public bool canRedo => controlCursor < controlTasks.Count;

		/// <summary>
		/// Tasks for another page list (compared by reference) are ignored. With 5 tasks and cursor
		/// 3, tasks 3 and 4 are dropped, the new task becomes index 3 and the cursor becomes 4.
		/// </summary>
		public void AddTask(LayoutUndoTask task)
		{
			if (_pageControls == task._pageControls)
			{
				while (controlTasks.Count > controlCursor)
				{
					controlTasks.RemoveAt(controlCursor);
				}
				controlTasks.Add(task);
				++controlCursor;
			}
		}

		public TGameLayoutControl Undo()
		{
			if (controlCursor <= 0)
			{
				return null;
			}
			List<LayoutUndoTask> layoutUndoTaskList = controlTasks;
			LayoutUndoManager layoutUndoManager = this;
			int previousCursor = controlCursor - 1;
			layoutUndoManager.controlCursor = previousCursor;
			return layoutUndoTaskList[previousCursor].Undo();
		}

		public TGameLayoutControl Redo()
		{
			if (controlCursor >= controlTasks.Count)
			{
				return null;
			}
			return controlTasks[controlCursor++].Redo();
		}
	}
}
