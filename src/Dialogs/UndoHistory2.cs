/*
 * Keeps two separate undo stacks, one for tile layers and one for the event layer, each with an
 * index that counts the actions currently applied. Push, Undo and Redo pick a stack from the
 * current EditorState layer and do nothing on other layers. All three always send UndoStateChanged
 * afterwards. A push drops any redo entries and trims the oldest entry once capacity is reached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core;
namespace Dialogs
{
    public class UndoHistory2
    {
        /// <summary>
        /// Entries below this index are applied, and entries at or above it can be redone.
        /// </summary>
        public int tileUndoIndex;
        public int eventUndoIndex;
        public void ReplaceTileRef(GameData.MapEvent eventdata)
        {
            // Only the event stack is searched, matching by id. Entries with a null Tile are
            // skipped through the null-conditional.
            for (int i = 0; i < events.Count; i++)
            {
                if (events[i].Tile?.id == eventdata.id)
                    events[i].Tile = eventdata;
            }
        }
        public bool canUndo{
            get
            {
                if (EditorState.isTileLayer)
                    return tileUndoIndex > 0;
                else if (EditorState.currentLayer == Difficulty.EventLayer)
                    return eventUndoIndex > 0;
                return false;
            }
        }
        public bool canRedo
        {
            get
            {
                if (EditorState.isTileLayer)
                    return tileUndoIndex < mapdatachanges.Count;
                else if (EditorState.currentLayer == Difficulty.EventLayer)
                    return eventUndoIndex < events.Count;
                return false;
            }
        }
        public void Push(EditAction change)
        {
            if (EditorState.isTileLayer)
                Push(ref mapdatachanges, change, ref tileUndoIndex);
            else if (EditorState.currentLayer == Difficulty.EventLayer)
                Push(ref events, change, ref eventUndoIndex);
            EditorState.NotifyListeners(PacketId.UndoStateChanged, null);
        }
        private void Push(ref List<EditAction> datasources, EditAction data, ref int offset)
        {
			// Removes everything after the cursor, so a new edit cannot be followed by redoing the
			// discarded branch.
			while (datasources.Count > offset)
			{
				datasources.RemoveAt(offset);
			}
			// When full, the oldest entry is removed and the index stays the same. With capacity
			// 128, offset 128 and 128 entries, a push removes entry 0 and adds the new one,
			// leaving 128 entries and offset 128.
			if (offset >= undostackcount)
			{
				datasources.RemoveAt(0);
			}
			else
			{
				offset++;
			}
			datasources.Add(data);
		}

        public void Undo()
        {
            if (EditorState.isTileLayer)
                Undo(ref mapdatachanges, ref tileUndoIndex);
            else if (EditorState.currentLayer == Difficulty.EventLayer)
                Undo(ref events, ref eventUndoIndex);
            EditorState.NotifyListeners(PacketId.UndoStateChanged, null);
        }
        private void Undo(ref List<EditAction> datasources, ref int offset)
        {
			if (offset <= 0)
				return;
            // The index is decremented first, so it then points at the entry just undone.
            datasources[--offset].Undo();
        }
        public void Redo()
        {
            if (EditorState.isTileLayer)
                Redo(ref mapdatachanges, ref tileUndoIndex);
            else if (EditorState.currentLayer == Difficulty.EventLayer)
                Redo(ref events, ref eventUndoIndex);
            EditorState.NotifyListeners(PacketId.UndoStateChanged, null);
        }
        private void Redo(ref List<EditAction> datasources, ref int offset)
        {
            if (offset >= datasources.Count)
                return;
			// The entry at the index is redone, then the index moves past it.
			datasources[offset++].Redo();
        }
        List<EditAction> mapdatachanges = new List<EditAction>();
        List<EditAction> events = new List<EditAction>();
        uint undostackcount = 128;
		/// <summary>
		/// The new capacity applies from the next push. Entries already stored are not trimmed
		/// here.
		/// </summary>
		internal void SetCapacity(uint value)
		{
			undostackcount = value;
		}
	}
}
