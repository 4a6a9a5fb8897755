/*
 * Keeps the document's drawing objects in step with the main spread sheet's columns and active
 * row. RefreshObjects pushes the active row index into table links, label tables, rects and
 * checks, both at top level and one level inside groups, then refreshes formulas, the property
 * panel and the workspace. Each column context-menu handler works out the target column range,
 * records an undo action, changes the sheet's columns and then calls the matching ColumnAdd,
 * ColumnInsert or ColumnDelete_TableLink method. Those methods remap field indices and field
 * orders, so the sheet must already hold its new column count when they run.
 * isTableOrLabelObjectExist finds the first table-type object, and RemoveTableObject detaches one,
 * dissolving a group that would be left with a single member.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;
using Microsoft.Win32;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Model;
using Evsavo.MainClasses;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Design;
using System.Xml.XPath;
using Evsavo.PropSheet.Commons;

namespace Evsavo
{
	/// <summary>
	/// Main window of Iti6Pro
	/// </summary>
	/// 
	internal partial class MainFrame : Form, IMessageFilter
	{
		/// <summary>
		/// Moves every row-bound object to the sheet's active row, or keeps its current row when
		/// bOnlyContents is set. Only one level of group nesting is visited. With bIsPrint set,
		/// tables and field-bound rects or checks are updated selectively by the rules below.
		/// </summary>
		public void RefreshObjects(bool bIsPrint)
		{
			// Hides the inline text editor before any object is refreshed.
			if (TextEditor.Visible)
			{
				TextEditor.Enabled = false;
				TextEditor.Visible = false;
			}
			if (!bIsPrint)
			{
				// First pass: table links and label tables take the active row as BeginRow. When
				// bOnlyContents is set, BeginRow is assigned its own current value instead.
				foreach (Evsavo.Objects.ItiDrawObject dobj in Document.m_listObjects)
				{
					if (dobj is Evsavo.Objects.ItiTableLink)
					{
						if (this.bOnlyContents)
						{
							((Evsavo.Objects.ItiTableLink)dobj).BeginRow = ((Evsavo.Objects.ItiTableLink)dobj).BeginRow;
						}
						else
						{
							((Evsavo.Objects.ItiTableLink)dobj).BeginRow = this.SpreadMain.ActiveSheet.ActiveRowIndex;
						}
					}
					else if (dobj is Evsavo.Objects.ItiLabelTable)
					{
						if (this.bOnlyContents)
						{
							((Evsavo.Objects.ItiLabelTable)dobj).BeginRow = ((Evsavo.Objects.ItiLabelTable)dobj).BeginRow;
						}
						else
						{
							((Evsavo.Objects.ItiLabelTable)dobj).BeginRow = this.SpreadMain.ActiveSheet.ActiveRowIndex;
						}
					}
					else if (dobj is Evsavo.Objects.ItiGroup)
					{
						// Members of a group are handled the same way as top-level objects; groups
						// nested inside groups are not visited.
						foreach (Evsavo.Objects.ItiDrawObject groupobj in ((Evsavo.Objects.ItiGroup)dobj).m_listGroupObject)
						{
							if (groupobj is Evsavo.Objects.ItiTableLink)
							{
								if (this.bOnlyContents)
								{
									((Evsavo.Objects.ItiTableLink)groupobj).BeginRow = ((Evsavo.Objects.ItiTableLink)groupobj).BeginRow;
								}
								else
								{
									((Evsavo.Objects.ItiTableLink)groupobj).BeginRow = this.SpreadMain.ActiveSheet.ActiveRowIndex;
								}
							}
							else if (groupobj is Evsavo.Objects.ItiLabelTable)
							{
								if (this.bOnlyContents)
								{
									((Evsavo.Objects.ItiLabelTable)groupobj).BeginRow = ((Evsavo.Objects.ItiLabelTable)groupobj).BeginRow;
								}
								else
								{
									((Evsavo.Objects.ItiLabelTable)groupobj).BeginRow = this.SpreadMain.ActiveSheet.ActiveRowIndex;
								}
							}
						}
					}
				}
				// Second pass, run after the tables are updated: rects take the active row and are
				// refreshed, and checks take the active row as TableRowIndex.
				foreach (Evsavo.Objects.ItiDrawObject dobj in Document.m_listObjects)
				{
					if (dobj is Evsavo.Objects.ItiRect)
					{
						if (!this.bOnlyContents)
						{
							((Evsavo.Objects.ItiRect)dobj).TableRowIndex = this.SpreadMain.ActiveSheet.ActiveRowIndex;
							((Evsavo.Objects.ItiRect)dobj).Refresh();
						}
						else
						{
							((Evsavo.Objects.ItiRect)dobj).Refresh();
						}
					}
					else if (dobj is Evsavo.Objects.ItiCheck)
					{
						if (!this.bOnlyContents)
						{
							((Evsavo.Objects.ItiCheck)dobj).TableRowIndex = this.SpreadMain.ActiveSheet.ActiveRowIndex;
						}
						else
						{
							((Evsavo.Objects.ItiCheck)dobj).TableRowIndex = ((Evsavo.Objects.ItiCheck)dobj).TableRowIndex;
						}
					}
					else if (dobj is Evsavo.Objects.ItiGroup)
					{
						foreach (Evsavo.Objects.ItiDrawObject groupobj in ((Evsavo.Objects.ItiGroup)dobj).m_listGroupObject)
						{
							if (groupobj is Evsavo.Objects.ItiRect)
							{
								if (!this.bOnlyContents)
								{
									((Evsavo.Objects.ItiRect)groupobj).TableRowIndex = this.SpreadMain.ActiveSheet.ActiveRowIndex;
									((Evsavo.Objects.ItiRect)groupobj).Refresh();
								}
								else
								{
									((Evsavo.Objects.ItiRect)groupobj).Refresh();
								}
							}
							else if (groupobj is Evsavo.Objects.ItiCheck)
							{
								if (!this.bOnlyContents)
								{
									((Evsavo.Objects.ItiCheck)groupobj).TableRowIndex = this.SpreadMain.ActiveSheet.ActiveRowIndex;
								}
								else
								{
									((Evsavo.Objects.ItiCheck)groupobj).TableRowIndex = ((Evsavo.Objects.ItiCheck)groupobj).TableRowIndex;
								}
							}
						}
					}
				}
			}
			else
			{
				// bTableExist is true if any table link or label table exists; bFieldExist is true
				// if any rect or check has a TableFieldIndex of 0 or more.
				bool bTableExist = false;
				bool bFieldExist = false;
				// A group is only searched when the top-level object itself is not a table, and
				// the outer loop stops at the first hit.
				foreach (Evsavo.Objects.ItiDrawObject dobj in Document.m_listObjects)
				{
					if (dobj is Evsavo.Objects.ItiTableLink || dobj is Evsavo.Objects.ItiLabelTable)
					{
						bTableExist = true;
						break;
					}
					if (dobj is Evsavo.Objects.ItiGroup)
					{
						foreach (Evsavo.Objects.ItiDrawObject groupobj in ((Evsavo.Objects.ItiGroup)dobj).m_listGroupObject)
						{
							if (groupobj is Evsavo.Objects.ItiTableLink || groupobj is Evsavo.Objects.ItiLabelTable)
							{
								bTableExist = true;
								break;
							}
						}
						if (bTableExist)
							break;
					}
				}
				foreach (Evsavo.Objects.ItiDrawObject dobj in Document.m_listObjects)
				{
					if (dobj is Evsavo.Objects.ItiRect && (dobj as Evsavo.Objects.ItiRect).TableFieldIndex > -1)
					{
						bFieldExist = true;
						break;
					}
					if (dobj is Evsavo.Objects.ItiCheck && (dobj as Evsavo.Objects.ItiCheck).TableFieldIndex > -1)
					{
						bFieldExist = true;
						break;
					}
					if (dobj is Evsavo.Objects.ItiGroup)
					{
						foreach (Evsavo.Objects.ItiDrawObject groupobj in ((Evsavo.Objects.ItiGroup)dobj).m_listGroupObject)
						{
							if (groupobj is Evsavo.Objects.ItiRect && (groupobj as Evsavo.Objects.ItiRect).TableFieldIndex > -1)
							{
								bFieldExist = true;
								break;
							}
							if (groupobj is Evsavo.Objects.ItiCheck && (groupobj as Evsavo.Objects.ItiCheck).TableFieldIndex > -1)
							{
								bFieldExist = true;
								break;
							}
						}
						if (bFieldExist)
							break;
					}
				}
				// In command-line processing, m_bIsFieldObject is left as it was.
				if (!ItiApp.IsProcessCommandLine)
				{
					ItiApp.MainFrame.Document.m_bIsFieldObject = bFieldExist;
				}
				// Tables follow the active row unless book print mode is on and field-bound
				// objects exist. For example, with book print mode on and one rect bound to field
				// 2, every table keeps its BeginRow.
				foreach (Evsavo.Objects.ItiDrawObject dobj in Document.m_listObjects)
				{
					if (dobj is Evsavo.Objects.ItiTableLink)
					{
						if (!Document.m_bIsBookPrintMode || !bFieldExist)
						{
							if (this.bOnlyContents)
							{
								((Evsavo.Objects.ItiTableLink)dobj).BeginRow = ((Evsavo.Objects.ItiTableLink)dobj).BeginRow;
							}
							else
							{
								((Evsavo.Objects.ItiTableLink)dobj).BeginRow = this.SpreadMain.ActiveSheet.ActiveRowIndex;
							}
						}
					}
					else if (dobj is Evsavo.Objects.ItiLabelTable)
					{
						if (!Document.m_bIsBookPrintMode || !bFieldExist)
						{
							if (this.bOnlyContents)
							{
								((Evsavo.Objects.ItiLabelTable)dobj).BeginRow = ((Evsavo.Objects.ItiLabelTable)dobj).BeginRow;
							}
							else
							{
								((Evsavo.Objects.ItiLabelTable)dobj).BeginRow = this.SpreadMain.ActiveSheet.ActiveRowIndex;
							}
						}
					}
					else if (dobj is Evsavo.Objects.ItiGroup)
					{
						foreach (Evsavo.Objects.ItiDrawObject groupobj in ((Evsavo.Objects.ItiGroup)dobj).m_listGroupObject)
						{
							if (groupobj is Evsavo.Objects.ItiTableLink)
							{
								if (!Document.m_bIsBookPrintMode || !bFieldExist)
								{
									if (this.bOnlyContents)
									{
										((Evsavo.Objects.ItiTableLink)groupobj).BeginRow = ((Evsavo.Objects.ItiTableLink)groupobj).BeginRow;
									}
									else
									{
										((Evsavo.Objects.ItiTableLink)groupobj).BeginRow = this.SpreadMain.ActiveSheet.ActiveRowIndex;
									}
								}
							}
							else if (groupobj is Evsavo.Objects.ItiLabelTable)
							{
								if (!Document.m_bIsBookPrintMode || !bFieldExist)
								{
									if (this.bOnlyContents)
									{
										((Evsavo.Objects.ItiLabelTable)groupobj).BeginRow = ((Evsavo.Objects.ItiLabelTable)groupobj).BeginRow;
									}
									else
									{
										((Evsavo.Objects.ItiLabelTable)groupobj).BeginRow = this.SpreadMain.ActiveSheet.ActiveRowIndex;
									}
								}
							}
						}
					}
				}
				// Rects and checks follow the active row only when no table exists or book print
				// mode is on. So outside book print mode a table drives the rows and the field
				// objects are left untouched.
				foreach (Evsavo.Objects.ItiDrawObject dobj in Document.m_listObjects)
				{
					if (dobj is Evsavo.Objects.ItiRect)
					{
						if (!bTableExist || Document.m_bIsBookPrintMode)
						{
							if (!this.bOnlyContents)
							{
								((Evsavo.Objects.ItiRect)dobj).TableRowIndex = this.SpreadMain.ActiveSheet.ActiveRowIndex;
								((Evsavo.Objects.ItiRect)dobj).Refresh();
							}
							else
							{
								((Evsavo.Objects.ItiRect)dobj).Refresh();
							}
						}
					}
					else if (dobj is Evsavo.Objects.ItiCheck)
					{
						if (!bTableExist || Document.m_bIsBookPrintMode)
						{
							if (!this.bOnlyContents)
							{
								((Evsavo.Objects.ItiCheck)dobj).TableRowIndex = this.SpreadMain.ActiveSheet.ActiveRowIndex;
							}
							else
							{
								((Evsavo.Objects.ItiCheck)dobj).TableRowIndex = ((Evsavo.Objects.ItiCheck)dobj).TableRowIndex;
							}
						}
					}
					else if (dobj is Evsavo.Objects.ItiGroup)
					{
						foreach (Evsavo.Objects.ItiDrawObject groupobj in ((Evsavo.Objects.ItiGroup)dobj).m_listGroupObject)
						{
							if (groupobj is Evsavo.Objects.ItiRect)
							{
								if (!bTableExist || Document.m_bIsBookPrintMode)
								{
									if (!this.bOnlyContents)
									{
										((Evsavo.Objects.ItiRect)groupobj).TableRowIndex = this.SpreadMain.ActiveSheet.ActiveRowIndex;
										((Evsavo.Objects.ItiRect)groupobj).Refresh();
									}
									else
									{
										((Evsavo.Objects.ItiRect)groupobj).Refresh();
									}
								}
							}
							else if (groupobj is Evsavo.Objects.ItiCheck)
							{
								if (!bTableExist || Document.m_bIsBookPrintMode)
								{
									if (!this.bOnlyContents)
									{
										((Evsavo.Objects.ItiCheck)groupobj).TableRowIndex = this.SpreadMain.ActiveSheet.ActiveRowIndex;
									}
									else
									{
										((Evsavo.Objects.ItiCheck)groupobj).TableRowIndex = ((Evsavo.Objects.ItiCheck)groupobj).TableRowIndex;
									}
								}
							}
						}
					}
				}
			}
			// The texts' formulas follow the values just refreshed.
			FormulaRefresh();
			// The property panel is rebuilt only while NotRefreshProperty is false.
			if (!NotRefreshProperty)
			{
				this.ShowProperty();
			}
			// Repaints the workspace so the new rows become visible.
			this.Workspace.Invalidate();
		}


		/// <summary>
		/// Returns the first table link or label table found, searching top-level objects in list
		/// order and looking inside groups as it reaches them. Nothing is searched, and null is
		/// returned, when the document has no background image.
		/// </summary>
		public Evsavo.Objects.ItiDrawObject isTableOrLabelObjectExist(bool bInit)
		{
			Evsavo.Objects.ItiTableLink itiTable = null;
			Evsavo.Objects.ItiLabelTable itiLabel = null;
			// The search ends at the first table link or label table of either kind, so at most
			// one of itiTable and itiLabel is set.
			if (ItiApp.MainFrame.Document.BackgroundImage != null)
			{
				if (ItiApp.MainFrame.Document.m_listObjects.Count > 0)
				{
					foreach (Evsavo.Objects.ItiDrawObject dobj in ItiApp.MainFrame.Document.m_listObjects)
					{
						if (dobj is Evsavo.Objects.ItiTableLink)
						{
							itiTable = dobj as Evsavo.Objects.ItiTableLink;
							break;
						}
						if (dobj is Evsavo.Objects.ItiLabelTable)
						{
							itiLabel = dobj as Evsavo.Objects.ItiLabelTable;
							break;
						}
						if (dobj is Evsavo.Objects.ItiGroup)
						{
							foreach (Evsavo.Objects.ItiDrawObject groupobj in ((Evsavo.Objects.ItiGroup)dobj).m_listGroupObject)
							{
								if (groupobj is Evsavo.Objects.ItiTableLink)
								{
									itiTable = groupobj as Evsavo.Objects.ItiTableLink;
									break;
								}
								if (groupobj is Evsavo.Objects.ItiLabelTable)
								{
									itiLabel = groupobj as Evsavo.Objects.ItiLabelTable;
									break;
								}
							}
							if (itiTable != null || itiLabel != null)
								break;
						}
					}
				}
			}
			// When bInit is false, a label table counts only if at least one of its rects is bound
			// to a field. For example, with rect indices -1 and -1 the result is null, while with
			// bInit true the same label is returned.
			if(itiLabel is Evsavo.Objects.ItiLabelTable && !bInit) {
				bool bFieldExist = false;
				foreach(Evsavo.Objects.ItiRect itiRect in itiLabel.m_listRects) {
					if(itiRect.TableFieldIndex >= 0) {
						bFieldExist = true;
						break;
					}
				}
				if(!bFieldExist) return null;
				return itiLabel;
			}
			if (itiTable is Evsavo.Objects.ItiTableLink)
			{
				return itiTable;
			}
			// Reached when nothing was found, giving null, or when a label table was found with
			// bInit true.
			return itiLabel;
		}
		/// <summary>
		/// Detaches a table link or label table from the selection, clears the formula columns of a
		/// table link, and removes the object from its group or from the document.
		/// </summary>
		public void RemoveTableObject(Evsavo.Objects.ItiDrawObject itiLabelOrTable)
		{
			// The property panel is cleared only if the object was actually selected.
			if (ItiApp.MainFrame.View.SelctedObjectAll.Remove(itiLabelOrTable))
			{
				ItiApp.MainFrame.ClearProperty();
			}
			if (itiLabelOrTable is Evsavo.Objects.ItiTableLink)
			{
				Evsavo.Objects.ItiTableLink itiTable = itiLabelOrTable as Evsavo.Objects.ItiTableLink;
				// In command-line processing the application-wide formula sheet is used instead of
				// the frame's own sheet.
				SheetView sheetForFormula = ItiApp.IsProcessCommandLine ? ItiApp.fpSheetForFormula : ItiApp.MainFrame.SheetForFormula;
				for (int nRow = 0; nRow < itiTable.m_nNumRows; nRow++)
				{
					for (int i = 0; i < itiTable.m_listSelectOrder.Count; i++)
					{
						try {
							// m_listSelectOrder entries are used minus one as column indices, so
							// entry 3 clears column 2. Each formula is removed and the cell value
							// is reset to "0".
							sheetForFormula.SetFormula(nRow, itiTable.m_listSelectOrder[i] - 1, "");
							sheetForFormula.SetValue(nRow, itiTable.m_listSelectOrder[i] - 1, "0");
						} catch(Exception e) {
							ItiApp.WriteBJYLogFile(e.ToString());
						}
					}
				}
			}
			// An object flagged as a group member but without a parent falls through to the
			// top-level removal below.
			if (itiLabelOrTable.m_bIsGroupMember && itiLabelOrTable.m_itiGroupParent != null)
			{
				Evsavo.Objects.ItiGroup itiGroup = itiLabelOrTable.m_itiGroupParent as Evsavo.Objects.ItiGroup;
				itiGroup.m_listGroupObject.Remove(itiLabelOrTable);
				// m_bChildResize is set while the group's region is recalculated from its
				// remaining members.
				itiGroup.m_bChildResize = true;
				itiGroup.SetSelection = false;
				itiGroup.Region = ItiApp.MainFrame.View.CalcGroupRegion(itiGroup.m_listGroupObject);
				itiGroup.m_bChildResize = false;
				// An empty group is removed from the document.
				if (itiGroup.m_listGroupObject.Count == 0)
				{
					ItiApp.MainFrame.Document.m_listObjects.Remove(itiGroup);
				}
				else if (itiGroup.m_listGroupObject.Count == 1)
				{
					// A group left with one member is dissolved: the survivor is appended at the
					// end of the top-level list and loses its group links.
					ItiApp.MainFrame.Document.m_listObjects.Remove(itiGroup);
					ItiApp.MainFrame.Document.m_listObjects.Add(itiGroup.m_listGroupObject[0]);
					itiGroup.m_listGroupObject[0].m_itiGroupParent = null;
					itiGroup.m_listGroupObject[0].m_bIsGroupMember = false;
					itiGroup.m_listGroupObject.Clear();
				}
			}
			else
			{
				ItiApp.MainFrame.Document.m_listObjects.Remove(itiLabelOrTable);
			}
		}
		//---- S コンテキストメニュー(低水準コード)
		public void ColumnAdd_TableLink(int nBegin, int nCount)
		{
			// nBegin is not read: new field indices always come from the end of the sheet. Only
			// top-level table links are updated.
			Evsavo.Objects.ItiTableLink itiLink = null;
			foreach (Evsavo.Objects.ItiDrawObject dobj in Document.m_listObjects)
			{
				if (dobj is Evsavo.Objects.ItiTableLink)
				{
					itiLink = dobj as Evsavo.Objects.ItiTableLink;
					List<int> newList = new List<int>();
					// Expects the columns to have been appended to the sheet already. For example,
					// if ColumnCount grew from 5 to 7 and nCount is 2, fields 5 and 6 are
					// appended.
					int maxValue = this.SpreadMain.ActiveSheet.ColumnCount - nCount;
					for (int i = 0; i < nCount; i++)
					{
						newList.Add(maxValue + i);
					}
					itiLink.m_listFieldOrder.AddRange(newList);
					itiLink.AssignCellLabel();
				}
			}
			if (Document.BackgroundImage != null)
			{
				ItiApp.MainFrame._iti6document.IsModified = true;
			}
			// Unlike the insert and delete paths, this path does not call RefreshObjects.
			ShowProperty();
			UpdateToolStrip();
			// Resetting nColumnIdx to -1 means the next menu action with no selection needs a
			// freshly clicked column.
			nColumnIdx = -1;
		}

		/// <summary>
		/// Shifts every field reference at or after nBegin right by nCount, then places the new
		/// columns into each top-level table link's field order. Table links inside groups are not
		/// in the Where filter and are not updated.
		/// </summary>
		public void ColumnInsert_TableLink(int nBegin, int nCount)
		{
			Evsavo.Objects.ItiTableLink itiLink = null;
			// Rects and checks inside a group are bound to fields as well.
			foreach (Evsavo.Objects.ItiDrawObject dobj in Document.m_listObjects.Concat(Document.m_listObjects.OfType<Evsavo.Objects.ItiGroup>()
				.SelectMany(g => g.m_listGroupObject).Where(o => o is Evsavo.Objects.ItiRect || o is Evsavo.Objects.ItiCheck)))
			{
				if (dobj is Evsavo.Objects.ItiRect)
				{
					Evsavo.Objects.ItiRect itiRect = dobj as Evsavo.Objects.ItiRect;
					// A rect bound to column 0 is never shifted; only indices of 1 or more move.
					if (itiRect.TableFieldIndex > 0 && itiRect.TableFieldIndex >= nBegin)
					{
						itiRect.TableFieldIndex += nCount;
					}
				}
				else if (dobj is Evsavo.Objects.ItiCheck && ((Evsavo.Objects.ItiCheck)dobj).TableFieldIndex >= nBegin)
				{
					((Evsavo.Objects.ItiCheck)dobj).TableFieldIndex += nCount;
				}
				// Select order and field order entries at or after nBegin both move right by
				// nCount.
				if (dobj is Evsavo.Objects.ItiTableLink)
				{
					itiLink = dobj as Evsavo.Objects.ItiTableLink;
					for (int i = 0; i < itiLink.m_listSelectOrder.Count; i++)
					{
						if (itiLink.m_listSelectOrder[i] >= nBegin)
						{
							itiLink.m_listSelectOrder[i] += nCount;
						}
					}
					for (int i = 0; i < itiLink.m_listFieldOrder.Count; i++)
					{
						if (itiLink.m_listFieldOrder[i] >= nBegin)
						{
							itiLink.m_listFieldOrder[i] += nCount;
						}
					}
					// The new columns go right after column nBegin-1 in the field order, or at the
					// front if that column is not listed. For example, [1,2,3,4] with nBegin 3 and
					// nCount 2 becomes [1,2,5,6], IndexOf(2) gives 1, and inserting [3,4] at index
					// 2 gives [1,2,3,4,5,6].
					int begin = itiLink.m_listFieldOrder.IndexOf(nBegin - 1) + 1;
					if (begin < 0) {
						begin = 1;
					}
					List<int> newList = new List<int>();
					for (int i = 0; i < nCount; i++)
					{
						newList.Add(nBegin + i);
					}
					itiLink.m_listFieldOrder.InsertRange(begin, newList);
					itiLink.AssignCellLabel();
				}
			}
			if (Document.BackgroundImage != null)
			{
				ItiApp.MainFrame._iti6document.IsModified = true;
			}
			// RefreshObjects runs after the remap, so objects read the shifted indices.
			RefreshObjects(false);
			ShowProperty();
			UpdateToolStrip();
			nColumnIdx = -1;
		}

		/// <summary>
		/// Unbinds field references inside the deleted range, shifts later references left by
		/// nCount, and removes the columns from the table link. For example, with nBegin 2 and
		/// nCount 2, indices 2 and 3 become -1 and index 5 becomes 3.
		/// </summary>
		public void ColumnDelete_TableLink(int nBegin, int nCount)
		{
			Evsavo.Objects.ItiTableLink itiLink = null;
			// Rects and checks inside a group are bound to fields as well.
			foreach (Evsavo.Objects.ItiDrawObject dobj in Document.m_listObjects.Concat(Document.m_listObjects.OfType<Evsavo.Objects.ItiGroup>()
				.SelectMany(g => g.m_listGroupObject).Where(o => o is Evsavo.Objects.ItiRect || o is Evsavo.Objects.ItiCheck)))
			{
				if (dobj is Evsavo.Objects.ItiRect)
				{
					Evsavo.Objects.ItiRect itiRect = dobj as Evsavo.Objects.ItiRect;
					// As in the insert path, a rect bound to column 0 is left as it is.
					if (itiRect.TableFieldIndex > 0)
					{
						if (nBegin <= itiRect.TableFieldIndex && itiRect.TableFieldIndex < (nBegin + nCount))
						{
							itiRect.TableFieldIndex = -1;
						}
						else if (itiRect.TableFieldIndex >= (nBegin + nCount))
						{
							itiRect.TableFieldIndex -= nCount;
						}
					}
				}
				else if (dobj is Evsavo.Objects.ItiCheck && ((Evsavo.Objects.ItiCheck)dobj).TableFieldIndex >= nBegin)
				{
					Evsavo.Objects.ItiCheck itiCheck = dobj as Evsavo.Objects.ItiCheck;
					itiCheck.TableFieldIndex = itiCheck.TableFieldIndex < nBegin + nCount ? -1 : itiCheck.TableFieldIndex - nCount;
				}
				// If several top-level table links exist, only the last one in the list is kept
				// here.
				if (dobj is Evsavo.Objects.ItiTableLink)
				{
					itiLink = dobj as Evsavo.Objects.ItiTableLink;
				}
			}
			bool bRet = true;
			if (itiLink is Evsavo.Objects.ItiTableLink)
			{
				itiLink.RemoveColumns(nBegin, nCount);
				bRet = itiLink.AssignCellLabel();
			}
			// Expects the columns to be gone from the sheet already. The table link is removed
			// from the document when fewer than two sheet columns remain or when AssignCellLabel
			// reports failure.
			if (this.SpreadMain.ActiveSheet.ColumnCount < 2 || !bRet)
			{
				Document.m_listObjects.Remove(itiLink);
				if (View.SelctedObjectAll.IndexOf(itiLink) != -1)
				{
					View.SelctedObjectAll.Remove(itiLink);
					if (View.ObjectCount < 1)
						this.ClearProperty();
				}
			}
			// RefreshObjects runs after the remap so that objects read the shifted or unbound
			// indices.
			RefreshObjects(false);
			ShowProperty();
			if (Document.BackgroundImage != null)
			{
				ItiApp.MainFrame._iti6document.IsModified = true;
			}
			UpdateToolStrip();
			nColumnIdx = -1;
		}

		/// <summary>
		/// Appends columns at the end of the sheet, adding as many as the resolved selection
		/// covers.
		/// </summary>
		private void contextColumnAdd_Click(Object sender, EventArgs e)
		{
			CellRange pRangeNow = this.SpreadMain.ActiveSheet.GetSelection(0);

			int nColBegin = 0, nColCount = 0, nRowBegin = -1, nRowCount = -1;

			// With no selection, one column is taken, starting at nColumnIdx.
			if (pRangeNow == null)
			{
				nColBegin = nColumnIdx;
				nColCount = 1;
			}
			else if (pRangeNow.Column == -1 || pRangeNow.ColumnCount == -1)
			{
				// A selection without column bounds covers every column except column 0.
				nColBegin = 1;
				nColCount = this.SpreadMain.ActiveSheet.ColumnCount - 1;
			}
			else
			{
				// Column 0 alone is never acted on. When column 0 is part of a wider selection, it
				// is dropped from that selection.
				if (pRangeNow.Column == 0 && pRangeNow.ColumnCount == 1)
				{
					this.SpreadMain.ActiveSheet.ClearSelection();
					return;
				}
				else if (pRangeNow.Column == 0 && pRangeNow.ColumnCount > 1)
				{
					nColBegin = 1;
					nColCount = pRangeNow.ColumnCount - 1;
				}
				else
				{
					nColBegin = pRangeNow.Column;
					nColCount = pRangeNow.ColumnCount;
				}
			}

			// The undo range starts at the current column count, which is where the new columns
			// will land, and uses -1 rows to mean all rows.
			CellRange pRange = new CellRange(nRowBegin, this.SpreadMain.ActiveSheet.ColumnCount, nRowCount, nColCount);

			// The undo action is recorded before the sheet changes.
			Document.m_itiTable.AddAction(pRange, ItiUnRedoAction.AddColumns);

			SheetView sv = Document.m_itiTable.m_sheet;
			// With more than one column header row, the header is switched off while the column
			// count changes and switched back on afterwards.
			if (sv.ColumnHeaderRowCount > 1)
			{
				Document.m_itiTable.SetHeader(false);
				this.SpreadMain.ActiveSheet.ColumnCount += nColCount;
				Document.m_itiTable.SetHeader(true);
			}
			else
			{
				this.SpreadMain.ActiveSheet.ColumnCount += nColCount;
			}
			CustomCellType cusCellType;

			cusCellType = new CustomCellType();
			cusCellType.FormatString = Document.m_itiTable.m_bSetSeperator ? "N" : "";	// follows the separator setting
			for (int i = 0; i < this.SpreadMain.ActiveSheet.Rows.Count; i++)
			{
				for (int j = 0; j < nColCount; j++)
				{
					// the appended columns, not those after the selection, get the type
					this.SpreadMain.ActiveSheet.Cells[i, this.SpreadMain.ActiveSheet.ColumnCount - nColCount + j].CellType = cusCellType;
				}
			}
			// Called after ColumnCount has grown, as ColumnAdd_TableLink requires. For example, 5
			// columns with 2 selected give columns 5 and 6.
			ColumnAdd_TableLink(nColBegin, nColCount);

			this.SpreadMain.Focus();
			this.SpreadMain.ActiveSheet.ClearSelection();
		}

		/// <summary>
		/// Sets which column menu items are enabled and adds the pending undo and redo action names
		/// to their captions.
		/// </summary>
		private void contextTableColumn_Opening(Object sender, CancelEventArgs e)
		{
			// With fewer than two columns, only Add is offered and the undo and redo captions are
			// reset to plain text.
			if (this.SpreadMain.ActiveSheet.ColumnCount < 2)
			{
				contextColumnAdd.Enabled = true;
				contextColumnInsert.Enabled = false;
				contextColumnCopy.Enabled = false;
				contextColumnClear.Enabled = false;
				contextColumnDelete.Enabled = false;
				contextColumnCut.Enabled = false;
				contextColumnUndo.Enabled = false;
				contextColumnRedo.Enabled = false;
				contextColumnPaste.Enabled = false;
				contextColumnUndo.Text = "元に戻す(&U)";
				contextColumnRedo.Text = "繰り返す(&R)";
				return;
			}
			CellRange pRangeNow = this.SpreadMain.ActiveSheet.GetSelection(0);
			DataObject cliData = (DataObject)Clipboard.GetDataObject();
			bool bCanPast = cliData != null && cliData.GetDataPresent(typeof(FarPoint.Win.Spread.CellInfoRange));	// an empty clipboard gives null

			contextColumnUndo.Enabled = Document.m_itiTable.CanUndo();
			contextColumnRedo.Enabled = Document.m_itiTable.CanRedo();
			contextColumnUndo.Text = contextColumnUndo.Enabled ? "元に戻す(&U) -" + Document.m_itiTable.GetUndoActionName() : "元に戻す(&U)";
			contextColumnRedo.Text = contextColumnRedo.Enabled ? "繰り返す(&R) -" + Document.m_itiTable.GetRedoActionName() : "繰り返す(&R)";
			contextColumnPaste.Enabled = bCanPast;
			contextColumnInsert.Enabled = true;
			contextColumnCopy.Enabled = true;
			contextColumnClear.Enabled = true;
			// Delete is disabled when at most two columns would remain. For example, 4 columns
			// with 3 selected leaves 1, so Delete is turned off.
			if (this.SpreadMain.ActiveSheet.ColumnCount == 2 || (pRangeNow != null && (this.SpreadMain.ActiveSheet.ColumnCount - pRangeNow.ColumnCount) < 2))
				contextColumnDelete.Enabled = false;
			else
				contextColumnDelete.Enabled = true;
			contextColumnCut.Enabled = true;
		}

		/// <summary>
		/// Inserts columns at the start of the resolved selection, sets their cell type and shifts
		/// the document's field references.
		/// </summary>
		private void contextColumnInsert_Click(Object sender, EventArgs e)
		{
			CellRange pRangeNow = this.SpreadMain.ActiveSheet.GetSelection(0);
			int nColBegin = 0, nColCount = 0, nRowBegin = -1, nRowCount = -1;

			if (pRangeNow == null)
			{
				nColBegin = nColumnIdx;
				nColCount = 1;
			}
			else if (pRangeNow.Column == -1 || pRangeNow.ColumnCount == -1)
			{
				nColBegin = 1;
				nColCount = this.SpreadMain.ActiveSheet.ColumnCount - 1;
			}
			else
			{
				if (pRangeNow.Column == 0 && pRangeNow.ColumnCount == 1)
				{
					this.SpreadMain.ActiveSheet.ClearSelection();
					return;
				}
				else if (pRangeNow.Column == 0 && pRangeNow.ColumnCount > 1)
				{
					nColBegin = 1;
					nColCount = pRangeNow.ColumnCount - 1;
				}
				else
				{
					nColBegin = pRangeNow.Column;
					nColCount = pRangeNow.ColumnCount;
				}
			}
			// An insert at column 0 is refused.
			if (nColBegin == 0)
			{
				return;
			}

			// The undo range starts at nColBegin and uses -1 rows to mean all rows.
			CellRange pRange = new CellRange(nRowBegin, nColBegin, nRowCount, nColCount);

			Document.m_itiTable.AddAction(pRange, ItiUnRedoAction.InsertColumns);
			SheetView sv = Document.m_itiTable.m_sheet;
			CustomCellType cusCellType;
			if (sv.ColumnHeaderRowCount > 1)
			{
				Document.m_itiTable.SetHeader(false);
				// Columns.Add inserts at nColBegin, so the existing columns from there onwards
				// move right by nColCount.
				this.SpreadMain.ActiveSheet.Columns.Add(nColBegin, nColCount);
				cusCellType = new CustomCellType();
				cusCellType.FormatString = Document.m_itiTable.m_bSetSeperator ? "N" : "";	// follows the separator setting
				for (int i = nColBegin; i < nColBegin + nColCount; i++)
				{
					for (int j = 0; j < this.SpreadMain.ActiveSheet.Rows.Count; j++)
					{
						this.SpreadMain.ActiveSheet.Cells[j, i].CellType = cusCellType;
					}
				}
				Document.m_itiTable.SetHeader(true);
			}
			else
			{
				this.SpreadMain.ActiveSheet.Columns.Add(nColBegin, nColCount);
				cusCellType = new CustomCellType();
				cusCellType.FormatString = Document.m_itiTable.m_bSetSeperator ? "N" : "";	// follows the separator setting
				for (int i = nColBegin; i < nColBegin + nColCount; i++)
				{
					for (int j = 0; j < this.SpreadMain.ActiveSheet.Rows.Count; j++)
					{
						this.SpreadMain.ActiveSheet.Cells[j, i].CellType = cusCellType;
					}
				}
			}
			cusCellType = new CustomCellType();
			cusCellType.FormatString = Document.m_itiTable.m_bSetSeperator ? "N" : "";	// follows the separator setting
			for (int i = 0; i < this.SpreadMain.ActiveSheet.Rows.Count; i++)
			{
				for (int j = 0; j < nColCount; j++)
				{
					this.SpreadMain.ActiveSheet.Cells[i, nColBegin + j].CellType = cusCellType;
				}
			}

			// Called after the sheet has its new columns, as ColumnInsert_TableLink requires.
			ColumnInsert_TableLink(nColBegin, nColCount);

			this.SpreadMain.Focus();
			this.SpreadMain.ActiveSheet.ClearSelection();
		}

		/// <summary>
		/// Removes the resolved columns from the sheet, records the action for undo and unbinds or
		/// shifts the document's field references.
		/// </summary>
		private void contextColumnDelete_Click(Object sender, EventArgs e)
		{
			// Nothing happens unless a column of 1 or more was last recorded in nColumnIdx, even
			// when a selection exists.
			if (nColumnIdx < 1)
				return;
			CellRange pRangeNow = this.SpreadMain.ActiveSheet.GetSelection(0);

			int nColBegin = 0, nColCount = 0, nRowBegin = -1, nRowCount = -1;

			if (pRangeNow == null)
			{
				nColBegin = nColumnIdx;
				nColCount = 1;
			}
			else if (pRangeNow.Column == -1 || pRangeNow.ColumnCount == -1)
			{
				nColBegin = 1;
				nColCount = this.SpreadMain.ActiveSheet.ColumnCount - 1;
			}
			else
			{
				if (pRangeNow.Column == 0 && pRangeNow.ColumnCount == 1)
				{
					this.SpreadMain.ActiveSheet.ClearSelection();
					return;
				}
				else if (pRangeNow.Column == 0 && pRangeNow.ColumnCount > 1)
				{
					nColBegin = 1;
					nColCount = pRangeNow.ColumnCount - 1;
				}
				else
				{
					nColBegin = pRangeNow.Column;
					nColCount = pRangeNow.ColumnCount;
				}
			}
			SheetView sv = Document.m_itiTable.m_sheet;
			CellRange pRange = new CellRange(nRowBegin, nColBegin, nRowCount, nColCount);

			// The undo action is recorded before the columns are removed, with the same header
			// toggle used by add and insert.
			Document.m_itiTable.AddAction(pRange, ItiUnRedoAction.DeleteColumns);
			if (sv.ColumnHeaderRowCount > 1)
			{
				Document.m_itiTable.SetHeader(false);
				this.SpreadMain.ActiveSheet.Columns.Remove(nColBegin, nColCount);
				Document.m_itiTable.SetHeader(true);
			}
			else
			{
				this.SpreadMain.ActiveSheet.Columns.Remove(nColBegin, nColCount);
			}
			this.SpreadMain.ActiveSheet.ClearSelection();

			// Called after Columns.Remove, so the column-count check inside ColumnDelete_TableLink
			// sees the reduced sheet.
			ColumnDelete_TableLink(nColBegin, nColCount);

			this.SpreadMain.Focus();
		}

		/// <summary>
		/// Copies the first selection range to the clipboard, unless any range starts at column 0.
		/// </summary>
		private void contextColumnCopy_Click(Object sender, EventArgs e)
		{
			bool bCheckColumnSelected = false;
			CellRange[] pRange = this.SpreadMain.ActiveSheet.GetSelections();
			foreach (CellRange crange in pRange)
			{
				// A range starting at column 0 blocks the copy. A whole-row range (Column -1,
				// ColumnCount -1) gives -2 on the right side, so it passes.
				if (crange.Column <= 0 && 0 <= (crange.Column + crange.ColumnCount))
				{
					bCheckColumnSelected = true;
					break;
				}
			}
			if (bCheckColumnSelected) return;

			SheetView sv = Document.m_itiTable.m_sheet;
			if (pRange.Length < 1)
			{
				return;
			}
			// Only the first selection range is copied.
			int nRowBegin = pRange[0].Row;
			int nColBegin = pRange[0].Column;
			int nRowCount = pRange[0].RowCount;
			int nColCount = pRange[0].ColumnCount;
			// A count of -1 means the full extent, so the range is widened to start at 0 and cover
			// every row or column.
			if (nRowCount == -1)
			{
				nRowBegin = 0;
				nRowCount = this.SpreadMain.ActiveSheet.Rows.Count;
			}
			if (nColCount == -1)
			{
				nColBegin = 0;
				nColCount = this.SpreadMain.ActiveSheet.Columns.Count;
			}
			this.SpreadMain.ActiveSheet.ClipboardCopy(
				new CellRange(nRowBegin, nColBegin, nRowCount, nColCount));

		}
	}
	//---- E コンテキストメニュー(低水準コード)
}
