/*
 * Linear undo/redo history of TreeChange records for one root list. _actionIndex counts the
 * changes currently in effect: Undo steps it back and calls Apply, and Redo calls Revert and steps
 * it forward.
 */
using System.Collections.Generic;
using Core;

namespace Dialogs
{
    public class UndoHistory
    {
        List<ControlData> currentOperatedDataList;
        List<TreeChange> actionList = new List<TreeChange>();
        int _actionIndex;

        public UndoHistory(List<ControlData> dataList)
        {
            this.currentOperatedDataList = dataList;
        }

        public bool canUndo { get => _actionIndex > 0; }
        public bool canRedo { get => _actionIndex < actionList.Count; }

        public void Record(TreeChange action)
        {
            // Changes made to a different list are ignored. Recording after an undo drops the redo
            // tail: with three changes and one undone (index 2), the third is removed and the new
            // change takes slot 2, leaving the index at 3.
            if (currentOperatedDataList == action.Nodes)
            {
                while (actionList.Count > _actionIndex) actionList.RemoveAt(_actionIndex);
                actionList.Add(action);
                _actionIndex++;
            }
        }

        public ControlData Undo()
        {
            if (_actionIndex <= 0)
            {
                return null;
            }
            var data = actionList[--_actionIndex];
            return data.Apply();
        }

        public ControlData Redo()
        {
            if (_actionIndex >= actionList.Count)
            {
                return null;
            }
            var data = actionList[_actionIndex++];
            return data.Revert();
        }
    }
}
