/*
 * Keeps an undo/redo history for drawing documents in two forms that share one cursor,
 * m_currentIndex, and one end mark, m_Count. Add, Undo and Redo save a document's ID and object
 * list to numbered slot files under ItiApp.WorkPath and swap a whole list back in. AddByObject,
 * AddDeleteObject, AddAllObject, AddDocState and AddGroupObject instead push in-memory
 * ItiUndoRedoObject entries, which UndoTemp and RedoTemp replay as targeted edits of the
 * document's object list. Each recording step that succeeds writes at the cursor, moves the cursor
 * up by one and sets the end mark there, so no later step stays redoable. When a step belongs to a
 * document other than the selected tab, the undo and redo methods switch tabs, restore the cursor
 * and call the main frame's menu click handler instead of editing. UndoForce walks its own slot
 * counter, nUndoCount.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using FarPoint.Win.Spread.Model;
using FarPoint.Win.Spread;
using Evsavo.Objects;

namespace Evsavo.MainClasses
{
    /// <summary>
    /// All members are static, so there is one history for the whole process across every open
    /// document. Each entry or slot records which document it belongs to.
    /// </summary>
    class ItiUndoRedoAction
    {
        /// <summary>
        /// Entries read by UndoTemp and RedoTemp; only positions below m_Count are reached through
        /// the cursor. The file-based Add, Undo and Redo move the same cursor without adding
        /// entries here, so an entry method's Insert at m_currentIndex requires the cursor to be no
        /// larger than this list's length.
        /// </summary>
        static List<ItiUndoRedoObject> m_objets = new List<ItiUndoRedoObject>();
        /// <summary>
        /// End mark of the history: slots or entries from m_currentIndex up to m_Count - 1 are
        /// redoable, and every recording method sets it equal to the cursor.
        /// </summary>
        static int m_Count = 0;       //Undo,Redo objects수

        /// <summary>
        /// Cursor into the history, equal to the number of steps that can still be undone. Undo
        /// methods lower it only while it is above 0 and redo methods raise it only while it is
        /// below m_Count; for example, after three recorded steps and one undo it is 2 with m_Count
        /// 3.
        /// </summary>
        static int m_currentIndex = 0;
        /// <summary>
        /// Slot counter for UndoForce, which lowers it and then reads that slot. It is independent
        /// of m_currentIndex; within this class, besides the property, only UndoForce and
        /// ClearHistory change it.
        /// </summary>
        static int nUndoCount = 0; //Undo횟수
        /// <summary>
        /// Public read/write access to nUndoCount; writing it changes which slot the next UndoForce
        /// reads, without checking that the file exists.
        /// </summary>
        public static int UndoCount
        {
            get { return nUndoCount; }
            set { nUndoCount = value; }
        }
        /// <summary>
        /// Within this class it is only exposed through RedoCount and zeroed by ClearHistory; no
        /// redo method here reads it.
        /// </summary>
        static int nRedoCount = 0; //Redo횟수
        public static int RedoCount
        {
            get { return nRedoCount; }
            set { nRedoCount = value; }
        }
        
        #region 함수들

        /// <summary>
        /// True whenever the cursor is not 0, for either history form. It does not check that a
        /// slot file or entry actually exists at m_currentIndex - 1.
        /// </summary>
        public static bool CanUndo()
        {
            if (m_currentIndex == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// True when the cursor is below the end mark; for example, m_Count 3 with m_currentIndex 1
        /// leaves two redoable steps. Recording any step makes the two equal, so this then returns
        /// false.
        /// </summary>
        public static bool CanRedo()
        {
            if (m_Count - m_currentIndex == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Deletes slot files 0 to m_Count - 1, then zeroes the cursor, the end mark and both force
        /// counters, and empties the entry list.
        /// </summary>
        public static void ClearHistory()
        {
            for (int i = 0; i < m_Count; i++)
            {
                string strSlotFile = ItiApp.WorkPath + "Undo" + ItiApp.AppKey + "_" + Convert.ToString(i);
                // Slot paths use the same WorkPath + "Undo" + AppKey + "_" + index pattern as Add,
                // Undo, Redo and UndoForce, so a change to the pattern has to be made in all of
                // them. A file that cannot be deleted is only logged; the loop continues and the
                // counters are still reset.
                try
                {
                    System.IO.File.Delete(strSlotFile);
                }
                catch (Exception ex)
                {
                    ItiApp.WriteBJYLogFile(ex.ToString());
                }

            }
            nUndoCount = 0;
            nRedoCount = 0;
            m_currentIndex = 0;
            m_Count = 0;
            m_objets.Clear();
        }

        /// <summary>
        /// Records the state Undo should return to. It writes the document's ID and a range of its
        /// object list to slot m_currentIndex, advances the cursor, deletes slot files past it and
        /// makes the cursor the end mark. The default range, start 0 and count int.MaxValue, covers
        /// the whole list because the count is clamped to what remains after nListStart; for
        /// example, 10 objects with start 4 and count 20 store objects 4 to 9.
        /// </summary>
        public static void Add(ItiDocument doctosave , int nListStart = 0 , int nListCount = int.MaxValue)
        {
            // When ForcedEdit_LabelTable is set and its State is EDITING, Add returns without
            // writing anything or moving the cursor.
            if (ItiApp.MainFrame.ForcedEdit_LabelTable != null && ItiApp.MainFrame.ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING) return;
            try
            {
                // FileMode.Create overwrites the slot at the cursor, so after some undos the new
                // snapshot replaces the one that would have been redone.
                string strFileName = ItiApp.WorkPath + "Undo" + ItiApp.AppKey + "_" + Convert.ToString(m_currentIndex);

                System.IO.FileStream fs = System.IO.File.Open(strFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);

                BinaryFormatter formatter = new BinaryFormatter();
                // Two objects are serialized in sequence, the int ID and then the list of draw
                // objects. Undo and Redo deserialize them in that same order with those casts, so
                // a change to the layout has to be made in all three.
                formatter.Serialize(fs, doctosave.ID);
                int nAvailable = doctosave.m_listObjects.Count - nListStart;
                // A negative nListStart or one past the end of the list makes GetRange throw. The
                // catch below logs the exception, and the cursor is not advanced.
                formatter.Serialize(fs, doctosave.m_listObjects.GetRange(nListStart, nListCount > nAvailable ? nAvailable : nListCount));

                fs.Close();
                m_currentIndex++;
                // After the cursor has advanced, slots from the new cursor up to the old end mark
                // are deleted. For example, cursor 1 and m_Count 4 before the call writes slot 1,
                // deletes slots 2 and 3, and leaves m_Count at 2.
                for (int i = m_currentIndex; i < m_Count; i++)
                {
                    string strStaleFile = ItiApp.WorkPath + "Undo" + ItiApp.AppKey + "_" + Convert.ToString(i);

                    try
                    {
                        System.IO.File.Delete(strStaleFile);
                    }
                    catch (Exception ex)
                    {
                        ItiApp.WriteBJYLogFile(ex.ToString());
                    }
                }
                m_Count = m_currentIndex;
            }
            catch (System.Exception exc)
            {
                // Any failure while writing is logged and swallowed. m_currentIndex and m_Count
                // keep their values if the failure comes before the increment.
                ItiApp.WriteBJYLogFile(exc.ToString());
            }
        }

        /// <summary>
        /// Pushes an entry whose _newIndexList holds each _newList object's position in itidoc, a
        /// group member being located through its group parent, and whose _newObjList holds the
        /// objects of _oldList. The two lists are paired by position, so _oldList[i] must be the
        /// saved form of the object at _newIndexList[i]. UndoTemp writes _oldList[i] back at that
        /// index for Change, and RedoTemp re-inserts it there for Create.
        /// </summary>
        public static void AddByObject(ItiDocument itidoc, ref List<ItiDrawObject> _oldList, ref List<ItiDrawObject> _newList, UndoRedoState state)
        {
            ItiUndoRedoObject entry = new ItiUndoRedoObject();
            // DocID is the document's index as GetIndexOfDocument reports it. UndoTemp and
            // RedoTemp compare it with the tab control's SelectedIndex and treat a negative value
            // as a step with nothing to apply.
            entry.DocID = ItiApp.MainFrame._iti6document.GetIndexOfDocument(itidoc);
            entry.Action = state;
            entry._newIndexList.Clear();
            entry._newObjList.Clear();
            foreach (ItiDrawObject drawobj in _newList)
            {
                // IndexOf returns -1 for an object that is not in the top-level list; UndoTemp and
                // RedoTemp skip such positions with a console message.
                if (drawobj.m_bIsGroupMember)
                {
                    entry._newIndexList.Add(itidoc.m_listObjects.IndexOf(drawobj.m_itiGroupParent));
                }
                else
                {
                    entry._newIndexList.Add(itidoc.m_listObjects.IndexOf(drawobj));
                }
            }
            entry._newObjList.AddRange(_oldList);
            // The entry is inserted at the cursor, then m_Count - m_currentIndex - 1 entries after
            // it are removed, each at the same position. For example, m_Count 5 with cursor 2
            // inserts at 2 and removes two entries at 3. m_Count is then set to the new cursor, so
            // RedoTemp never reaches anything stored at or past it.
            m_objets.Insert(m_currentIndex, entry);
            if (m_currentIndex < m_Count)
            {
                for (int i = m_currentIndex + 1; i < m_Count; i++)
                {
                    m_objets.RemoveAt(m_currentIndex + 1);
                }
            }
            m_currentIndex++;
            m_Count = m_currentIndex;
        }

        /// <summary>
        /// Records a deletion from the positions and removed objects the caller supplies, paired by
        /// position. Each position must be where its object stood at the moment it was removed,
        /// listed in removal order. RedoTemp replays the removals forward and UndoTemp re-inserts
        /// from last to first, so removing positions 3 then 1 is stored as [3, 1] and undone by
        /// inserting at 1, then at 3.
        /// </summary>
        public static void AddDeleteObject(ItiDocument itidoc, ref List<int> _indexList, ref List<ItiDrawObject> _newList)
        {
            ItiUndoRedoObject entry = new ItiUndoRedoObject();
            entry.Action = UndoRedoState.Delete;
            entry.DocID = ItiApp.MainFrame._iti6document.GetIndexOfDocument(itidoc);
            entry._newIndexList.Clear();
            entry._newObjList.Clear();
            entry._newIndexList.AddRange(_indexList);
            entry._newObjList.AddRange(_newList);
            // Same insert-at-cursor and truncate step as in AddByObject.
            m_objets.Insert(m_currentIndex, entry);
            if (m_currentIndex < m_Count)
            {
                for (int i = m_currentIndex + 1; i < m_Count; i++)
                {
                    m_objets.RemoveAt(m_currentIndex + 1);
                }
            }
            m_currentIndex++;
            m_Count = m_currentIndex;
        }
        /// <summary>
        /// Records a step for the current main document only when at least one object is selected.
        /// The selection only gates the call: every top-level object is captured, as a clone in
        /// oldList and as the live object in newList. It must therefore run before the edit, so
        /// that the clones hold the prior state.
        /// </summary>
        public static void AddSelectedObject(UndoRedoState state = UndoRedoState.Change)
        {
            if (ItiApp.MainFrame.View.SelctedObjectAll.Count > 0)
            {
                List<ItiDrawObject> oldList = new List<ItiDrawObject>();
                List<ItiDrawObject> newList = new List<ItiDrawObject>();
                foreach (ItiDrawObject drawobj in ItiApp.MainFrame.Document.m_listObjects)
                {
                    oldList.Add(drawobj.Clone() as ItiDrawObject);
                    newList.Add(drawobj);
                }
                AddByObject(ItiApp.MainFrame.Document, ref oldList, ref newList, state);
            }
        }
        /// <summary>
        /// Stores every top-level object's position together with a clone taken now, so with state
        /// Change, UndoTemp puts each clone back at its own index. Positions come from IndexOf on
        /// the same list, giving 0, 1, 2 and so on when no object appears twice.
        /// </summary>
        public static void AddAllObject(ItiDocument itidoc, UndoRedoState state)
        {
            ItiUndoRedoObject entry = new ItiUndoRedoObject();
            entry.DocID = ItiApp.MainFrame._iti6document.GetIndexOfDocument(itidoc);
            entry.Action = state;
            entry._newIndexList.Clear();
            entry._newObjList.Clear();
            foreach (ItiDrawObject drawobj in itidoc.m_listObjects)
            {
                entry._newIndexList.Add(itidoc.m_listObjects.IndexOf(drawobj));
                entry._newObjList.Add(drawobj.Clone() as ItiDrawObject);
            }
            m_objets.Insert(m_currentIndex, entry);
            if (m_currentIndex < m_Count)
            {
                for (int i = m_currentIndex + 1; i < m_Count; i++)
                {
                    m_objets.RemoveAt(m_currentIndex + 1);
                }
            }
            m_currentIndex++;
            m_Count = m_currentIndex;
        }
        /// <summary>
        /// Records an AllState entry with clones of every top-level object and no positions.
        /// UndoTemp swaps the whole list for these clones and saves the state it replaces in
        /// _redo_objects for RedoTemp.
        /// </summary>
        public static void AddDocState(ItiDocument itidoc)
        {
            ItiUndoRedoObject entry = new ItiUndoRedoObject();
            entry.DocID = ItiApp.MainFrame._iti6document.GetIndexOfDocument(itidoc);
            entry.Action = UndoRedoState.AllState;
            entry._newObjList.Clear();
            foreach (ItiDrawObject drawobj in itidoc.m_listObjects)
            {
                entry._newObjList.Add(drawobj.Clone() as ItiDrawObject);
            }
            m_objets.Insert(m_currentIndex, entry);
            if (m_currentIndex < m_Count)
            {
                for (int i = m_currentIndex + 1; i < m_Count; i++)
                {
                    m_objets.RemoveAt(m_currentIndex + 1);
                }
            }
            m_currentIndex++;
            m_Count = m_currentIndex;
        }
        /// <summary>
        /// Records a grouping as two paired sets of lists. _newIndexList and _newObjList take the
        /// removed objects and their positions, in the removal-order form AddDeleteObject expects.
        /// _assistIndexList and _assistObjList take the added objects and their positions. UndoTemp
        /// first removes the added objects and then re-inserts the removed ones; RedoTemp does the
        /// reverse.
        /// </summary>
        public static void AddGroupObject(ItiDocument itidoc, ref List<int> _deleteIndexList, ref List<ItiDrawObject> _deleteObjList,
            ref List<int> _addIndexList, ref List<ItiDrawObject> _addObjList)
        {
            ItiUndoRedoObject entry = new ItiUndoRedoObject();
            entry.DocID = ItiApp.MainFrame._iti6document.GetIndexOfDocument(itidoc);
            entry.Action = UndoRedoState.Group;
            entry._newIndexList.Clear();
            entry._newObjList.Clear();
            entry._assistIndexList.Clear();
            entry._assistObjList.Clear();
            entry._newObjList.AddRange(_deleteObjList);
            entry._newIndexList.AddRange(_deleteIndexList);
            entry._assistObjList.AddRange(_addObjList);
            entry._assistIndexList.AddRange(_addIndexList);
            m_objets.Insert(m_currentIndex, entry);
            if (m_currentIndex < m_Count)
            {
                for (int i = m_currentIndex + 1; i < m_Count; i++)
                {
                    m_objets.RemoveAt(m_currentIndex + 1);
                }
            }
            m_currentIndex++;
            m_Count = m_currentIndex;
        }
        
        /// <summary>
        /// Undoes the entry just below the cursor by editing itidoc.m_listObjects in place
        /// according to the entry's Action. It returns false only when the cursor is already 0.
        /// Every other path, including a negative DocID, a tab switch and an unknown Action,
        /// returns true.
        /// </summary>
        public static bool UndoTemp(ref ItiDocument itidoc)
        {
            if (m_currentIndex == 0)
            {
                return false;
            }
            // The guard above makes this always true. The cursor now points at the entry being
            // undone, which RedoTemp reads at the same index.
            if (m_currentIndex > 0)
            {
                m_currentIndex--;
            }

            // The entry at the lowered cursor is the newest step still applied to its document.
            ItiUndoRedoObject entry = m_objets.ElementAt(m_currentIndex);
            int nDocID = entry.DocID;

            // A negative DocID uses up the step without changing any document.
            if (nDocID < 0)
            {
                return true;
            }

            // The entry belongs to another document. The tab is switched, the cursor is restored
            // so that this call does not use up the step, and menuEditUndo_Click is called with a
            // null sender.
            if (ItiApp.MainFrame.tabControl.SelectedIndex != nDocID)
            {
                ItiApp.MainFrame.tabControl.SelectedIndex = nDocID;
                m_currentIndex++;
                ItiApp.MainFrame.menuEditUndo_Click(null, new EventArgs());
                return true;
            }

            if (entry.Action == UndoRedoState.Change)
            {
                // _redo_objects is cleared first, so undoing the same entry again after a redo
                // captures the latest state instead of appending to the old one. It gets one item
                // per position, null for a -1 position, so RedoTemp can use the same i for both
                // lists.
                entry._redo_objects.Clear();
                for (int i = 0; i < entry._newIndexList.Count; i++)
                {
                    int nIndex = entry._newIndexList[i];

                    if (nIndex >= 0)
                    {
                        entry._redo_objects.Add(itidoc.m_listObjects[nIndex].Clone() as ItiDrawObject);

                        itidoc.m_listObjects.RemoveAt(nIndex);
                        // The entry's own stored object goes into the document, not a copy, so
                        // later edits to that object also change what the entry holds.
                        itidoc.m_listObjects.Insert(nIndex, entry._newObjList[i]);
                    }
                    else
                    {
                        entry._redo_objects.Add(null);
                        Console.WriteLine("UndoRedo : Incorrect Object!");
                    }
                }
            }
            else if (entry.Action == UndoRedoState.Create)
            {
                // Positions are taken as the ascending final positions of the created objects.
                // Each removal shifts later objects down by one, so nRemoveIndex, which counts
                // every entry processed including -1 ones, is subtracted. For example, objects
                // created at [2, 5] are removed at 2 and then at 5 - 1 = 4.
                int nRemoveIndex = 0;
                for (int i = 0; i < entry._newIndexList.Count; i++)
                {
                    int nIndex = entry._newIndexList[i];

                    if (nIndex >= 0)
                    {
                        itidoc.m_listObjects.RemoveAt(nIndex - nRemoveIndex);
                    }
                    else
                    {
                        Console.WriteLine("UndoRedo : Incorrect Object!");
                    }
                    nRemoveIndex++;
                }
            }
            else if (entry.Action == UndoRedoState.Delete)
            {
                // Re-inserts the removed objects from the last recorded removal to the first, each
                // at the position it had when removed. This reverses the removal sequence exactly.
                for (int i = entry._newIndexList.Count - 1; i >= 0; i--)
                {
                    int nIndex = entry._newIndexList[i];

                    if (nIndex > -1)
                    {
                        itidoc.m_listObjects.Insert(nIndex, entry._newObjList[i]);
                    }
                }
            }
            else if (entry.Action == UndoRedoState.Group)
            {
                // Added objects are removed from the last assist entry to the first, so with
                // ascending positions the higher ones go first and the lower ones stay valid. The
                // removed objects are then re-inserted as in the Delete case.
                for (int i = entry._assistIndexList.Count - 1; i >= 0; i--)
                {
                    itidoc.m_listObjects.RemoveAt(entry._assistIndexList[i]);
                }
                for (int i = entry._newIndexList.Count - 1; i >= 0; i--)
                {
                    int nIndex = entry._newIndexList[i];

                    if (nIndex > -1)
                    {
                        itidoc.m_listObjects.Insert(nIndex, entry._newObjList[i]);
                    }
                }
            }
            else if (entry.Action == UndoRedoState.AllState)
            {
                // The current list is cloned into _redo_objects before being replaced by the
                // stored clones. The list instance itself is kept; only its contents change.
                entry._redo_objects.Clear();
                foreach (ItiDrawObject drawobj in itidoc.m_listObjects)
                {
                    entry._redo_objects.Add(drawobj.Clone() as ItiDrawObject);
                }
                itidoc.m_listObjects.Clear();
                itidoc.m_listObjects.AddRange(entry._newObjList);
            }
            else
            {
                // For an unknown Action nothing changes, but the cursor has already moved and true
                // is returned.
                Console.WriteLine("No UndoRedo Action");
            }
            return true;
        }
        /// <summary>
        /// Reapplies the entry at the cursor, the one UndoTemp last undid, and leaves the cursor
        /// past it; it returns false only when the cursor equals m_Count. The Change and AllState
        /// cases read _redo_objects, which UndoTemp fills, so such an entry must have gone through
        /// UndoTemp before it is redone here.
        /// </summary>
        public static bool RedoTemp(ref ItiDocument itidoc)
        {
            if (m_currentIndex == m_Count)
            {
                return false;
            }

            ItiUndoRedoObject entry = m_objets.ElementAt(m_currentIndex);


            // The entry is read before the cursor moves; the check above makes this increment
            // always happen.
            if (m_currentIndex < m_Count)
            {
                m_currentIndex++;
            }

            int nDocID = entry.DocID;

            if (nDocID < 0)
            {
                return true;
            }

            // Same tab-switch path as UndoTemp, here stepping the cursor back and calling
            // menuEditRedo_Click.
            if (ItiApp.MainFrame.tabControl.SelectedIndex != nDocID)
            {
                ItiApp.MainFrame.tabControl.SelectedIndex = nDocID;
                m_currentIndex--;
                ItiApp.MainFrame.menuEditRedo_Click(null, new EventArgs());
                return true;
            }

            // Replaces each recorded position with the clone UndoTemp saved at the same i; a -1
            // position only writes a console message.
            if (entry.Action == UndoRedoState.Change)
            {
                for (int i = 0; i < entry._newIndexList.Count; i++)
                {
                    int nIndex = entry._newIndexList[i];

                    if (nIndex >= 0)
                    {
                        itidoc.m_listObjects.RemoveAt(nIndex);
                        itidoc.m_listObjects.Insert(nIndex, entry._redo_objects[i]);
                    }
                    else
                    {
                        Console.WriteLine("UndoRedo : Incorrect Object!");
                    }
                }
            }
            else if (entry.Action == UndoRedoState.Create)
            {
                // Inserts the stored objects in ascending position order, each at its final
                // position, so earlier inserts make room for later ones. For example, [2, 5]
                // inserts at 2 and then at 5.
                int nRemoveIndex = 0;               
                for (int i = 0; i < entry._newIndexList.Count; i++)
                {
                    int nIndex = entry._newIndexList[i];

                    if (nIndex >= 0)
                    {
                        itidoc.m_listObjects.Insert(nIndex, entry._newObjList[i]);
                    }
                    else
                    {
                        Console.WriteLine("UndoRedo : Incorrect Object!");
                    }
                    nRemoveIndex++;
                }               
            }
            else if (entry.Action == UndoRedoState.Delete)
            {               
                // Replays the removals in recorded order at the recorded positions, which mirrors
                // the reverse re-insertion done by UndoTemp.
                for (int i = 0; i < entry._newIndexList.Count; i++)
                {
                    itidoc.m_listObjects.RemoveAt(entry._newIndexList[i]);
                }
            }
            else if (entry.Action == UndoRedoState.Group)
            {
                // Removes the objects the grouping took away, in recorded order, then inserts the
                // added objects from the last assist entry to the first.
                for (int i = 0; i < entry._newIndexList.Count; i++)
                {
                    int nIndex = entry._newIndexList[i];

                    if (nIndex > -1)
                    {
                        itidoc.m_listObjects.RemoveAt(nIndex);
                    }
                }               
                for (int i = entry._assistIndexList.Count - 1; i >= 0; i--)
                {
                    itidoc.m_listObjects.Insert(entry._assistIndexList[i], entry._assistObjList[i]);
                }
            }
            else if (entry.Action == UndoRedoState.AllState)
            {              
                // Restores the list UndoTemp saved before replacing it; the instances in
                // _redo_objects go into the document themselves, not copies of them.
                itidoc.m_listObjects.Clear();
                itidoc.m_listObjects.AddRange(entry._redo_objects);
            }
            else
            {
                Console.WriteLine("No UndoRedo Action");
            }
            return true;
        }

        /// <summary>
        /// File-based undo: lowers the cursor, reads the slot there (document ID, then object list)
        /// and replaces itidoc's objects with its contents. Before the first undo from the newest
        /// step, the live state is written to slot m_Count so that Redo has something to read. Any
        /// exception is logged and the method still returns true, with the cursor left wherever it
        /// had reached.
        /// </summary>
        public static bool Undo(ref ItiDocument itidoc)
        {
            string strFileName = "";
            System.IO.FileStream fs;
            try
            {
                // A cursor at or below 0 is clamped to 0 and nothing is read.
                if (m_currentIndex <= 0)
                {
                    m_currentIndex = 0;
                    return false;
                }

                m_currentIndex--;
                strFileName = ItiApp.WorkPath + "Undo" + ItiApp.AppKey + "_" + Convert.ToString(m_currentIndex);

                fs = System.IO.File.Open(strFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                BinaryFormatter formatter = new BinaryFormatter();
                // Only ID and m_listObjects are filled on this temporary document, in the order
                // Add wrote them.
                ItiDocument olddoc = new ItiDocument();
                olddoc.ID = (int)formatter.Deserialize(fs);
                olddoc.m_listObjects = formatter.Deserialize(fs) as List<ItiDrawObject>;
                fs.Close();
                fs = null;

                // The temporary document is passed to GetIndexOfDocument to find which open
                // document the slot belongs to.
                int nDocID = ItiApp.MainFrame._iti6document.GetIndexOfDocument(olddoc);

                // If no open document matches, both counters are reset to 0, which makes the whole
                // history unreachable; the slot files stay on disk.
                if (nDocID < 0)
                {
                    m_currentIndex = 0;
                    m_Count = 0;
                    olddoc.m_listObjects.Clear();
                    olddoc.m_listObjects = null;
                    return true;
                }

                // The slot's document is not on the selected tab: switch to it, undo the cursor
                // move and call menuEditUndo_Click.
                if (ItiApp.MainFrame.tabControl.SelectedIndex != nDocID)    
                {
                    ItiApp.MainFrame.tabControl.SelectedIndex = nDocID;
                    m_currentIndex++;
                    ItiApp.MainFrame.menuEditUndo_Click(null, new EventArgs());
                    return true;
                }

                SheetView shForFormula = ItiApp.IsProcessCommandLine ? ItiApp.fpSheetForFormula : ItiApp.MainFrame.SheetForFormula;
                // This runs only right after the cursor has left the end mark. For example, after
                // three Adds (cursor 3, m_Count 3), the first Undo saves the live list to slot 3
                // and then reads slot 2; Redo later reads slot 3 when it moves the cursor back to
                // 3. Further undos in a row skip this step because the cursor is then further
                // below m_Count.
                if (m_currentIndex == m_Count - 1)
                {
                    string strRedoFile = ItiApp.WorkPath + "Undo" + ItiApp.AppKey + "_" + Convert.ToString(m_Count);
                    System.IO.FileStream fsRedo = System.IO.File.Open(strRedoFile, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                    formatter.Serialize(fsRedo, itidoc.ID);
                    formatter.Serialize(fsRedo, itidoc.m_listObjects);
                    fsRedo.Close();
                    fsRedo = null;
                }

                // Deserialized objects are pointed at ItiApp.MainFrame.Document instead of
                // whatever document reference came out of the stream. The same is done for the
                // child objects held by table links, label tables and groups.
                foreach (ItiDrawObject di in olddoc.m_listObjects)
                {
                    di.m_pDocument = ItiApp.MainFrame.Document;

                    if (di is ItiTableLink)
                    {
                        foreach (var link_rect in ((ItiTableLink)di).m_listLinkRect)
                            link_rect.m_pDocument = ItiApp.MainFrame.Document;
                    }
                    else if (di is ItiLabelTable)
                    {
                        ItiLabelTable lt = di as ItiLabelTable;
                        foreach (var rect in lt.m_listRects)
                            rect.m_pDocument = ItiApp.MainFrame.Document;
                        foreach (var check in lt.m_listChecks)
                            check.m_pDocument = ItiApp.MainFrame.Document;
                        foreach (var img in lt.m_listImages)
                            img.m_pDocument = ItiApp.MainFrame.Document;
                        foreach (var sh in lt.m_listShapes)
                            sh.m_pDocument = ItiApp.MainFrame.Document;

                        // For a label table restored in the EDITING state, each cell list (new and
                        // existing rects, shapes, checks and images) is rebuilt to refer to the
                        // restored top-level object of the same type and ID. The first match wins,
                        // and an item with no match is dropped. The table then becomes the main
                        // frame's ForcedEdit_LabelTable, which Add checks before taking a
                        // snapshot.
                        if (lt._state == ItiLabelTable.ItiLabelTableState.EDITING)
                        {
                            // The old contents are copied out before the list is cleared, because
                            // the cleared list is refilled while those copies are iterated.
                            List<ItiRect> new_cell_rect = new List<ItiRect>();
                            new_cell_rect.AddRange(lt.NewCellRects);
                            lt.NewCellRects.Clear();
                            foreach (var newCell_rect in new_cell_rect)
                            {
                                foreach (var old_obj in olddoc.m_listObjects)
                                {
                                    if (old_obj is ItiRect && old_obj.ID == newCell_rect.ID)
                                    {
                                        lt.NewCellRects.Add(old_obj as ItiRect);
                                        break;
                                    }
                                }
                            }
                            new_cell_rect = new List<ItiRect>();
                            new_cell_rect.AddRange(lt.m_listRects);
                            lt.m_listRects.Clear();
                            foreach (var rect in new_cell_rect)
                            {
                                foreach (var old_obj in olddoc.m_listObjects)
                                {
                                    if (old_obj is ItiRect && old_obj.ID == rect.ID)
                                    {
                                        lt.m_listRects.Add(old_obj as ItiRect);
                                        break;
                                    }
                                }
                            }

                            List<ItiShape> new_cell_shape = new List<ItiShape>();
                            new_cell_shape.AddRange(lt.NewCellShapes);
                            lt.NewCellShapes.Clear();
                            foreach (var newCell_shape in new_cell_shape)
                            {
                                foreach (var old_obj in olddoc.m_listObjects)
                                {
                                    if (old_obj is ItiShape && old_obj.ID == newCell_shape.ID)
                                    {
                                        lt.NewCellShapes.Add(old_obj as ItiShape);
                                        break;
                                    }
                                }
                            }
                            new_cell_shape = new List<ItiShape>();
                            new_cell_shape.AddRange(lt.m_listShapes);
                            lt.m_listShapes.Clear();
                            foreach (var shape in new_cell_shape)
                            {
                                foreach (var old_obj in olddoc.m_listObjects)
                                {
                                    if (old_obj is ItiShape && old_obj.ID == shape.ID)
                                    {
                                        lt.m_listShapes.Add(old_obj as ItiShape);
                                        break;
                                    }
                                }
                            }

                            List<ItiCheck> new_cell_check = new List<ItiCheck>();
                            new_cell_check.AddRange(lt.NewCellChecks);
                            lt.NewCellChecks.Clear();
                            foreach (var newCell_check in new_cell_check)
                            {
                                foreach (var old_obj in olddoc.m_listObjects)
                                {
                                    if (old_obj is ItiCheck && old_obj.ID == newCell_check.ID)
                                    {
                                        lt.NewCellChecks.Add(old_obj as ItiCheck);
                                        break;
                                    }
                                }
                            }
                            new_cell_check = new List<ItiCheck>();
                            new_cell_check.AddRange(lt.m_listChecks);
                            lt.m_listChecks.Clear();
                            foreach (var check in new_cell_check)
                            {
                                foreach (var old_obj in olddoc.m_listObjects)
                                {
                                    if (old_obj is ItiCheck && old_obj.ID == check.ID)
                                    {
                                        lt.m_listChecks.Add(old_obj as ItiCheck);

                                        break;
                                    }
                                }
                            }

                            List<ItiImage> new_cell_image = new List<ItiImage>();
                            new_cell_image.AddRange(lt.NewCellImages);
                            lt.NewCellImages.Clear();
                            foreach (var newCell_image in new_cell_image)
                            {
                                foreach (var old_obj in olddoc.m_listObjects)
                                {
                                    if (old_obj is ItiImage && old_obj.ID == newCell_image.ID)
                                    {
                                        lt.NewCellImages.Add(old_obj as ItiImage);
                                        break;
                                    }
                                }
                            }
                            new_cell_image = new List<ItiImage>();
                            new_cell_image.AddRange(lt.m_listImages);
                            lt.m_listImages.Clear();
                            foreach (var image in new_cell_image)
                            {
                                foreach (var old_obj in olddoc.m_listObjects)
                                {
                                    if (old_obj is ItiImage && old_obj.ID == image.ID)
                                    {
                                        lt.m_listImages.Add(old_obj as ItiImage);
                                        break;
                                    }
                                }
                            }

                            ItiApp.MainFrame.ForcedEdit_LabelTable = lt;
                        }
                    }
                    else if (di is ItiGroup)
                    {
                        // Group members and their own table-link rects are rebound. For a label
                        // table inside a group only m_listRects is rebound, and its edit-state
                        // lists are not rebuilt.
                        foreach (var o in ((ItiGroup)di).m_listGroupObject)
                        {
                            o.m_pDocument = ItiApp.MainFrame.Document;
                            if (o is ItiTableLink)
                            {
                                ItiTableLink link = o as ItiTableLink;
                                foreach (var link_rect in link.m_listLinkRect)
                                    link_rect.m_pDocument = ItiApp.MainFrame.Document;
                            }
                            else if (o is ItiLabelTable)
                            {
                                ItiLabelTable lt = o as ItiLabelTable;
                                foreach (var rect in lt.m_listRects)
                                    rect.m_pDocument = ItiApp.MainFrame.Document;
                            }
                        }
                        
                    }
                }
                foreach (var di in itidoc.m_listObjects)
                {
                    if (di is ItiRect || di is ItiTableLink || di is ItiGroup)
                    {
                        int _idx = olddoc.m_listObjects.IndexOf(di);
                    }
                }
                // itidoc keeps its list instance and has it refilled, so any references held to
                // itidoc.m_listObjects see the restored objects.
                itidoc.m_listObjects.Clear();
                itidoc.m_listObjects.AddRange(olddoc.m_listObjects);

                // The temporary document's list is emptied and dropped once its objects have been
                // moved into itidoc.
                olddoc.m_listObjects.Clear();
                olddoc.m_listObjects = null;
                olddoc = null;
            }
            catch (System.Exception exc)
            {
                ItiApp.WriteBJYLogFile(exc.ToString());
            }
            return true;
        }

        /// <summary>
        /// Undo driven by nUndoCount instead of the shared cursor. It reads slot nUndoCount - 1,
        /// restores its objects into itidoc as Undo does, then deletes the slot file. It has no try
        /// block around the read, so a missing or unreadable slot throws to the caller; it also
        /// writes no redo slot.
        /// </summary>
        public static bool UndoForce(ref ItiDocument itidoc)
        {
            // When no slots remain, the counter is clamped to 0 and false is returned. Otherwise
            // the counter is lowered first and then names the slot to read.
            if (nUndoCount <= 0)
            {
                nUndoCount = 0;
                return false;
            }
            nUndoCount--;

            string strFileName =  ItiApp.WorkPath + "Undo" + ItiApp.AppKey + "_" + Convert.ToString(nUndoCount);

            System.IO.FileStream fs = System.IO.File.Open(strFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);

            BinaryFormatter formatter = new BinaryFormatter();
            // One object is read and cast with as to ItiDocument, so the slot must have been
            // written as a whole document; any other type yields null from the cast.
            ItiDocument olddoc = formatter.Deserialize(fs) as ItiDocument;
            fs.Close();

            int nDocID = ItiApp.MainFrame._iti6document.GetIndexOfDocument(olddoc);

            // If no open document matches, the counter is reset to 0 and nothing is restored.
            if (nDocID < 0)
            {
                nUndoCount = 0;
                olddoc.m_listObjects.Clear();
                olddoc.m_listObjects = null;
                return true;
            }

            // Tab switch as in Undo, with nUndoCount put back before calling menuEditUndo_Click.
            if (ItiApp.MainFrame.tabControl.SelectedIndex != nDocID)
            {
                ItiApp.MainFrame.tabControl.SelectedIndex = nDocID;
                nUndoCount ++;
                ItiApp.MainFrame.menuEditUndo_Click(null, new EventArgs());
                return true;
            }

            // The slot is deleted only after the document check passes, so a tab switch leaves it
            // in place for the next attempt.
            try
            {
                System.IO.File.Delete(strFileName);
            }
            catch (Exception e)
            {
                ItiApp.WriteBJYLogFile(e.ToString());
            }

            // Increments the main frame's m_nUndoRedoCounter; neither Undo nor Redo does this.
            ItiApp.MainFrame.m_nUndoRedoCounter++;

            SheetView shForFormula = ItiApp.IsProcessCommandLine ? ItiApp.fpSheetForFormula : ItiApp.MainFrame.SheetForFormula;
            // Same rebinding and label-table rebuild as in Undo.
            foreach (ItiDrawObject di in olddoc.m_listObjects)
            {
                di.m_pDocument = ItiApp.MainFrame.Document;

                if (di is ItiTableLink)
                {
                    foreach (var link_rect in ((ItiTableLink)di).m_listLinkRect)
                        link_rect.m_pDocument = ItiApp.MainFrame.Document;
                }
                else if (di is ItiLabelTable)
                {
                    ItiLabelTable lt = di as ItiLabelTable;
                    foreach (var rect in lt.m_listRects)
                        rect.m_pDocument = ItiApp.MainFrame.Document;
                    foreach (var check in lt.m_listChecks)
                        check.m_pDocument = ItiApp.MainFrame.Document;
                    foreach (var img in lt.m_listImages)
                        img.m_pDocument = ItiApp.MainFrame.Document;
                    foreach (var sh in lt.m_listShapes)
                        sh.m_pDocument = ItiApp.MainFrame.Document;

                    if (lt._state == ItiLabelTable.ItiLabelTableState.EDITING)
                    {
                        List<ItiRect> new_cell_rect = new List<ItiRect>();
                        new_cell_rect.AddRange(lt.NewCellRects);
                        lt.NewCellRects.Clear();
                        foreach (var newCell_rect in new_cell_rect)
                        {
                            foreach (var old_obj in olddoc.m_listObjects)
                            {
                                if (old_obj is ItiRect && old_obj.ID == newCell_rect.ID)
                                {
                                    lt.NewCellRects.Add(old_obj as ItiRect);
                                    break;
                                }
                            }
                        }
                        new_cell_rect = new List<ItiRect>();
                        new_cell_rect.AddRange(lt.m_listRects);
                        lt.m_listRects.Clear();
                        foreach (var rect in new_cell_rect)
                        {
                            foreach (var old_obj in olddoc.m_listObjects)
                            {
                                if (old_obj is ItiRect && old_obj.ID == rect.ID)
                                {
                                    lt.m_listRects.Add(old_obj as ItiRect);
                                    break;
                                }
                            }
                        }

                        List<ItiShape> new_cell_shape = new List<ItiShape>();
                        new_cell_shape.AddRange(lt.NewCellShapes);
                        lt.NewCellShapes.Clear();
                        foreach (var newCell_shape in new_cell_shape)
                        {
                            foreach (var old_obj in olddoc.m_listObjects)
                            {
                                if (old_obj is ItiShape && old_obj.ID == newCell_shape.ID)
                                {
                                    lt.NewCellShapes.Add(old_obj as ItiShape);
                                    break;
                                }
                            }
                        }
                        new_cell_shape = new List<ItiShape>();
                        new_cell_shape.AddRange(lt.m_listShapes);
                        lt.m_listShapes.Clear();
                        foreach (var shape in new_cell_shape)
                        {
                            foreach (var old_obj in olddoc.m_listObjects)
                            {
                                if (old_obj is ItiShape && old_obj.ID == shape.ID)
                                {
                                    lt.m_listShapes.Add(old_obj as ItiShape);
                                    break;
                                }
                            }
                        }

                        List<ItiCheck> new_cell_check = new List<ItiCheck>();
                        new_cell_check.AddRange(lt.NewCellChecks);
                        lt.NewCellChecks.Clear();
                        foreach (var newCell_check in new_cell_check)
                        {
                            foreach (var old_obj in olddoc.m_listObjects)
                            {
                                if (old_obj is ItiCheck && old_obj.ID == newCell_check.ID)
                                {
                                    lt.NewCellChecks.Add(old_obj as ItiCheck);
                                    break;
                                }
                            }
                        }
                        new_cell_check = new List<ItiCheck>();
                        new_cell_check.AddRange(lt.m_listChecks);
                        lt.m_listChecks.Clear();
                        foreach (var check in new_cell_check)
                        {
                            foreach (var old_obj in olddoc.m_listObjects)
                            {
                                if (old_obj is ItiCheck && old_obj.ID == check.ID)
                                {
                                    lt.m_listChecks.Add(old_obj as ItiCheck);
                                    break;
                                }
                            }
                        }

                        List<ItiImage> new_cell_image = new List<ItiImage>();
                        new_cell_image.AddRange(lt.NewCellImages);
                        lt.NewCellImages.Clear();
                        foreach (var newCell_image in new_cell_image)
                        {
                            foreach (var old_obj in olddoc.m_listObjects)
                            {
                                if (old_obj is ItiImage && old_obj.ID == newCell_image.ID)
                                {
                                    lt.NewCellImages.Add(old_obj as ItiImage);
                                    break;
                                }
                            }
                        }
                        new_cell_image = new List<ItiImage>();
                        new_cell_image.AddRange(lt.m_listImages);
                        lt.m_listImages.Clear();
                        foreach (var image in new_cell_image)
                        {
                            foreach (var old_obj in olddoc.m_listObjects)
                            {
                                if (old_obj is ItiImage && old_obj.ID == image.ID)
                                {
                                    lt.m_listImages.Add(old_obj as ItiImage);
                                    break;
                                }
                            }
                        }

                        ItiApp.MainFrame.ForcedEdit_LabelTable = lt;
                    }
                }
                else if (di is ItiGroup)
                {
                    foreach (var o in ((ItiGroup)di).m_listGroupObject)
                    {
                        o.m_pDocument = ItiApp.MainFrame.Document;
                        if (o is ItiTableLink)
                        {
                            ItiTableLink link = o as ItiTableLink;
                            foreach (var link_rect in link.m_listLinkRect)
                                link_rect.m_pDocument = ItiApp.MainFrame.Document;
                        }
                        else if (o is ItiLabelTable)
                        {
                            ItiLabelTable lt = o as ItiLabelTable;
                            foreach (var rect in lt.m_listRects)
                                rect.m_pDocument = ItiApp.MainFrame.Document;
                        }
                    }
                }
            }
            foreach (var di in itidoc.m_listObjects)
            {
                if (di is ItiRect || di is ItiTableLink || di is ItiGroup)
                {
                    int _idx = olddoc.m_listObjects.IndexOf(di);
                }
            }
            // As in Undo, itidoc's list instance is refilled rather than replaced.
            itidoc.m_listObjects.Clear();
            itidoc.m_listObjects.AddRange(olddoc.m_listObjects);

            olddoc.m_listObjects.Clear();
            olddoc.m_listObjects = null;
            olddoc = null;

            return true;
        }
        /// <summary>
        /// File-based redo: raises the cursor, reads the slot at the new cursor and swaps its
        /// contents into itidoc. That slot is either the snapshot Add stored for the next step or
        /// the live state Undo saved at slot m_Count. When nothing is redoable, it clamps the
        /// cursor to m_Count and returns false. It has no try block, so a missing slot file throws
        /// to the caller with the cursor already raised.
        /// </summary>
        public static bool Redo(ref ItiDocument itidoc)
        {
            if (m_currentIndex >= m_Count)
            {
                m_currentIndex = m_Count;
                return false;
            }
            m_currentIndex++;


            string strFileName = ItiApp.WorkPath + "Undo" + ItiApp.AppKey + "_" + Convert.ToString(m_currentIndex);

            System.IO.FileStream fs = System.IO.File.Open(strFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);

            BinaryFormatter formatter = new BinaryFormatter();
            ItiDocument olddoc = new ItiDocument();
            olddoc.ID = (int)formatter.Deserialize(fs);
            olddoc.m_listObjects = formatter.Deserialize(fs) as List<ItiDrawObject>;
            fs.Close();

            int nDocID = ItiApp.MainFrame._iti6document.GetIndexOfDocument(olddoc);

            // If no open document matches, the history is abandoned as in Undo.
            if (nDocID < 0)
            {
                m_currentIndex = 0;
                m_Count = 0;
                olddoc.m_listObjects.Clear();
                olddoc.m_listObjects = null;
                return true;
            }

            // Tab switch as in Undo, stepping the cursor back and calling menuEditRedo_Click.
            if (ItiApp.MainFrame.tabControl.SelectedIndex != nDocID)
            {
                ItiApp.MainFrame.tabControl.SelectedIndex = nDocID;
                m_currentIndex--;
                ItiApp.MainFrame.menuEditRedo_Click(null, new EventArgs());
                return true;
            }

            SheetView shForFormula = ItiApp.IsProcessCommandLine ? ItiApp.fpSheetForFormula : ItiApp.MainFrame.SheetForFormula;
            // The same rebinding and label-table rebuild also appear in Undo and UndoForce, so a
            // change to one copy usually belongs in all three.
            foreach (ItiDrawObject di in olddoc.m_listObjects)
            {
                di.m_pDocument = ItiApp.MainFrame.Document;

                if (di is ItiTableLink)
                {
                    foreach (var link_rect in ((ItiTableLink)di).m_listLinkRect)
                        link_rect.m_pDocument = ItiApp.MainFrame.Document;
                }
                else if (di is ItiLabelTable)
                {
                    ItiLabelTable lt = di as ItiLabelTable;
                    foreach (var rect in lt.m_listRects)
                        rect.m_pDocument = ItiApp.MainFrame.Document;
                    foreach (var check in lt.m_listChecks)
                        check.m_pDocument = ItiApp.MainFrame.Document;
                    foreach (var img in lt.m_listImages)
                        img.m_pDocument = ItiApp.MainFrame.Document;
                    foreach (var sh in lt.m_listShapes)
                        sh.m_pDocument = ItiApp.MainFrame.Document;

                    if (lt._state == ItiLabelTable.ItiLabelTableState.EDITING)
                    {
                        List<ItiRect> new_cell_rect = new List<ItiRect>();
                        new_cell_rect.AddRange(lt.NewCellRects);
                        lt.NewCellRects.Clear();
                        foreach (var newCell_rect in new_cell_rect)
                        {
                            foreach (var old_obj in olddoc.m_listObjects)
                            {
                                if (old_obj is ItiRect && old_obj.ID == newCell_rect.ID)
                                {
                                    lt.NewCellRects.Add(old_obj as ItiRect);
                                    break;
                                }
                            }
                        }
                        new_cell_rect = new List<ItiRect>();
                        new_cell_rect.AddRange(lt.m_listRects);
                        lt.m_listRects.Clear();
                        foreach (var rect in new_cell_rect)
                        {
                            foreach (var old_obj in olddoc.m_listObjects)
                            {
                                if (old_obj is ItiRect && old_obj.ID == rect.ID)
                                {
                                    lt.m_listRects.Add(old_obj as ItiRect);
                                    break;
                                }
                            }
                        }

                        List<ItiShape> new_cell_shape = new List<ItiShape>();
                        new_cell_shape.AddRange(lt.NewCellShapes);
                        lt.NewCellShapes.Clear();
                        foreach (var newCell_shape in new_cell_shape)
                        {
                            foreach (var old_obj in olddoc.m_listObjects)
                            {
                                if (old_obj is ItiShape && old_obj.ID == newCell_shape.ID)
                                {
                                    lt.NewCellShapes.Add(old_obj as ItiShape);
                                    break;
                                }
                            }
                        }
                        new_cell_shape = new List<ItiShape>();
                        new_cell_shape.AddRange(lt.m_listShapes);
                        lt.m_listShapes.Clear();
                        foreach (var shape in new_cell_shape)
                        {
                            foreach (var old_obj in olddoc.m_listObjects)
                            {
                                if (old_obj is ItiShape && old_obj.ID == shape.ID)
                                {
                                    lt.m_listShapes.Add(old_obj as ItiShape);
                                    break;
                                }
                            }
                        }

                        List<ItiCheck> new_cell_check = new List<ItiCheck>();
                        new_cell_check.AddRange(lt.NewCellChecks);
                        lt.NewCellChecks.Clear();
                        foreach (var newCell_check in new_cell_check)
                        {
                            foreach (var old_obj in olddoc.m_listObjects)
                            {
                                if (old_obj is ItiCheck && old_obj.ID == newCell_check.ID)
                                {
                                    lt.NewCellChecks.Add(old_obj as ItiCheck);
                                    break;
                                }
                            }
                        }
                        new_cell_check = new List<ItiCheck>();
                        new_cell_check.AddRange(lt.m_listChecks);
                        lt.m_listChecks.Clear();
                        foreach (var check in new_cell_check)
                        {
                            foreach (var old_obj in olddoc.m_listObjects)
                            {
                                if (old_obj is ItiCheck && old_obj.ID == check.ID)
                                {
                                    lt.m_listChecks.Add(old_obj as ItiCheck);
                                    break;
                                }
                            }
                        }

                        List<ItiImage> new_cell_image = new List<ItiImage>();
                        new_cell_image.AddRange(lt.NewCellImages);
                        lt.NewCellImages.Clear();
                        foreach (var newCell_image in new_cell_image)
                        {
                            foreach (var old_obj in olddoc.m_listObjects)
                            {
                                if (old_obj is ItiImage && old_obj.ID == newCell_image.ID)
                                {
                                    lt.NewCellImages.Add(old_obj as ItiImage);
                                    break;
                                }
                            }
                        }
                        new_cell_image = new List<ItiImage>();
                        new_cell_image.AddRange(lt.m_listImages);
                        lt.m_listImages.Clear();
                        foreach (var image in new_cell_image)
                        {
                            foreach (var old_obj in olddoc.m_listObjects)
                            {
                                if (old_obj is ItiImage && old_obj.ID == image.ID)
                                {
                                    lt.m_listImages.Add(old_obj as ItiImage);
                                    break;
                                }
                            }
                        }

                        ItiApp.MainFrame.ForcedEdit_LabelTable = lt;
                    }
                }
                else if (di is ItiGroup)
                {
                    foreach (var o in ((ItiGroup)di).m_listGroupObject)
                    {
                        o.m_pDocument = ItiApp.MainFrame.Document;
                        if (o is ItiTableLink)
                        {
                            ItiTableLink link = o as ItiTableLink;
                            foreach (var link_rect in link.m_listLinkRect)
                                link_rect.m_pDocument = ItiApp.MainFrame.Document;
                        }
                        else if (o is ItiLabelTable)
                        {
                            ItiLabelTable lt = o as ItiLabelTable;
                            foreach (var rect in lt.m_listRects)
                                rect.m_pDocument = ItiApp.MainFrame.Document;
                        }
                    }
                }
            }
            foreach (var di in itidoc.m_listObjects)
            {
                if (di is ItiRect || di is ItiTableLink || di is ItiGroup)
                {
                    int _idx = olddoc.m_listObjects.IndexOf(di);

                }
            }
            // Table links among the restored objects are refreshed after itidoc's list has been
            // emptied and before the restored objects are added to it; Undo and UndoForce do not
            // refresh them.
            itidoc.m_listObjects.Clear();
            foreach (var di in olddoc.m_listObjects)
            {
                if (di is ItiTableLink)
                {
                    (di as ItiTableLink).Refresh();
                }
            }
            itidoc.m_listObjects.AddRange(olddoc.m_listObjects);

            // The temporary document is emptied and dropped as in Undo.
            olddoc.m_listObjects.Clear();
            olddoc.m_listObjects = null;
            olddoc = null;

            return true;
        }

        #endregion
    }
}
