/*
 * Records one map edit and undoes or redoes it on Layer, depending on Kind. Tile edits replay
 * stored cell lists through SetTile. Event edits put Tile into the events grid at FirstCell or
 * SecondCell, or clear those cells. Both Undo and Redo then notify listeners with the cells they
 * touched.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Dialogs
{
	public class EditAction
	{
		public ErrorCode Kind;

		public AutoSave.TileMap Layer;

		/// <summary>
		/// UndoCells holds the values from before the edit and RedoCells the values from after it.
		/// For each pair, Value.Left and Value.Top are passed as the first and fourth SetTile
		/// arguments, with the key's X and Y in between.
		/// </summary>
		public List<KeyValuePair<Point, Bounds>> UndoCells = new List<KeyValuePair<Point, Bounds>>();

		public List<KeyValuePair<Point, Bounds>> RedoCells = new List<KeyValuePair<Point, Bounds>>();

		/// <summary>
		/// Every event kind reads FirstCell, and EventMove also reads SecondCell. Reading .Value on
		/// a null one throws InvalidOperationException.
		/// </summary>
		public Point? FirstCell;

		public Point? SecondCell;

		/// <summary>
		/// UndoHistory2.ReplaceTileRef may swap this for another object with the same id.
		/// </summary>
		public GameData.MapEvent Tile;

		public EditAction(ErrorCode type)
		{
			Kind = type;
		}

		public virtual void Undo()
		{
			List<Point> list = new List<Point>();
			switch (Kind)
			{
			case ErrorCode.TileChange:
				// Cells are applied in list order, so when a point appears twice the last entry
				// wins.
				foreach (KeyValuePair<Point, Bounds> item in UndoCells)
				{
					Layer.SetTile(item.Value.Left, item.Key.X, item.Key.Y, item.Value.Top);
					list.Add(item.Key);
				}
				break;
			// EventAdd and EventPaste are undone by clearing the cell. DeleteEvent and CutEvent
			// are undone by putting Tile back.
			case ErrorCode.EventAdd:
				Layer.events[FirstCell.Value.X, FirstCell.Value.Y] = null;
				list.Add(FirstCell.Value);
				break;
			case ErrorCode.EventMove:
				Layer.events[FirstCell.Value.X, FirstCell.Value.Y] = Tile;
				Layer.events[SecondCell.Value.X, SecondCell.Value.Y] = null;
				list.Add(FirstCell.Value);
				list.Add(SecondCell.Value);
				break;
			case ErrorCode.DeleteEvent:
				Layer.events[FirstCell.Value.X, FirstCell.Value.Y] = Tile;
				list.Add(FirstCell.Value);
				break;
			case ErrorCode.CutEvent:
				Layer.events[FirstCell.Value.X, FirstCell.Value.Y] = Tile;
				list.Add(FirstCell.Value);
				break;
			case ErrorCode.EventPaste:
				Layer.events[FirstCell.Value.X, FirstCell.Value.Y] = null;
				list.Add(FirstCell.Value);
				break;
			}
			// Listeners are still notified, with an empty list, when Kind matches no case.
			EditorState.NotifyListeners(Core.PacketId.RefreshMapCells, list);
		}

		public virtual void Redo()
		{
			List<Point> list = new List<Point>();
			switch (Kind)
			{
			case ErrorCode.TileChange:
				foreach (KeyValuePair<Point, Bounds> item in RedoCells)
				{
					Layer.SetTile(item.Value.Left, item.Key.X, item.Key.Y, item.Value.Top);
					list.Add(item.Key);
				}
				break;
			case ErrorCode.EventAdd:
				Layer.events[FirstCell.Value.X, FirstCell.Value.Y] = Tile;
				list.Add(FirstCell.Value);
				break;
			case ErrorCode.EventMove:
				// The first cell is cleared before the second is written, so a move onto the same
				// cell leaves Tile there.
				Layer.events[FirstCell.Value.X, FirstCell.Value.Y] = null;
				Layer.events[SecondCell.Value.X, SecondCell.Value.Y] = Tile;
				list.Add(FirstCell.Value);
				list.Add(SecondCell.Value);
				break;
			case ErrorCode.DeleteEvent:
				Layer.events[FirstCell.Value.X, FirstCell.Value.Y] = null;
				list.Add(FirstCell.Value);
				break;
			case ErrorCode.CutEvent:
				Layer.events[FirstCell.Value.X, FirstCell.Value.Y] = null;
				list.Add(FirstCell.Value);
				break;
			case ErrorCode.EventPaste:
				Layer.events[FirstCell.Value.X, FirstCell.Value.Y] = Tile;
				list.Add(FirstCell.Value);
				break;
			}
			EditorState.NotifyListeners(Core.PacketId.RefreshMapCells, list);
		}
	}
}
