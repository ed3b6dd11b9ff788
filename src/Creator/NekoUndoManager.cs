/*
 * Keeps two separate undo histories, one for tile layers and one for the event layer; App's
 * current layer picks which one each call uses. Each history is a list of tasks plus a cursor that
 * counts how many of them are applied. Adding a task throws away the redoable tail and trims the
 * oldest task once the limit is reached. A task's Undo and Redo write tiles or events back into
 * its map and send MAP_PARTS_UPDATED with the cells they touched. The manager sends UNDO_UPDATED
 * after every add, undo or redo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Commons;
using network;

namespace Creator
{
	public class UndoTask
	{
		public UndoTaskType type;
		public NekoMap map;
		public Point? beforePos;
		public Point? afterPos;
		public List<KeyValuePair<Point, NekoTile>> beforeTiles = new List<KeyValuePair<Point, NekoTile>>();
		public List<KeyValuePair<Point, NekoTile>> afterTiles = new List<KeyValuePair<Point, NekoTile>>();
		public TGameMapEvent @event;

		public UndoTask(UndoTaskType type)
		{
			this.type = type;
		}
		
		/// <summary>
		/// REMOVE_EVENT reads beforePos here but afterPos in Redo, so whoever records it must set
		/// both to the event's cell.
		/// </summary>
		public virtual void Undo()
		{
			var parts = new List<Point>();
			if (type == UndoTaskType.TILE)
			{
				foreach (var pair in beforeTiles)
				{
					// Each NekoTile value holds the layer and tile id to write back at its key
					// cell.
					map.PutTile(pair.Value.layerID, pair.Key.X, pair.Key.Y, pair.Value.tileID);
					parts.Add(pair.Key);
				}
			}
			else if (type == UndoTaskType.PUT_EVENT)
			{
				map.events[beforePos.Value.X, beforePos.Value.Y] = null;
				parts.Add(beforePos.Value);
			}
			else if (type == UndoTaskType.MOVE_EVENT)
			{
				map.events[beforePos.Value.X, beforePos.Value.Y] = @event;
				map.events[afterPos.Value.X, afterPos.Value.Y] = null;
				parts.Add(beforePos.Value);
				parts.Add(afterPos.Value);
			}
			else if (type == Commons.UndoTaskType.REMOVE_EVENT)
			{
				map.events[beforePos.Value.X, beforePos.Value.Y] = @event;
				parts.Add(beforePos.Value);
			}
			else if (type == Commons.UndoTaskType.CUT_EVENT)
			{
				map.events[beforePos.Value.X, beforePos.Value.Y] = @event;
				parts.Add(beforePos.Value);
			}
			else if (type == Commons.UndoTaskType.PASTE_EVENT)
			{
				map.events[beforePos.Value.X, beforePos.Value.Y] = null;
				parts.Add(beforePos.Value);
			}
			// The list of touched cells goes out with the event, even when it is empty for an
			// unknown type.
			App.SendEvent(NekoEventType.MAP_PARTS_UPDATED, parts);
		}

		public virtual void Redo()
		{
			var parts = new List<Point>();
			if (type == UndoTaskType.TILE)
			{
				foreach (var pair in afterTiles)
				{
					map.PutTile(pair.Value.layerID, pair.Key.X, pair.Key.Y, pair.Value.tileID);
					parts.Add(pair.Key);
				}
			}
			else if (type == UndoTaskType.PUT_EVENT)
			{
				map.events[beforePos.Value.X, beforePos.Value.Y] = @event;
				parts.Add(beforePos.Value);
			}
			else if (type == UndoTaskType.MOVE_EVENT)
			{
				map.events[beforePos.Value.X, beforePos.Value.Y] = null;
				map.events[afterPos.Value.X, afterPos.Value.Y] = @event;
				parts.Add(beforePos.Value);
				parts.Add(afterPos.Value);
			}
			else if (type == UndoTaskType.REMOVE_EVENT)
			{
				map.events[afterPos.Value.X, afterPos.Value.Y] = null;
				parts.Add(afterPos.Value);
			}
			else if (type == UndoTaskType.CUT_EVENT)
			{
				map.events[beforePos.Value.X, beforePos.Value.Y] = null;
				parts.Add(beforePos.Value);
			}
			else if (type == UndoTaskType.PASTE_EVENT)
			{
				map.events[beforePos.Value.X, beforePos.Value.Y] = @event;
				parts.Add(beforePos.Value);
			}
			App.SendEvent(NekoEventType.MAP_PARTS_UPDATED, parts);
		}
	}

	public class NekoUndoManager
	{
		private List<UndoTask> tileTasks = new List<UndoTask>();
		private List<UndoTask> eventTasks = new List<UndoTask>();
		/// <summary>
		/// Each cursor counts the tasks currently applied; tasks at index cursor and above can be
		/// redone.
		/// </summary>
		public int tileCursor = 0;
		public int eventCursor = 0;
		private uint _taskLimit = 128;

		/// <summary>
		/// Points every stored task holding an event with the same id at the new object, so later
		/// undo or redo places the updated event. Tasks with no event are skipped.
		/// </summary>
		public void EventTasksUpdate(TGameMapEvent @event)
		{
			for (int i = 0; i < eventTasks.Count; i++)
			{
				if (eventTasks[i].@event?.id == @event.id)
				{
					eventTasks[i].@event = @event;
				}
			}
		}

		/// <summary>
		/// Layers that are neither tile layers nor the event layer have no history, so both checks
		/// return false there.
		/// </summary>
		public bool canUndo
		{
			get
			{
				if (App.isTileLayer)
				{
					return tileCursor > 0;
				}
				else if (App.currentLayer == Layer.EVENT)
				{
					return eventCursor > 0;
				}
				return false;
			}
		}

		public bool canRedo
		{
			get
			{
				if (App.isTileLayer)
				{
					return tileCursor < tileTasks.Count;
				}
				else if (App.currentLayer == Layer.EVENT)
				{
					return eventCursor < eventTasks.Count;
				}
				return false;
			}
		}


		public void AddTask(UndoTask task)
		{
			if (App.isTileLayer)
			{
				AddTask(ref tileTasks, task, ref tileCursor);
			}
			else if (App.currentLayer == Layer.EVENT)
			{
				AddTask(ref eventTasks, task, ref eventCursor);
			}
			App.SendEvent(NekoEventType.UNDO_UPDATED);
		}

		/// <summary>
		/// Example: with cursor 3 and 5 tasks, indexes 3 and 4 are removed, the cursor becomes 4
		/// and the new task is appended. At the limit, with cursor 128 of 128, index 0 is dropped
		/// instead and the cursor stays at 128.
		/// </summary>
		private void AddTask(ref List<UndoTask> tasks, UndoTask task, ref int cursor)
		{
			while (tasks.Count > cursor)
				tasks.RemoveAt(cursor);
			if (cursor >= (int)_taskLimit)
				tasks.RemoveAt(0);
			else
				cursor++;
			tasks.Add(task);
		}

		public void Undo()
		{
			if (App.isTileLayer)
			{
				UndoTask(ref tileTasks, ref tileCursor);
			}
			else if (App.currentLayer == Layer.EVENT)
			{
				UndoTask(ref eventTasks, ref eventCursor);
			}
			App.SendEvent(NekoEventType.UNDO_UPDATED);
		}


		/// <summary>
		/// Pre-decrement: the cursor moves back first, then the task now at the cursor is undone.
		/// </summary>
		private void UndoTask(ref List<UndoTask> tasks, ref int cursor)
		{
			if (cursor <= 0) return;
			tasks[--cursor].Undo();
		}

		public void Redo()
		{
			if (App.isTileLayer)
			{
				RedoTask(ref tileTasks, ref tileCursor);
			}
			else if (App.currentLayer == Layer.EVENT)
			{
				RedoTask(ref eventTasks, ref eventCursor);
			}
			App.SendEvent(NekoEventType.UNDO_UPDATED);
		}


		/// <summary>
		/// Post-increment: the task at the cursor is redone, then the cursor moves past it.
		/// </summary>
		private void RedoTask(ref List<UndoTask> tasks, ref int cursor)
		{
			if (cursor >= tasks.Count) return;
			tasks[cursor++].Redo();
		}

        /// <summary>
        /// The new limit takes effect on the next AddTask; existing tasks are not trimmed here.
        /// </summary>
        internal void ChangeLimit(uint limit)
        {
			_taskLimit = limit;
        }
    }
}
