using System;
using System.Collections.Generic;
using Evsavo.Objects;

namespace Evsavo.MainClasses
{
    /// <summary>
    /// One entry of ItiUndoRedoAction's in-memory history: the page it belongs to, what was done,
    /// the positions and objects it needs to undo that, and what its undo replaced (for redo).
    /// </summary>
    [Serializable]
    public partial class ItiUndoRedoObject
    {
        /// <summary>
        /// Page index of the document, -1 when the document was not open.
        /// </summary>
        public int DocID = -1;
        public UndoRedoState Action = UndoRedoState.Change;
        /// <summary>
        /// Positions in the page's object list, paired by index with _newObjList.
        /// </summary>
        public List<int> _newIndexList = new List<int>();
        public List<ItiDrawObject> _newObjList = new List<ItiDrawObject>();
        /// <summary>
        /// For a grouping: the positions and objects the grouping added.
        /// </summary>
        public List<int> _assistIndexList = new List<int>();
        public List<ItiDrawObject> _assistObjList = new List<ItiDrawObject>();
        /// <summary>
        /// The objects an undo took out, put back by redo.
        /// </summary>
        public List<ItiDrawObject> _redo_objects = new List<ItiDrawObject>();
    }
}
