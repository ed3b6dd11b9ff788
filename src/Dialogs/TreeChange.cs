/*
 * Stores one edit to a tree of ControlData, made of the root list Nodes and each node's children,
 * so the edit can be undone and redone. At construction, each affected node gets a ChangeEntry
 * holding a reflected snapshot of its state (in OldParent), its parent found by depth-first
 * search, and its index. ResolveEntries later records each node's current parent, index and a
 * second snapshot (Clone). Apply undoes the edit and Revert redoes it. For add and delete kinds
 * they remove or reinsert nodes at the saved index. For move-like kinds they also swap snapshots
 * and move nodes between the original and resolved positions.
 */
using System.Collections.Generic;
using System.Linq;
using Core;
using GameData;

namespace Dialogs
{
    public class TreeChange
    {
        /// <summary>
        /// Selects the branch in Apply and Revert; any other kind makes both return null and change
        /// nothing.
        /// </summary>
        public Element Kind;
        /// <summary>
        /// UndoHistory records a change only if this is the same list instance it tracks. If it is
        /// null, Apply and Revert do nothing and every root-level index stays -1.
        /// </summary>
        public List<ControlData> Nodes;
        /// <summary>
        /// The operated nodes; Apply and Revert return the first one when nodes end up back in the
        /// tree.
        /// </summary>
        public List<ControlData> Roots;
        List<ChangeEntry> actionData;

        public TreeChange(Element type, List<ControlData> currentOperatedDataList, List<ControlData> opratedDataList)
        {
            this.Kind = type;
            this.Nodes = currentOperatedDataList;
            this.Roots = opratedDataList;
            // CreateEntries looks up indices in Nodes, so Nodes must be assigned before this call.
            actionData = CreateEntries(opratedDataList);
        }

