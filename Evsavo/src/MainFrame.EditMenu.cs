/*
 * Implements the main form's edit-menu handlers: pasting and clearing text, the find and replace
 * dialogs, undo and redo, and cutting, copying and pasting objects. Most handlers stop with a
 * message while ItiPrpRect.m_bInputSettle is false. When the selected object is an ItiRectSet,
 * they pass the command to View.RectSetDlgFunction instead. A document change records
 * ItiUndoRedoAction.Add(Document, 0, int.MaxValue) first, then sets IsModified, invalidates the
 * Workspace and calls UpdateToolStrip. Cut and copy put the selection into ItiClipboard with group
 * members replaced by their group, paste reads it back, and m_ncurPrevPg, set by copy and paste,
 * decides whether pasted objects are shifted and renamed.
 */
namespace Evsavo
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Resources;
	using System.Windows.Forms;
	
	using Evsavo.Properties;

	using FarPoint.Win.Spread;
	using FarPoint.Win.Spread.CellType;
	using FarPoint.Win.Spread.Model;
	using Evsavo.PropSheet;
	using Evsavo.PropSheet.Commons;
	using Evsavo.Objects;
    using Evsavo.MainClasses;

	internal partial class MainFrame : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
	{
		/// <summary>
		/// Gives every selected ItiRect the clipboard text when the clipboard holds plain or
		/// Unicode text, and leaves other selected objects untouched.
		/// </summary>
		private void menuEditPasteText_Click(object sender, System.EventArgs e)
		{
			// With nothing selected the handler does nothing, not even the input-settle message.
			if(!View.IsSelectedObject)return;
			// Refused before any undo step is recorded, so a blocked paste leaves no undo entry.
			if(!ItiPrpRect.m_bInputSettle)
			{
				MessageBox.Show(Resources.MsgEquInputSettle, Application.ProductName);
				return;
			}

			Evsavo.Objects.ItiRectSet  RectSet;
			if(View.IsSelectedObject && View.SelctedObject is Evsavo.Objects.ItiRectSet)
			{
				RectSet = (Evsavo.Objects.ItiRectSet)View.SelctedObject;
				View.RectSetDlgFunction(sender, RectSet);
			}
			else
			{
				System.Windows.Forms.DataObject clipboardData = (System.Windows.Forms.DataObject)System.Windows.Forms.Clipboard.GetDataObject();	
				// Only text formats start the paste; with no text on the clipboard nothing is
				// recorded or changed.
				if(clipboardData.ContainsText(System.Windows.Forms.TextDataFormat.UnicodeText)  || clipboardData.ContainsText(System.Windows.Forms.TextDataFormat.Text) )
				{                        
                    // Recorded once before the loop, ahead of the first change to any rect.
                    ItiUndoRedoAction.Add(Document, 0, int.MaxValue);
                    string text = clipboardData.GetText();
					// Each changed rect's ClipRegion is unioned into this region, which is then
					// passed to Workspace.Invalidate.
					Region clipregion = new Region();
					foreach(ItiDrawObject io in View.SelctedObjectAll)
					{
						if(io is ItiRect)
						{
							ItiRect iorect = io as ItiRect;
							
							// TextFormat takes the raw clipboard string; iorect.Text, read below,
							// is the value written to the table sheet.
							iorect.TextFormat = text;
							clipregion.Union(iorect.ClipRegion());

							try
							{
								// A rect bound to a table row and field also pushes its new text
								// into the document's table sheet; an exception here is caught, so
								// the remaining rects still get the text.
								ItiApp.MainFrame.Document.m_itiTable.m_sheet.SetValue(iorect.TableRowIndex, iorect.TableFieldIndex, iorect.Text);
							}
							catch(Exception exc)
							{
								iorect.TableFieldIndex = iorect.TableFieldIndex;

								string s = exc.Message;
							}

						}
					}
                    ItiApp.MainFrame.Workspace.Invalidate(clipregion);
					clipregion = null;
					ItiApp.MainFrame._iti6document.IsModified = true;
					// The text, undo and find items follow the pasted text.
					UpdateToolStrip();
				}
				clipboardData = null;
			}
		}

		/// <summary>
		/// Clears the text of every selected ItiRect but keeps its look: MakingFormatText builds an
		/// empty-string format from the rect's first font size, style, name and colour. Unlike the
		/// text paste, no table sheet value is written.
		/// </summary>
		private void menuEditDeleteText_Click(object sender, System.EventArgs e)
		{
			// Guarded by View.ObjectCount rather than IsSelectedObject; with zero objects nothing
			// happens.
			if (View.ObjectCount < 1)
				return;

			if(!ItiPrpRect.m_bInputSettle)
			{
				MessageBox.Show(Resources.MsgEquInputSettle, Application.ProductName);
				return;
			}

			Evsavo.Objects.ItiRectSet  RectSet;
			if(View.ObjectCount > 0 && View.SelctedObject is Evsavo.Objects.ItiRectSet)
			{
				RectSet = (Evsavo.Objects.ItiRectSet)View.SelctedObject;
				View.RectSetDlgFunction(sender, RectSet);
			}
			else
			{
                // The undo step is taken before any rect loses its text.
                ItiUndoRedoAction.Add(Document, 0, int.MaxValue);
				ItiRect iorect;
				Region clipregion = new Region();
				foreach(ItiDrawObject io in View.SelctedObjectAll)
				{
					if(io is ItiRect)
					{
						iorect = io as ItiRect;			
						iorect.TextFormat = iorect.MakingFormatText("", iorect.GetFirstFontSize(), iorect.GetFirstFontStyle(), iorect.GetFirstFontName(), iorect.GetFirstFontColor());
	            		clipregion.Union(iorect.ClipRegion());
					}
				}
                ItiApp.MainFrame.Workspace.Invalidate(clipregion);
				clipregion = null;
				ItiApp.MainFrame._iti6document.IsModified = true;
                UpdateToolStrip();

			}
		}

		/// <summary>
		/// Opens a modeless FindString dialog owned by this form, or activates the one already
		/// shown. While the replace dialog is visible, asking for find only brings that dialog
		/// forward.
		/// </summary>
		private void menuEditFindText_Click(object sender, System.EventArgs e)
		{
			if(!CanDoOperation(sender))return;
			if(finddlg == null || !finddlg.Visible)
			{
				if(replacedlg != null && replacedlg.Visible)
				{
					replacedlg.Activate();
					return;
				}
				// A hidden or closed dialog is replaced with a new instance instead of being shown
				// again.
				finddlg = new Evsavo.PropSheet.Commons.FindString();
				
				finddlg.Show(this);
				finddlg.Activate();
				return;
			}	
			finddlg.Activate();
		}

		/// <summary>
		/// Mirrors the find handler with a ReplaceString dialog. The document is flagged modified
		/// as soon as the command passes CanDoOperation, while an undo step is recorded only when a
		/// new dialog is created, just before it is shown.
		/// </summary>
		private void menuEditReplaceText_Click(object sender, System.EventArgs e)
		{
			if(!CanDoOperation(sender))return;
			ItiApp.MainFrame._iti6document.IsModified = true;
			if(replacedlg==null || !replacedlg.Visible)
			{
				if(finddlg != null && finddlg.Visible)
				{
					finddlg.Activate();
					return;
				}

				replacedlg = new Evsavo.PropSheet.Commons.ReplaceString();

                ItiUndoRedoAction.Add(Document, 0, int.MaxValue);
				replacedlg.Show(this);
				replacedlg.Activate();
				
				return;
			}	
			replacedlg.Activate();
		}

		/// <summary>
		/// Moves the view back one undo state after closing the context text editor and returning a
		/// forced-edit label table to NORMAL. Properties, toolbar and Workspace focus are refreshed
		/// whether or not the undo succeeded.
		/// </summary>
		public void menuEditUndo_Click(object sender, System.EventArgs e)
		{
            if (!ItiPrpRect.m_bInputSettle)
			{
				MessageBox.Show(Resources.MsgEquInputSettle, Application.ProductName);
				return;
			}

			Evsavo.Objects.ItiRectSet  RectSet;
			if(View.ObjectCount > 0 && View.SelctedObject is Evsavo.Objects.ItiRectSet)
			{
				RectSet = (Evsavo.Objects.ItiRectSet)View.SelctedObject;
				View.RectSetDlgFunction(sender, RectSet);
				return;
			}

			// 문맥 입력창 표시 제거.
			if(TextEditor.Visible)
			{
				TextEditor.Enabled = false;
				TextEditor.Visible = false;
			}

			// 정형입력 입력창 표시 제거.
			if(ForcedEdit_LabelTable != null)
				ForcedEdit_LabelTable.State = ItiLabelTable.ItiLabelTableState.NORMAL;

			// View.Undo returning false skips the group and selection pass and the repaint.
			if(View.Undo())
			{
				foreach(ItiDrawObject io in Document.m_listObjects)
				{
                    if (io is ItiGroup)
					{
                        ((ItiGroup)io).m_bDrawOutLine = true;
					}
                    else if (io is ItiRectSet)
					{
						// Each top-level ItiRectSet is appended to View.SelctedObjectAll and
						// flagged through SetSelection; groups only get their outline switched on.
						View.SelctedObjectAll.Add( io );
						io.SetSelection = true;
					}
				}

                Workspace.Invalidate();
			}
			ClearProperty();
            UpdateToolStrip();
            Workspace.Focus();
		}

		/// <summary>
		/// Same sequence as undo, using View.Redo, with the same group and ItiRectSet pass after a
		/// successful redo.
		/// </summary>
		public void menuEditRedo_Click(object sender, System.EventArgs e)
		{
            if (!ItiPrpRect.m_bInputSettle)
			{
				MessageBox.Show(Resources.MsgEquInputSettle, Application.ProductName);
				return;
			}

			Evsavo.Objects.ItiRectSet  RectSet;
			if(View.ObjectCount > 0 && View.SelctedObject is Evsavo.Objects.ItiRectSet)
			{
				RectSet = (Evsavo.Objects.ItiRectSet)View.SelctedObject;
				View.RectSetDlgFunction(sender, RectSet);
				return;
			}


			// 문맥 입력창 표시 제거.
			if(TextEditor.Visible)
			{
				TextEditor.Enabled = false;
				TextEditor.Visible = false;
			}

			// 정형입력 입력창 표시 제거.
			if(ForcedEdit_LabelTable != null)
				ForcedEdit_LabelTable.State = ItiLabelTable.ItiLabelTableState.NORMAL;

			if(View.Redo())
			{
				foreach(ItiDrawObject io in Document.m_listObjects)
				{
					if(io is Evsavo.Objects.ItiGroup)
					{
						((Evsavo.Objects.ItiGroup)io).m_bDrawOutLine = true;
					}
					else if(io is Evsavo.Objects.ItiRectSet)
					{
						View.SelctedObjectAll.Add( io );
						io.SetSelection = true;
					}
				}

                Workspace.Invalidate();
			}
			ClearProperty();
            UpdateToolStrip();
            Workspace.Focus();
		}

		/// <summary>
		/// Collects the selection into ItiClipboard, marks it with CuttenObject and then removes it
		/// through menuEditDelete_Click. An ItiTableLink or ItiLabelTable is deselected and left
		/// out of the clipboard.
		/// </summary>
		private void menuEditCut_Click(object sender, System.EventArgs e)
		{
            if (!ItiPrpRect.m_bInputSettle)
			{
				MessageBox.Show(Resources.MsgEquInputSettle, Application.ProductName);
				return;
			}

			Evsavo.Objects.ItiRectSet  rectset;
			if(View.ObjectCount > 0 && View.SelctedObject is Evsavo.Objects.ItiRectSet)
			{
				rectset = (Evsavo.Objects.ItiRectSet)View.SelctedObject;
				View.RectSetDlgFunction(sender, rectset);
				return;
			}


			// An open text editor is closed and focus returned to the Workspace before the
			// selection is read.
			if(TextEditor.Visible)
			{
				TextEditor.Visible = false;
				TextEditor.Enabled = false;
                Workspace.Focus();
			}

			// Checked after the editor closes, so the editor is closed even when nothing is
			// selected.
			if(View.ObjectCount < 1)
			{
				return;
			}
			System.Collections.Generic.List<ItiDrawObject>  listobj = 
				new System.Collections.Generic.List<ItiDrawObject>();
			ItiTableLink  tablelink=null;
			ItiLabelTable labeltable=null;
			foreach(ItiDrawObject io in View.SelctedObjectAll)
			{
				if(io.m_bIsGroupMember && io.m_itiGroupParent != null)
				{					
					// IndexOf keeps a group from being added twice when several of its members are
					// selected: members A and B of group G give listobj = [G].
					if(listobj.IndexOf(io.m_itiGroupParent) < 0)
					{
						// CuttenObject marks an object as cut; paste sets it back to false on each
						// pasted object.
						io.m_itiGroupParent.CuttenObject = true;
						listobj.Add(io.m_itiGroupParent);
					}
				}
				else
				{
					if(io is ItiTableLink)
					{
						io.SetSelection = false;
						tablelink=(ItiTableLink)io;
						continue;
					}
                    if (io is ItiLabelTable)
					{
						io.SetSelection = false;
						labeltable=(ItiLabelTable)io;
						continue;
					}

					io.CuttenObject = true;
					listobj.Add(io);
				}
			}
			// Only the last table link and label table found are held in these variables; they are
			// taken out of the selection before menuEditDelete_Click runs on it.
			View.SelctedObjectAll.Remove(tablelink);
			View.SelctedObjectAll.Remove(labeltable);
			ItiClipboard.SetData(listobj);
			listobj.Clear();
			listobj = null;

			menuEditDelete_Click(sender, e);
		}

		/// <summary>
		/// Collects the selection the same way as cut, but nothing is marked as cut, table links
		/// and label tables are kept, and the document is not changed.
		/// </summary>
		private void menuEditCopy_Click(object sender, System.EventArgs e)
		{
            if (!ItiPrpRect.m_bInputSettle)
			{
				MessageBox.Show(Resources.MsgEquInputSettle, Application.ProductName);
				return;
			}

			Evsavo.Objects.ItiRectSet  rectset;
			if(View.ObjectCount > 0 && View.SelctedObject is Evsavo.Objects.ItiRectSet)
			{
				rectset = (Evsavo.Objects.ItiRectSet)View.SelctedObject;
				View.RectSetDlgFunction(sender, rectset);
				return;
			}
			if(TextEditor.Visible)
			{
				TextEditor.Visible = false;
				TextEditor.Enabled = false;
                Workspace.Focus();
			}

			if(View.ObjectCount < 1)
				return;

			System.Collections.Generic.List<ItiDrawObject>  listobj = 
				new System.Collections.Generic.List<ItiDrawObject>();
			
			foreach(ItiDrawObject io in View.SelctedObjectAll)
			{
				if(io.m_bIsGroupMember && io.m_itiGroupParent != null)
				{					
					if(listobj.IndexOf(io.m_itiGroupParent) < 0)
						listobj.Add(io.m_itiGroupParent);
				}
				else
				{
					listobj.Add(io);
				}
			}
			// Paste compares this value with m_nCurrentPage: the same page means shift by 10 and
			// rename, another page keeps position and name.
			m_ncurPrevPg = CurrentPage;

            ItiClipboard.SetData(listobj);
			listobj.Clear();
			listobj = null;
            UpdateToolStrip();
		}

		/// <summary>
		/// Adds the ItiClipboard objects to the document as one undo step, moves and clamps their
		/// regions, gives them new indexes and names, and writes rect values into the formula
		/// sheet. A pasted table link or label table is dropped when the document already has one;
		/// the pasted objects end up selected.
		/// </summary>
		private void menuEditPaste_Click(object sender, System.EventArgs e)
		{
			if(!ItiPrpRect.m_bInputSettle)
			{
				MessageBox.Show(Resources.MsgEquInputSettle, Application.ProductName);
				return;
			}

			// Document.BackgroundImage is required, because its width and height bound the pasted
			// regions below.
			if(Document.BackgroundImage == null)
				return;

			Evsavo.Objects.ItiRectSet  rectset;
			if(View.ObjectCount > 0 && View.SelctedObject is Evsavo.Objects.ItiRectSet)
			{
				rectset = (Evsavo.Objects.ItiRectSet)View.SelctedObject;
				View.RectSetDlgFunction(sender, rectset);
				return;
			}

			if(TextEditor.Visible)
			{
				TextEditor.Visible = false;
				TextEditor.Enabled = false;
                Workspace.Focus();
			}

			// maxcol is the last column index of the first spread sheet, or -1 with no sheets. A
			// pasted group rect with a positive TableFieldIndex above it loses its binding: with 5
			// columns maxcol is 4, so field 6 becomes -1, and with no sheets every positive field
			// is dropped.
			int maxcol = -1;
			if(SpreadMain.Sheets.Count > 0)
			{
				maxcol = SpreadMain.Sheets[0].ColumnCount - 1;
			}

			if(ItiClipboard.GetObjects() != null)
			{
				// Existing and clipboard objects are counted through ItiDocument.GetObjectsCount,
				// and the paste stops before any undo step when the total passes 2000: 1990 plus
				// 15 gives 2005 and is refused.
				if(ItiDocument.GetObjectsCount(Document.m_listObjects)+
					ItiDocument.GetObjectsCount(ItiClipboard.GetObjects()) >
					2000)
				{
					MessageBox.Show(Resources.ErrorOverloadObject, Application.ProductName);
					return;
				}
			}

			if(ItiClipboard.ContainsObjects())
			{
                // One undo step covers the whole paste; ClearSelectObjectList runs before the
                // pasted objects are added to View.SelctedObjectAll at the end.
                ItiUndoRedoAction.Add(Document, 0, int.MaxValue);

                View.ClearSelectObjectList(Workspace, true);
				System.Collections.Generic.List<ItiDrawObject>  objlist = ItiClipboard.GetObjects();
			
				//정형입력 입력중이면 맞춤을 수정함...2006.1.19
                if (ItiApp.MainFrame.ForcedEdit_LabelTable != null)
				{
					// During forced label-table input only rects, checks, shapes and images are
					// kept. The i-- after Remove revisits the slot the next object slid into: in
					// [rect, group, shape] the group at 1 is removed, i goes back to 0 and then to
					// 1, and the shape now at 1 is kept.
					for(int i=0; i<objlist.Count; i++)
					{
						if(objlist[i] is ItiRect
							|| objlist[i] is ItiCheck
							|| objlist[i] is ItiShape
							|| objlist[i] is ItiImage)
							;
						else
						{
							objlist.Remove(objlist[i]);
							i--;
						}
					}
				}
				//그룹내에 연결표 알아내기...(그룹 붙여넣기시 그룹에 포함된 연결표도 붙여넣기됨 ...수정후...2007.12.27
				bool foundlink=false;
				// foundlink becomes true when the document already holds an ItiTableLink or
				// ItiLabelTable at top level or directly inside a group.
				foreach(ItiDrawObject io in Document.m_listObjects)
				{
					if((io is ItiTableLink) || io is ItiLabelTable)
					{
						foundlink=true;
						break;
					}
					if(io is ItiGroup)
					{
						foreach(ItiDrawObject sio in ((ItiGroup)io).m_listGroupObject)
						{
							if(sio is ItiTableLink || sio is ItiLabelTable)
							{
								foundlink=true;
								break;
							}
						}
					}
				}

				if(objlist == null)
					return;

				int pastedCount = 0;
				// Formula values go to the main form's SheetForFormula in the interactive app, and
				// to ItiApp.fpSheetForFormula when running from the command line.
				SheetView formulaSheet = !ItiApp.IsProcessCommandLine ? ItiApp.MainFrame.SheetForFormula : ItiApp.fpSheetForFormula;

				for(int oi=0; oi<objlist.Count; oi++)
				{
					ItiDrawObject objcopy = objlist[oi];
					// Each clipboard object is attached to this document before its index and name
					// are taken from it.
					objcopy.m_pDocument = Document;
					System.Drawing.RectangleF  newrectf;
					
					if(ItiApp.MainFrame.ForcedEdit_LabelTable != null)
					{
						ItiLabelTable labeledit = ItiApp.MainFrame.ForcedEdit_LabelTable;
						// Inside a label table being edited, the object goes into the cell at
						// ForcedRowIdx and ForcedColIdx, stepped 10 units further in per object,
						// and its size is capped by the cell size less that step. For a 300-wide
						// table with 3 columns, ForcedColIdx 1 and the second object (oi 1), x is
						// Left + 100 + 20 and the width is capped at 80.
						float colw = (ItiApp.MainFrame.ForcedEdit_LabelTable.Region.Width 
										/ labeledit.m_nNumColumns) - (10*(oi+1));
						float rowh = (ItiApp.MainFrame.ForcedEdit_LabelTable.Region.Height 
										/ labeledit.m_nNumRows) - (10*(oi+1));

						newrectf = new RectangleF (	ItiApp.MainFrame.ForcedEdit_LabelTable.Region.Left 
										+ (ItiApp.MainFrame.ForcedEdit_LabelTable.Region.Width 
											/ labeledit.m_nNumColumns)	 * labeledit.ForcedColIdx
										+ (10*(oi+1)),
										ItiApp.MainFrame.ForcedEdit_LabelTable.Region.Top 
											+ (ItiApp.MainFrame.ForcedEdit_LabelTable.Region.Height 
												/ labeledit.m_nNumRows)
											* labeledit.ForcedRowIdx
										+ (10*(oi+1)),
										objcopy.Region.Width > colw ? colw : objcopy.Region.Width,
										objcopy.Region.Height > rowh ? rowh : objcopy.Region.Height);
					}
					else
					{
						// On the page it was copied from, the object is shifted 10 right and 10
						// down from its source; on another page it keeps the copied position.
						if(m_ncurPrevPg == m_nCurrentPage)
						{
							newrectf = new System.Drawing.RectangleF(
								objcopy.Region.Left + 10,
								objcopy.Region.Top + 10,
								objcopy.Region.Width,
								objcopy.Region.Height
								);
						}
						else
						{
							newrectf = objcopy.Region;
						}
					}

					// Only the right and bottom edges are checked, against 1.5 times the image
					// size in integer arithmetic: an 800-wide image gives 1200, so a 100-wide
					// region at X 1150 moves to X 1100.
					if(newrectf.Left + newrectf.Width > Document.BackgroundImage.Width*3/2)
					{
						newrectf.X = Document.BackgroundImage.Width*3/2 - newrectf.Width;
					}
					if(newrectf.Top + newrectf.Height > Document.BackgroundImage.Height*3/2)
					{
						newrectf.Y = Document.BackgroundImage.Height*3/2 - newrectf.Height;
					}
					objcopy.Region = newrectf;
					
					objcopy.SetSelection = true;
					if(objcopy is ItiRect)
					{
						ItiRect iorect = objcopy as ItiRect;
						// The rect's formula-sheet row is Index - 1, so the index must be set
						// before the sheet writes below.
						iorect.Index = Document.GetAvailableObjectIndex(typeof(ItiRect));
						if(m_ncurPrevPg == m_nCurrentPage)
						{
							iorect.Name  = Document.GetProperName(iorect.GetType(), iorect.Index);
						}
						// Outside forced edit the rect leaves any label table, which also moves
						// its formula-sheet column from 499 to 500.
						if(ItiApp.MainFrame.ForcedEdit_LabelTable == null)
							iorect.IsInLabelTable = false;
						// A table field binding is dropped when this document has no table sheet.
						if(iorect.TableFieldIndex > 0
							&& iorect.m_pDocument.m_itiTable.m_sheet == null)
							iorect.TableFieldIndex = -1;
						try
						{
							// Formula rects store their formula. Other rects clear the formula
							// cell and store their text (for dates, or when m_strNumerical is
							// empty) or else m_strNumerical. Errors are logged and the paste goes
							// on.
							if(iorect.TextMode == ItiRectTextMode.Formula)
							{
                                formulaSheet.SetFormula(iorect.Index - 1,
										iorect.IsInLabelTable ? 499 : 500,
										iorect.Formula);
							}
							else
							{
                                formulaSheet.SetFormula(iorect.Index - 1,
										iorect.IsInLabelTable ? 499 : 500,
										"");
								if(iorect.TextMode == ItiRectTextMode.Date || iorect.m_strNumerical == "")
                                    formulaSheet.SetValue(iorect.Index - 1,
										iorect.IsInLabelTable ? 499 : 500,
										iorect.Text);
								else
                                    formulaSheet.SetValue(iorect.Index - 1,
										iorect.IsInLabelTable ? 499 : 500,
										iorect.m_strNumerical);
							}
						}
						catch(Exception exc)
						{
                            ItiApp.WriteEVNETECLogFile(exc.ToString());
						}
                        // The rect joins the page before the label-table check; in EDITING state
                        // it is also recorded in NewCellRects.
                        Document.m_listObjects.Add(iorect);

						ItiLabelTable LabelEdit = ForcedEdit_LabelTable;
						if(LabelEdit != null && LabelEdit.State == ItiLabelTable.ItiLabelTableState.EDITING)
						{
							iorect.IsInLabelTable = true;
							LabelEdit.NewCellRects.Add(iorect);
						}
						pastedCount ++;
					}
					else if(objcopy is ItiGroup)
					{
						((ItiGroup)objcopy).m_bDrawOutLine = true;
						// Member rects get an index, name, field check and formula-sheet entry
						// like single rects. Each is added to m_listObjects before its index is
						// requested, and the second loop removes every member rect again, so only
						// the group itself stays in the top-level list.
						foreach(ItiDrawObject io in ((ItiGroup)objcopy).m_listGroupObject)
						{
							if(io is ItiRect)
							{
								ItiRect iorect = io as ItiRect;
								Document.m_listObjects.Add(io);
								iorect.Index = Document.GetAvailableObjectIndex(typeof(ItiRect));

								if(m_ncurPrevPg == m_nCurrentPage)
								{
									iorect.Name = Document.GetProperName(iorect.GetType(), iorect.Index);
								}
								if(iorect.TableFieldIndex > 0
									&& iorect.TableFieldIndex > maxcol)
									iorect.TableFieldIndex = -1;

								try
								{
									if(iorect.TextMode == ItiRectTextMode.Formula)
									{
                                        formulaSheet.SetFormula(iorect.Index - 1,
											iorect.IsInLabelTable ? 499 : 500,
											iorect.Formula);
									}
									else
									{
                                        formulaSheet.SetFormula(iorect.Index - 1,
											iorect.IsInLabelTable ? 499 : 500,
											"");
										if(iorect.TextMode == ItiRectTextMode.Date || iorect.m_strNumerical == "")
                                            formulaSheet.SetValue(iorect.Index - 1,
												iorect.IsInLabelTable ? 499 : 500,
												iorect.Text);
										else
                                            formulaSheet.SetValue(iorect.Index - 1,
												iorect.IsInLabelTable ? 499 : 500,
												iorect.m_strNumerical);
									}
								}
								catch(Exception exc)
								{
                                    ItiApp.WriteEVNETECLogFile(exc.ToString());
								}
							}
							//연결표가 없슴...2007.12.27
							else if((io is ItiTableLink || io is ItiLabelTable) && foundlink)
							{
								// A group holding a table link or label table, pasted into a
								// document that already has one, is taken out of objlist; oi--
								// keeps the next entry from being skipped and break ends the
								// member loop.
								objlist.Remove(objcopy);
								oi--;
								break;
							}
						}
						foreach(ItiDrawObject io in ((ItiGroup)objcopy).m_listGroupObject)
						{
							if(io is ItiRect)
							{
								Document.m_listObjects.Remove(io);
							}
						}
						//여기에 ..그룹객체...그룹 멤버아님....전수조사...ㅎㅎ2006.1.13.
						// A group dropped above (it holds a table) stays off the page.
						if(objlist.Contains(objcopy))
						Document.m_listObjects.Add(objcopy);
					}
					else if(objcopy is ItiTableLink || objcopy is ItiLabelTable)//연결표가 없슴...2007.12.27
					{
						// With a table already in the document, the pasted table link or label
						// table is removed from objlist and oi-- keeps the loop on the next entry.
						if(foundlink)
                        {
							objlist.Remove(objcopy);
							oi--;
						}
						// On a page with no table the pasted one goes onto the page, not only
						// into the selection.
						else
							Document.m_listObjects.Add(objcopy);
					}
					else if(objcopy is ItiCheck || objcopy is ItiShape || objcopy is ItiImage)
					{
						// Checks, shapes and images take their index and name by their own type.
						// In label-table EDITING state each is flagged IsInLabelTable, added to
						// the page and to the matching NewCell list; otherwise the index and name
						// are requested again before the object is added.
						objcopy.Index = Document.GetAvailableObjectIndex(objcopy.GetType());
						if(m_ncurPrevPg == m_nCurrentPage)
						{
							objcopy.Name  = Document.GetProperName(objcopy.GetType(), objcopy.Index);
						}

						ItiLabelTable LabelEdit = ForcedEdit_LabelTable;
						if(LabelEdit != null && LabelEdit.State == ItiLabelTable.ItiLabelTableState.EDITING)
						{
							if(objcopy is ItiCheck)
							{
								ItiCheck iocheck = objcopy as ItiCheck;
								iocheck.IsInLabelTable = true;

								Document.m_listObjects.Add(iocheck);
								LabelEdit.NewCellChecks.Add(iocheck);
							}
							else if(objcopy is ItiShape)
							{
								ItiShape ioshape = objcopy as ItiShape;
								ioshape.IsInLabelTable = true;

								Document.m_listObjects.Add(ioshape);
								LabelEdit.NewCellShapes.Add(ioshape);
							}
							else if(objcopy is ItiImage)
							{
								ItiImage ioimage = objcopy as ItiImage;
								ioimage.IsInLabelTable = true;

								Document.m_listObjects.Add(ioimage);
								LabelEdit.NewCellImages.Add(ioimage);
							}

							pastedCount ++;
						}
						else
						{
							objcopy.Index = Document.GetAvailableObjectIndex(objcopy.GetType());
							if(m_ncurPrevPg == m_nCurrentPage)
							{
								objcopy.Name  = Document.GetProperName(objcopy.GetType(), objcopy.Index);
							}
							Document.m_listObjects.Add(objcopy);
						}
					}
					
					// Reset on every pasted object, so an object pasted after a cut no longer
					// reads as cut.
					objcopy.CuttenObject = false;
				}

				// After a paste m_ncurPrevPg equals the current page, so a later paste here takes
				// the same-page path.
				m_ncurPrevPg = m_nCurrentPage;
                ItiClipboard.SetData(objlist);
				View.SelctedObjectAll.AddRange(objlist);
				ItiApp.MainFrame._iti6document.IsModified = true;
                UpdateToolStrip();
                Workspace.Invalidate();
				objlist.Clear();
				objlist = null;

				// Reached only when the clipboard held objects and the paste ran.
				ShowProperty();
			}
		}
	}
}