        public TreeChange(Element type, List<ControlData> currentOperatedDataList, ControlData operatedData)
        {
            this.Kind = type;
            this.Nodes = currentOperatedDataList;
            this.Roots = new List<ControlData> { operatedData };
            actionData = CreateEntries(this.Roots);
        }
        /// <summary>
        /// A non-null parent is used for every entry instead of searching. In that case, a node
        /// missing from that parent's children keeps ResolvedIndex -1, because the root-list lookup
        /// runs only when the parent is null.
        /// </summary>
        public void ResolveEntries(ControlData parent = null)
        {
            foreach (var d in actionData)
            {
                var p = d.ResolvedParent = parent == null ? GetParent(d.Node, null) : parent;
                if (p?.children != null && p.children.Exists(_ => _ == d.Node))
                {
                    d.ResolvedIndex = p.children.IndexOf(d.Node);
                }
                else if (p == null && Nodes != null && Nodes.Exists(_ => _ == d.Node))
                {
                    d.ResolvedIndex = Nodes.IndexOf(d.Node);
                }
                d.Clone = new ControlData();
                CopyStateTo(d.Node, d.Clone);
            }
        }
        public virtual ControlData Apply()
        {
            if (Nodes == null)
            {
                return null;
            }
            switch (Kind)
            {
                case Element.Add:
                case Element.PasteOver:
                    // Removal goes from the highest index down so earlier removals do not shift
                    // later targets: with entries at 2 and 5 in one list, 5 goes first; removing 2
                    // first would move the node at 5 to 4.
                    foreach (var d in actionData.OrderByDescending(_ => _.Index))
                    {
                        if (d.Parent == null && d.Index != -1 && Nodes.Count > d.Index)
                        {
                            Nodes.RemoveAt(d.Index);
                        }
                        else if (d.Parent?.children?.Count > d.Index)
                        {
                            d.Parent.children.RemoveAt(d.Index);
                        }
                    }
                    return null;
                case Element.Delete:
                case Element.MoveDown:
                    // Insertion goes from the lowest index up so each node lands at its original
                    // position: inserting at 2 and then at 5 rebuilds both slots. The `>=` test
                    // allows inserting at the end of the list.
                    foreach (var d in actionData.OrderBy(_ => _.Index))
                    {
                        if (d.Parent == null && d.Index != -1 && Nodes.Count >= d.Index)
                        {
                            Nodes.Insert(d.Index, d.Node);
                        }
                        else if (d.Parent?.children?.Count >= d.Index)
                        {
                            d.Parent.children.Insert(d.Index, d.Node);
                        }
                    }
                    return Roots.FirstOrDefault();
                case Element.Move:
                case Element.PasteAdd:
                case Element.Merge:
                case Element.PastePackage:
                    foreach (var d in actionData)
                    {
                        // Restores the state captured at construction, both property values and
                        // args.
                        CopyStateTo(d.OldParent, d.Node);
                    }
                    // Takes each node out of the position ResolveEntries recorded. The next loop
                    // puts it back at its construction-time position.
                    foreach (var d in actionData.OrderByDescending(_ => _.ResolvedIndex))
                    {
                        if (d.ResolvedParent == null && d.ResolvedIndex != -1 && Nodes.Count > d.ResolvedIndex)
                        {
                            Nodes.RemoveAt(d.ResolvedIndex);
                        }
                        else if (d.ResolvedIndex != -1 && d.ResolvedParent?.children?.Count > d.ResolvedIndex)
                        {
                            d.ResolvedParent.children.RemoveAt(d.ResolvedIndex);
                        }
                    }
                    foreach (var d in actionData.OrderBy(_ => _.Index))
                    {
                        if (d.Parent?.children?.Count >= d.Index)
                        {
                            d.Parent.children.Insert(d.Index, d.Node);
                        }
                        else if (d.Parent == null && d.Index != -1 && Nodes.Count >= d.Index)
                        {
                            Nodes.Insert(d.Index, d.Node);
                        }
                    }
                    return Roots.FirstOrDefault();
                default: return null;
            }
        }
        public virtual ControlData Revert()
        {
            if (Nodes == null)
            {
                return null;
            }
            switch (Kind)
            {
                case Element.Add:
                case Element.PasteOver:
                    foreach (var d in actionData.OrderBy(_ => _.Index))
                    {
                        if (d.Parent == null && d.Index != -1 && Nodes.Count >= d.Index)
                        {
                            Nodes.Insert(d.Index, d.Node);
                        }
                        else if (d.Parent?.children?.Count >= d.Index)
                        {
                            d.Parent.children.Insert(d.Index, d.Node);
                        }
                    }
                    return Roots.FirstOrDefault();
                case Element.Delete:
                case Element.MoveDown:
                    foreach (var d in actionData.OrderByDescending(_ => _.Index))
                    {
                        if (d.Parent == null && d.Index != -1 && Nodes.Count > d.Index)
                        {
                            Nodes.RemoveAt(d.Index);
                        }
                        else if (d.Parent?.children?.Count > d.Index)
                        {
                            d.Parent.children.RemoveAt(d.Index);
                        }
                    }
                    return null;
                case Element.Move:
                case Element.PasteAdd:
                case Element.Merge:
                case Element.PastePackage:
                    foreach (var d in actionData)
                    {
                        // Restores the state captured by ResolveEntries; Revert then moves nodes
                        // from their original slots to their resolved ones.
                        CopyStateTo(d.Clone, d.Node);
                    }
                    foreach (var d in actionData.OrderByDescending(_ => _.Index))
                    {
                        if (d.Parent?.children?.Count > d.Index)
                        {
                            d.Parent.children.RemoveAt(d.Index);
                        }
                        else if (d.Parent == null && d.Index != -1 && Nodes.Count > d.Index)
                        {
                            Nodes.RemoveAt(d.Index);
                        }
                    }
                    foreach (var d in actionData.OrderBy(_ => _.ResolvedIndex))
                    {
                        if (d.ResolvedParent == null && d.ResolvedIndex != -1 && Nodes.Count >= d.ResolvedIndex)
                        {
                            Nodes.Insert(d.ResolvedIndex, d.Node);
                        }
                        else if (d.ResolvedParent?.children?.Count >= d.ResolvedIndex)
                        {
                            d.ResolvedParent.children.Insert(d.ResolvedIndex, d.Node);
                        }
                    }
                    return Roots.FirstOrDefault();
                default: return null;
            }
        }
        /// <summary>
        /// Copies each public property of source to a same-named writable property on target whose
        /// type accepts the value. Values are assigned as they are, so reference-typed property
        /// values end up shared rather than duplicated. The target's args are then replaced by the
        /// source's: its keys are gathered first, each one is removed, and every source arg is set
        /// as a string.
        /// </summary>
        public void CopyStateTo(ControlData source, ControlData target)
        {
            var targetProperties = target.GetType().GetProperties();
            foreach (var p in source.GetType().GetProperties())
            {
                foreach (var pp in targetProperties)
                {
                    if (pp.Name == p.Name && pp.CanWrite && pp.PropertyType.IsAssignableFrom(p.PropertyType))
                    {
                        var value = p.GetValue(source);
                        pp.SetValue(target, value);
                        break;
                    }
                }
            }
            var sanitized = new List<string>();
            foreach (var p in target.args)
            {
                sanitized.Add(p.key);
            }
            foreach (var p in sanitized)
            {
                Helpers.RemoveArg(target, p);
            }
            foreach (var p in source.args)
            {
                Helpers.SetArg<string>(target, p.key, p.value);
            }
        }
        List<ChangeEntry> CreateEntries(List<ControlData> dataList)
        {
            var d = new List<ChangeEntry>();
            foreach (var a in dataList)
            {
                var p = new ControlData();
                CopyStateTo(a, p);
                var c = GetParent(a, null);
                // Stays -1 when the node is found neither among its parent's children nor in
                // Nodes.
                var i = -1;
                if (c?.children != null && c.children.Exists(_ => _ == a))
                {
                    i = c.children.IndexOf(a);
                }
                else if (c == null && Nodes != null && Nodes.Exists(_ => _ == a))
                {
                    i = Nodes.IndexOf(a);
                }
                var data = new ChangeEntry(a, p, c, i);
                d.Add(data);
            }
            return d;
        }
        /// <summary>
        /// Depth-first search that returns the node whose children list holds data. It returns null
        /// both for a root-level node and for a node not found; callers tell these apart with the
        /// Nodes lookup. The object casts force a reference comparison.
        /// </summary>
        ControlData GetParent(ControlData data, ControlData parent = null)
        {
            if (Nodes == null)
            {
                return null;
            }
            var list = parent != null ? parent.children : Nodes;
            foreach (var d in list ?? Enumerable.Empty<ControlData>())
            {
                if ((object)d == (object)data)
                {
                    return parent;
                }
                // Searches d's subtree and returns a parent only if data was found below d.
                var p = GetParent(data, d);
                if (p != null)
                {
                    return p;
                }
            }
            return null;
        }

        /// <summary>
        /// Index and Parent come from construction. ResolvedIndex and ResolvedParent stay -1 and
        /// null until ResolveEntries fills them.
        /// </summary>
        class ChangeEntry
        {
            public ControlData Node;
            public ControlData OldParent;
            public ControlData Clone;
            public ControlData Parent;
            public ControlData ResolvedParent;
            public int Index;
            public int ResolvedIndex;

            public ChangeEntry(ControlData node, ControlData oldParent, ControlData parent, int index)
            {
                Node = node;
                OldParent = oldParent;
                Parent = parent;
                Index = index;
                ResolvedParent = null;
                Clone = null;
                ResolvedIndex = -1;
            }
        }
    }
}
