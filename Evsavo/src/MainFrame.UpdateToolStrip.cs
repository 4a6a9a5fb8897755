/*
 * Recomputes the enabled and checked state of the main form's menus, ribbon buttons and creation
 * toolbar from the current document, the view's selection, the spread control's sheet count,
 * stored registry values and global ItiApp flags. UpdateToolStrip is the only method and works in
 * a fixed order of groups: background and zoom, edit commands, file commands, object commands,
 * creation tools, shapes, view, table and window items. Some groups depend on that order, because
 * later blocks overwrite items set earlier (the shape block re-enables the recognition and
 * creation items, and the guide-snap block resets snap) and the delete fallback only fills in what
 * the edit block left off. The method also changes state rather than only reading it: it can reset
 * View.m_itiCreateOption to select, move ContainerAll's splitter and set the workspace cursor. At
 * the end it refreshes any visible find or replace dialog and the status bar, and a flag shared
 * across calls stops nested calls from running.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evsavo.MainClasses;
using Evsavo.Objects;
using Evsavo.PropSheet;
namespace Evsavo
{
    internal partial class MainFrame : Form, IMessageFilter
    {
        /// <summary>
        /// Rebuilds the enabled and checked state of every menu entry and toolbar button from the
        /// open document, the selection and the editing mode. It does nothing when no document is
        /// open or when a call is already in progress.
        /// </summary>
        public void UpdateToolStrip()
        {
            // With no document every control keeps whatever state the last call left on it;
            // nothing is reset or disabled here, and the re-entry flag is never touched.
            if (this.Document == null)
                return;
            // Re-entry guard: setting Text, Value or Checked below can raise events whose handlers
            // call back into this method. The flag is cleared in the finally block, so an
            // exception anywhere in between does not leave it set.
            if (this._UpdateToolStripIsRunning)
                return;
            // The flag is set before the try block, so the finally block only ever clears a flag
            // that this call set. A nested call that returns at the guard above never enters the
            // try and leaves the flag alone.
            this._UpdateToolStripIsRunning = true;
            try
            {
            // Nearly every group below is disabled when no background image is loaded, because
            // objects are placed over that image.
            bool noBackground = this.Document.BackgroundImage == null;
            // The initial-angle item depends only on the stored angle, not on the background, and
            // the test is an exact float comparison, so any nonzero angle, however small, enables
            // it.
            this.menuBackgroundInitAngle.Enabled = this.Document.m_fAngle != 0f;
            // This checks only that form_view_text_object exists, not that it is visible. The
            // no-background branch below disables this item but leaves its check state as set
            // here.
            this.menuRectObjectManager.Checked = this.form_view_text_object != null;
            // UpdateObjectWindows runs on every call that passes the guards, before any control in
            // this method changes, so it sees the previous state of the menus.
            this.UpdateObjectWindows();
            // The zoom box is only seeded when it is empty, so text the user is typing is not
            // overwritten. Zoom 1.5 gives "150%" and a tracker value of 150; Convert.ToInt32
            // rounds halves to even.
            if (this.ToolComboBoxZoom != null && this.ToolComboBoxZoom.Text == "")
            {
                // Text and tracker get the same rounded value, so they agree after seeding. Zoom
                // 0.333 gives 33.3, which becomes 33 and "33%".
                this.ToolComboBoxZoom.Text = Convert.ToString(Convert.ToInt32(this.Document.m_fZoom * 100f)) + "%";
                this.ToolBackgroundTrackerBar.BarControl.Value = Convert.ToInt32(this.Document.m_fZoom * 100f);
            }
            // Every background-dependent item here is switched as one set, so a new background
            // command has to be added to both branches to follow the background.
            if (noBackground)
            {
                this.menuBackgroundZoom.Enabled = false;
                this.menuBackgroundSetDPI.Enabled = false;
                this.menuBackgroundRotate.Enabled = false;
                this.menuBackgroundAdjustAngle.Enabled = false;
                this.menuBackgroundEdit.Enabled = false;
                this.menuBackgroundExpert.Enabled = false;
                this.menuObjectManager.Enabled = false;
                // The object manager is also unchecked so that a disabled item never shows a
                // leftover check mark.
                this.menuObjectManager.Checked = false;
                // Only Enabled is changed for the rect object manager; its Checked value was
                // already set at the top from form_view_text_object.
                this.menuRectObjectManager.Enabled = false;
                this.ToolBackgroundAdjustAngle.Enabled = false;
                this.ToolBackgroundAdjustOffset.Enabled = false;
                this.ToolBackgroundExpert.Enabled = false;
                this.ToolBackgroundRotateCCW.Enabled = false;
                this.ToolBackgroundRotateCW.Enabled = false;
                this.ToolBackgroundRotateFlip.Enabled = false;
                this.ToolComboBoxZoom.Enabled = false;
                this.ToolBackgroundTrackerBar.Enabled = false;
                this.ToolBackgroundZoomAll.Enabled = false;
                this.ToolBackgroundZoomIn.Enabled = false;
                this.ToolBackgroundZoomNormal.Enabled = false;
                this.ToolBackgroundZoomOut.Enabled = false;
                this.toolRibbonBackgroundExport.Enabled = false;
            }
            else
            {
                this.menuBackgroundZoom.Enabled = true;
                this.menuBackgroundSetDPI.Enabled = true;
                this.menuBackgroundRotate.Enabled = true;
                this.menuBackgroundAdjustAngle.Enabled = true;
                this.menuBackgroundEdit.Enabled = true;
                this.menuBackgroundExpert.Enabled = true;
                this.menuObjectManager.Enabled = true;
                // The object manager reads as checked only while the stored ObjectListDialogShowed
                // count is below 2.
                this.menuObjectManager.Checked = ItiRegistry.AutoValue.ObjectListDialogShowed < OBJECT_WINDOW_CLOSED;
                this.menuRectObjectManager.Enabled = true;
                this.ToolBackgroundAdjustOffset.Enabled = true;
                this.ToolBackgroundAdjustAngle.Enabled = true;
                this.ToolBackgroundExpert.Enabled = true;
                this.ToolBackgroundRotateCCW.Enabled = true;
                this.ToolBackgroundRotateCW.Enabled = true;
                this.ToolBackgroundRotateFlip.Enabled = true;
                this.ToolComboBoxZoom.Enabled = true;
                this.ToolBackgroundTrackerBar.Enabled = true;
                this.ToolBackgroundZoomIn.Enabled = true;
                this.ToolBackgroundZoomOut.Enabled = true;
                this.ToolBackgroundZoomNormal.Enabled = true;
                this.ToolBackgroundZoomAll.Enabled = true;
                this.toolRibbonBackgroundExport.Enabled = true;
            }
            // In formula-edit selection mode the edit commands are switched off just as they are
            // without a background, but find and replace still follow the sheet count.
            if (noBackground || this.Document.IsSelectObjectModeForFormulaEdit)
            {
                // The whole edit set, from the toolbar and the menu, is cleared in one chained
                // assignment; group and ungroup on the toolbar are handled separately just below.
                this.toolStripEditCopy.Enabled =
                    this.menuEditCopy.Enabled =
                    this.toolStripEditCut.Enabled =
                    this.menuEditCut.Enabled =
                    this.toolStripEditDelete.Enabled =
                    this.menuEditDelete.Enabled =
                    this.toolStripEditPaste.Enabled =
                    this.menuEditPaste.Enabled =
                    this.toolStripEditRedo.Enabled =
                    this.menuEditRedo.Enabled =
                    this.toolStripEditUndo.Enabled =
                    this.menuEditUndo.Enabled =
                    this.menuEditCopyFormat.Enabled =
                    this.menuEditCopyText.Enabled =
                    this.menuEditDeleteText.Enabled =
                    this.menuEditPasteFormat.Enabled =
                    this.menuEditPasteText.Enabled =
                    this.menuEditSelectAll.Enabled =
                    this.menuEditSelect.Enabled =
                    this.menuEditInvertSelection.Enabled =
                    this.menuEditClearSelection.Enabled =
                    this.menuEditGroup.Enabled = false;
                // With exactly one sheet, find and replace stay enabled even without a background
                // or in formula-edit mode; with zero or several sheets they are off.
                this.menuEditFindText.Enabled =
                    this.toolRibbonEditSearch.Enabled =
                    this.menuEditReplaceText.Enabled =
                    this.toolRibbonEditReplace.Enabled = this.SpreadMain.Sheets.Count == 1;
                // Ungroup is switched off here directly; in the other branch it follows whether a
                // group is in the selection.
                this.toolEditGroup.Enabled = false;
                this.toolEditUnGroup.Enabled = false;
            }
            else
            {
                // Copy and cut stay off when every selected object is a table link or label table.
                // A group member's parent group is checked too, so a group that holds any other
                // kind of object lifts the restriction.
                bool onlyTables = true;
                // With an empty selection this loop never runs and onlyTables stays true, so copy
                // and cut are off by this test alone. For a selection of a table link and a text
                // rect, the rect clears the flag and ends the scan.
                foreach (ItiDrawObject itiDrawObject in this.View.SelctedObjectAll)
                {
                    if (!(itiDrawObject is ItiTableLink) && !(itiDrawObject is ItiLabelTable))
                    {
                        onlyTables = false;
                        break;
                    }
                    // The parent is expected to be an ItiGroup: for any other type the as-cast
                    // yields null and reading m_listGroupObject throws.
                    if (itiDrawObject.m_bIsGroupMember && itiDrawObject.m_itiGroupParent != null)
                    {
                        // The break leaves only this inner loop. The outer loop keeps running and
                        // checks the next selected object.
                        foreach (ItiDrawObject member in (itiDrawObject.m_itiGroupParent as ItiGroup).m_listGroupObject)
                        {
                            if (!(member is ItiTableLink) && !(member is ItiLabelTable))
                            {
                                onlyTables = false;
                                break;
                            }
                        }
                    }
                }
                // Delete, unlike copy and cut, does not look at onlyTables, so a selection made
                // only of tables can be deleted but not copied.
                this.menuEditCopy.Enabled =
                    this.toolStripEditCopy.Enabled =
                    this.menuEditCut.Enabled =
                    this.toolStripEditCut.Enabled = this.View.ObjectCount > 0 && !onlyTables && !ItiApp.IsPreviewObjectPanel && ItiApp.MainFrame.TextEditor.State != EDITOR_STATE.EDITING;
                this.menuEditDelete.Enabled =
                    this.toolStripEditDelete.Enabled = this.View.ObjectCount > 0 && !ItiApp.IsPreviewObjectPanel && ItiApp.MainFrame.TextEditor.State != EDITOR_STATE.EDITING;
                // hasText starts from the selection only. It is widened to the whole document
                // further down, after the copy-text and delete-text items have already used it.
                bool hasText = false;
                foreach (ItiDrawObject itiDrawObject in this.View.SelctedObjectAll)
                {
                    // Only ItiRect objects with a nonempty Text count. Other kinds are skipped
                    // even if they hold text.
                    if (itiDrawObject is ItiRect && ((ItiRect)itiDrawObject).Text.Length > 0)
                    {
                        hasText = true;
                        break;
                    }
                }
                // These two items are set before the document-wide scan, so they reflect only
                // selected rects with text. Moving this line below that scan would enable them for
                // text anywhere in the document.
                this.menuEditCopyText.Enabled = this.menuEditDeleteText.Enabled = hasText;
                // The clipboard calls below can throw, for example when another process holds the
                // clipboard. The exception is logged, and the paste, find and format items keep
                // whatever state they had before.
                try
                {
                    // A single selected ItiRect is enough, even when other kinds are selected with
                    // it.
                    bool rectSelected = false;
                    foreach (ItiDrawObject itiDrawObject in this.View.SelctedObjectAll)
                    {
                        if (itiDrawObject is ItiRect)
                        {
                            rectSelected = true;
                            break;
                        }
                    }
                    // Text can only be pasted into a selected text rectangle, and never while the
                    // preview panel is showing.
                    rectSelected &= !ItiApp.IsPreviewObjectPanel;
                    // Either clipboard text format is enough. This is the first clipboard call, so
                    // if it throws, none of the items below it in this try block change.
                    this.menuEditPasteText.Enabled = rectSelected && (Clipboard.ContainsText(TextDataFormat.UnicodeText) || Clipboard.ContainsText(TextDataFormat.Text));
                    // Find and replace need some text anywhere in the document, so when the
                    // selection has none, top-level objects and group members are searched.
                    if (!hasText)
                    {
                        // This scan runs only when no selected rect had text, so with a text
                        // selection the document is not walked at all.
                        foreach (ItiDrawObject itiDrawObject in this.Document.m_listObjects)
                        {
                            if (itiDrawObject is ItiRect && ((ItiRect)itiDrawObject).Text.Length > 0)
                            {
                                hasText = true;
                                break;
                            }
                            if (itiDrawObject is ItiGroup)
                            {
                                ItiGroup group = (ItiGroup)itiDrawObject;
                                // This break leaves only the member loop, so the outer scan
                                // continues even after text has been found.
                                foreach (ItiDrawObject member in group.m_listGroupObject)
                                {
                                    if (member is ItiRect && ((ItiRect)member).Text.Length > 0)
                                    {
                                        hasText = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // Find and replace also stay available when exactly one sheet is loaded, even
                    // if there is no text at all.
                    this.menuEditFindText.Enabled =
                        this.toolRibbonEditSearch.Enabled =
                        this.menuEditReplaceText.Enabled =
                        this.toolRibbonEditReplace.Enabled = hasText || this.SpreadMain.Sheets.Count == 1;
                    this.menuEditPaste.Enabled =
                        this.toolStripEditPaste.Enabled = ItiClipboard.ContainsObjects() && ItiApp.MainFrame.TextEditor.State != EDITOR_STATE.EDITING;
                    // Same selection test as above, run again for the format copy and paste items.
                    rectSelected = false;
                    foreach (ItiDrawObject itiDrawObject in this.View.SelctedObjectAll)
                    {
                        if (itiDrawObject is ItiRect)
                        {
                            rectSelected = true;
                            break;
                        }
                    }
                    rectSelected &= !ItiApp.IsPreviewObjectPanel;
                    // Copying a format needs exactly one selected object.
                    this.menuEditCopyFormat.Enabled = this.View.ObjectCount == 1 && rectSelected;
                    // Unlike copy format, paste format has no selection-count limit, only a
                    // selected rect, no preview panel and a format on ItiClipboard.
                    this.menuEditPasteFormat.Enabled = rectSelected && ItiClipboard.ContainsFormat();
                }
                catch (Exception ex)
                {
                    // After logging, the method goes on, so redo, select, group and all later
                    // groups are still updated for this call.
                    ItiApp.WriteEVNETECLogFile(ex.ToString());
                }
                // Redo is set here and undo much further down; both come from ItiUndoRedoAction
                // and not from the selection.
                this.menuEditRedo.Enabled = this.toolStripEditRedo.Enabled = ItiUndoRedoAction.CanRedo();
                // An empty document disables both select commands. This line must come before the
                // rect-set loop, which can only turn them off.
                this.menuEditSelect.Enabled = this.menuEditSelectAll.Enabled = this.Document.m_listObjects.Count > 0;
                // Any rect set in the document turns off both select commands, even when other
                // objects exist.
                foreach (ItiDrawObject itiDrawObject in this.Document.m_listObjects)
                {
                    // The loop does not break; every rect set sets the items false again, which
                    // gives the same result as stopping at the first.
                    if (itiDrawObject is ItiRectSet)
                        this.menuEditSelect.Enabled = this.menuEditSelectAll.Enabled = false;
                }
                // The four flags below feed the select-by-type menu items. Each scan covers
                // top-level objects and the members of top-level groups only.
                bool hasImage = false;
                bool hasShape = false;
                bool hasRect = false;
                bool hasCheck = false;
                // Each scan looks at top-level objects and one level of group members. Its break
                // ends the scan only when a top-level match is found; a match inside a group only
                // ends the member loop.
                foreach (ItiDrawObject itiDrawObject in this.Document.m_listObjects)
                {
                    // For a document [rect, group{image}, shape], the rect fails both tests, the
                    // group's member sets hasImage, and the outer loop then visits the shape
                    // without changing the result.
                    if (itiDrawObject is ItiImage)
                    {
                        hasImage = true;
                        break;
                    }
                    if (itiDrawObject is ItiGroup)
                    {
                        foreach (ItiDrawObject member in (itiDrawObject as ItiGroup).m_listGroupObject)
                        {
                            if (member is ItiImage)
                            {
                                hasImage = true;
                                break;
                            }
                        }
                    }
                }
                // Same walk as the image scan, testing for ItiShape.
                foreach (ItiDrawObject itiDrawObject in this.Document.m_listObjects)
                {
                    if (itiDrawObject is ItiShape)
                    {
                        hasShape = true;
                        break;
                    }
                    if (itiDrawObject is ItiGroup)
                    {
                        foreach (ItiDrawObject member in (itiDrawObject as ItiGroup).m_listGroupObject)
                        {
                            if (member is ItiShape)
                            {
                                hasShape = true;
                                break;
                            }
                        }
                    }
                }
                // Same walk, testing for ItiRect.
                foreach (ItiDrawObject itiDrawObject in this.Document.m_listObjects)
                {
                    if (itiDrawObject is ItiRect)
                    {
                        hasRect = true;
                        break;
                    }
                    if (itiDrawObject is ItiGroup)
                    {
                        foreach (ItiDrawObject member in (itiDrawObject as ItiGroup).m_listGroupObject)
                        {
                            if (member is ItiRect)
                            {
                                hasRect = true;
                                break;
                            }
                        }
                    }
                }
                // Same walk, testing for ItiCheck.
                foreach (ItiDrawObject itiDrawObject in this.Document.m_listObjects)
                {
                    if (itiDrawObject is ItiCheck)
                    {
                        hasCheck = true;
                        break;
                    }
                    if (itiDrawObject is ItiGroup)
                    {
                        foreach (ItiDrawObject member in (itiDrawObject as ItiGroup).m_listGroupObject)
                        {
                            if (member is ItiCheck)
                            {
                                hasCheck = true;
                                break;
                            }
                        }
                    }
                }
                // Each select-by-type item depends only on such an object existing in the
                // document, not on the selection or the preview panel.
                this.menuEditSelectImage.Enabled = hasImage;
                this.menuEditSelectShape.Enabled = hasShape;
                this.menuEditSelectText.Enabled = hasRect;
                this.menuEditSelectCheck.Enabled = hasCheck;
                // Undo is set from ItiUndoRedoAction after the select-by-type items; its position
                // in the method has no effect on the result.
                this.menuEditUndo.Enabled = this.toolStripEditUndo.Enabled = ItiUndoRedoAction.CanUndo();
                bool hasRecogRegion = false;
                bool hasGroup = false;
                // Collects the units that would be grouped. A selected group counts once, and the
                // members of one group add their parent once, checked with IndexOf. Group needs at
                // least two units.
                List<ItiDrawObject> itiDrawObjectList = new List<ItiDrawObject>();
                // For a selection [rect A, member B of group G, member C of G, group H], the list
                // becomes [A, G, H] with 3 entries, so grouping passes that test. For [B, C] it is
                // [G] with 1 entry and fails it.
                foreach (ItiDrawObject itiDrawObject in this.View.SelctedObjectAll)
                {
                    // The ItiGroup test comes first, so a selected group is added as itself. A
                    // recognition region sets hasRecogRegion and is never added to the list.
                    if (itiDrawObject is ItiGroup)
                    {
                        hasGroup = true;
                        itiDrawObjectList.Add(itiDrawObject);
                    }
                    else if (itiDrawObject.m_bIsGroupMember && itiDrawObject.m_itiGroupParent != null)
                    {
                        hasGroup = true;
                        // IndexOf keeps each parent group once however many of its members are
                        // selected, so three members of one group still count as a single unit.
                        if (itiDrawObjectList.IndexOf(itiDrawObject.m_itiGroupParent) < 0)
                            itiDrawObjectList.Add(itiDrawObject.m_itiGroupParent);
                    }
                    else if (itiDrawObject is ItiRecogRegion)
                        hasRecogRegion = true;
                    else
                        itiDrawObjectList.Add(itiDrawObject);
                }
                // Counts objects with each group expanded into its members, to compare against the
                // selection count for invert selection.
                int objectTotal = 0;
                // Groups are not counted themselves, only their members. A document [rect,
                // group{a, b, c}] gives objectTotal 4.
                foreach (ItiDrawObject itiDrawObject in this.Document.m_listObjects)
                {
                    if (itiDrawObject is ItiGroup)
                    {
                        foreach (ItiDrawObject member in (itiDrawObject as ItiGroup).m_listGroupObject)
                            ++objectTotal;
                    }
                    else
                        ++objectTotal;
                }
                // Grouping also requires no recognition region in the selection, no preview panel,
                // and no label table in forced editing.
                this.menuEditGroup.Enabled =
                    this.toolEditGroup.Enabled = !hasRecogRegion && itiDrawObjectList.Count > 1 && !ItiApp.IsPreviewObjectPanel && (ItiApp.MainFrame.ForcedEdit_LabelTable == null || ItiApp.MainFrame.ForcedEdit_LabelTable.State != ItiLabelTable.ItiLabelTableState.EDITING);
                // Ungroup follows only whether the selection holds a group or a group member;
                // locking, preview and editing states do not affect it.
                this.toolEditUnGroup.Enabled = hasGroup;
                // When a group is in the selection, the group menu entry stays enabled even if the
                // conditions just above turned it off.
                if (this.toolEditUnGroup.Enabled)
                    this.menuEditGroup.Enabled = true;
                // Invert only makes sense when something is selected and something is not. For
                // example, 5 objects with 2 selected enables it; 5 with 5 selected does not.
                this.menuEditInvertSelection.Enabled = !ItiApp.IsPreviewObjectPanel && objectTotal > this.View.ObjectCount && this.View.ObjectCount > 0;
                this.menuEditClearSelection.Enabled = this.View.ObjectCount > 0 && !ItiApp.IsPreviewObjectPanel;
                // As with the select commands, any rect set in the document disables invert and
                // clear.
                foreach (ItiDrawObject itiDrawObject in this.Document.m_listObjects)
                {
                    // As in the earlier loop, there is no break; each rect set clears both items
                    // again.
                    if (itiDrawObject is ItiRectSet)
                        this.menuEditInvertSelection.Enabled = this.menuEditClearSelection.Enabled = false;
                }
            }
            if (noBackground)
            {
                // The print items are each set on their own background test; all of them follow
                // noBackground alone.
                this.menuFilePrint.Enabled = false;
                this.toolRibbonFilePrint.Enabled = false;
            }
            else
            {
                this.menuFilePrint.Enabled = true;
                this.toolRibbonFilePrint.Enabled = true;
            }
            if (noBackground)
            {
                this.menuFilePrintAdjust.Enabled = false;
                this.toolRibbonFilePrintPosition.Enabled = false;
            }
            else
            {
                this.menuFilePrintAdjust.Enabled = true;
                this.toolRibbonFilePrintPosition.Enabled = true;
            }
            if (noBackground)
            {
                this.menuFilePrintPreview.Enabled = false;
                this.toolRibbonFilePrintPreview.Enabled = false;
            }
            else
            {
                this.menuFilePrintPreview.Enabled = true;
                this.toolRibbonFilePrintPreview.Enabled = true;
            }
            if (noBackground)
            {
                this.menuFilePrintWithBackground.Enabled = false;
                this.menuFilePrintWithBackground.Checked = false;
                this.toolRibbonFilePrintBackground.Enabled = false;
                this.toolRibbonFilePrintBackground.Checked = false;
                // RedrawCheckedState is called after Checked is set in both branches, so the
                // ribbon button is told to redraw whichever state it ends in.
                this.toolRibbonFilePrintBackground.RedrawCheckedState();
            }
            else
            {
                this.menuFilePrintWithBackground.Enabled = true;
                // With a background, the print-with-background check comes from the document's
                // m_bPrintBackImage flag, on the menu and the ribbon alike.
                this.menuFilePrintWithBackground.Checked = this.Document.m_bPrintBackImage;
                this.toolRibbonFilePrintBackground.Enabled = true;
                this.toolRibbonFilePrintBackground.Checked = this.Document.m_bPrintBackImage;
                this.toolRibbonFilePrintBackground.RedrawCheckedState();
            }
            // Save is off when the only open document has no background. Otherwise it follows the
            // modified flag of the document set.
            if (noBackground && this._iti6document.DocumentCount == 1)
            {
                // With two documents open and no background here, this first test fails and save
                // falls through to the modified test. The counts come from _iti6document, not from
                // this.Document.
                this.menuFileSave.Enabled = false;
                this.toolRibbonFileSave.Enabled = false;
            }
            else if (this.Document != null && this._iti6document.IsModified)
            {
                // Save follows IsModified on _iti6document, which covers the document set rather
                // than only this.Document.
                this.menuFileSave.Enabled = true;
                this.toolRibbonFileSave.Enabled = true;
            }
            else
            {
                this.menuFileSave.Enabled = false;
                this.toolRibbonFileSave.Enabled = false;
            }
            if (noBackground)
                this.menuFileSaveAs.Enabled = false;
            else
                this.menuFileSaveAs.Enabled = true;
            if (noBackground)
                this.menuFileSaveToImage.Enabled = false;
            else
                this.menuFileSaveToImage.Enabled = true;
            if (noBackground)
            {
                this.menuFileSaveToPDF.Enabled = false;
                this.toolRibbonFileSaveToPDF.Enabled = false;
            }
            else
            {
                this.menuFileSaveToPDF.Enabled = true;
                this.toolRibbonFileSaveToPDF.Enabled = true;
            }
            if (noBackground)
                this.menuFileSetUpPrint.Enabled = false;
            else
                this.menuFileSetUpPrint.Enabled = true;
            // Transparent-all is both disabled and unchecked without a background or with an empty
            // document.
            if (noBackground)
            {
                this.menuObectTransparentAll.Enabled = false;
                this.menuObectTransparentAll.Checked = false;
            }
            else if (this.Document.m_listObjects.Count < 1)
            {
                this.menuObectTransparentAll.Enabled = this.menuObectTransparentAll.Checked = false;
            }
            else
            {
                // Shapes and label tables with no rects are counted as objects without a fill.
                // Transparent-all is disabled when every object is one of these.
                int noFillCount = 0;
                // For a document [shape, label table with 0 rects, rect], noFillCount is 2 of 3,
                // so the item is enabled. Groups are never counted here, so a document of one
                // group of shapes still enables it.
                foreach (ItiDrawObject itiDrawObject in this.Document.m_listObjects)
                {
                    if (itiDrawObject is ItiShape)
                        ++noFillCount;
                    if (itiDrawObject is ItiLabelTable && ((ItiLabelTable)itiDrawObject).m_listRects.Count == 0)
                        ++noFillCount;
                }
                this.menuObectTransparentAll.Enabled = noFillCount != this.Document.m_listObjects.Count;
                // Checked only when every top-level object, and every member of every group, has
                // no back color. The break inside a group only ends the member loop.
                bool allTransparent = true;
                // A group with no members sets nothing and counts as transparent. For [transparent
                // rect, group{transparent check, filled image}], the image clears the flag.
                foreach (ItiDrawObject itiDrawObject in this.Document.m_listObjects)
                {
                    if (!(itiDrawObject is ItiGroup))
                    {
                        if (itiDrawObject.IsNoBackColor)
                            continue;
                        allTransparent = false;
                        break;
                    }
                    if (itiDrawObject is ItiGroup)
                    {
                        ItiGroup group = itiDrawObject as ItiGroup;
                        foreach (ItiDrawObject member in group.m_listGroupObject)
                        {
                            if (!member.IsNoBackColor)
                            {
                                allTransparent = false;
                                break;
                            }
                        }
                    }
                }
                // Checked is set even when Enabled was set false just above, for example when all
                // objects are shapes with no back color.
                this.menuObectTransparentAll.Checked = allTransparent;
            }
            bool canAlign = false;
            // Aligning needs at least two selected objects. It is refused when the primary
            // selection is a rect set, or when every selected object is locked.
            if (this.View.ObjectCount > 1)
            {
                canAlign = true;
                // Only the primary selection, SelctedObject, is tested for a rect set; a rect set
                // elsewhere in a multi-selection does not block aligning.
                if (this.View.SelctedObject is ItiRectSet)
                    canAlign = false;
                if (canAlign)
                {
                    int lockedCount = 0;
                    foreach (ItiDrawObject itiDrawObject in this.View.SelctedObjectAll)
                    {
                        if (itiDrawObject.SetLockRegion)
                            ++lockedCount;
                    }
                    // With 3 selected objects of which 2 are locked, lockedCount is 2, not 3, so
                    // aligning stays enabled.
                    if (lockedCount == this.View.ObjectCount)
                        canAlign = false;
                }
            }
            if (!canAlign)
            {
                // Every align and equalize command follows canAlign as one set, on the menu and
                // the ribbon.
                this.menuObjectAlign.Enabled = false;
                this.toolRibbonObjectAlignBottom.Enabled = false;
                this.toolRibbonObjectAlignLeft.Enabled = false;
                this.toolRibbonObjectAlignRight.Enabled = false;
                this.toolRibbonObjectAlignTop.Enabled = false;
                this.toolRibbonObjectAlignEqualizeVertSpace.Enabled = false;
                this.toolRibbonObjectAlignMiddle.Enabled = false;
                this.toolRibbonObjectAlignEqualizeHorzSpace.Enabled = false;
                this.toolRibbonObjectAlignCenter.Enabled = false;
                this.toolRibbonObjectAlignEqualizeWidth.Enabled = false;
                this.toolRibbonObjectAlignEqualizeHeight.Enabled = false;
                this.toolRibbonObjectAlignEqualizeSize.Enabled = false;
            }
            else
            {
                this.menuObjectAlign.Enabled = true;
                this.toolRibbonObjectAlignBottom.Enabled = true;
                this.toolRibbonObjectAlignLeft.Enabled = true;
                this.toolRibbonObjectAlignRight.Enabled = true;
                this.toolRibbonObjectAlignTop.Enabled = true;
                this.toolRibbonObjectAlignEqualizeVertSpace.Enabled = true;
                this.toolRibbonObjectAlignMiddle.Enabled = true;
                this.toolRibbonObjectAlignEqualizeHorzSpace.Enabled = true;
                this.toolRibbonObjectAlignCenter.Enabled = true;
                this.toolRibbonObjectAlignEqualizeWidth.Enabled = true;
                this.toolRibbonObjectAlignEqualizeHeight.Enabled = true;
                this.toolRibbonObjectAlignEqualizeSize.Enabled = true;
            }
            if (noBackground)
                this.menuObjectDeleteOutdoor.Enabled = false;
            else
            {
                // Objects lying wholly outside the background make "delete outdoor" available.
                // Without the system-pixel setting, the image size is converted to screen pixels:
                // a 2480-pixel-wide image at 300 dpi is about 8.27 inches, which is about 794
                // pixels at 96 dpi.
                bool hasOutside = false;
                Size imageSize = new Size();
                if (!ItiDocument.DisplaySystemPixelUnit)
                {
                    float widthInch = Convert.ToSingle(this.Document.BackgroundImage.Width) / this.Document.BackgroundImage.HorizontalResolution;
                    // The width uses the screen's X resolution and the height its Y resolution,
                    // each from its own read of ItiApp.ScreenResolution.
                    PointF screenResolution = ItiApp.ScreenResolution;
                    imageSize.Width = Convert.ToInt32(widthInch * screenResolution.X);
                    float heightInch = Convert.ToSingle(this.Document.BackgroundImage.Height) / this.Document.BackgroundImage.VerticalResolution;
                    screenResolution = ItiApp.ScreenResolution;
                    imageSize.Height = Convert.ToInt32(heightInch * screenResolution.Y);
                }
                else
                    imageSize = this.Document.BackgroundImage.Size;
                RectangleF imageRect = new RectangleF(PointF.Empty, imageSize);
                // Only top-level objects are tested; a group is judged by its own Region, not by
                // each of its members.
                foreach (ItiDrawObject itiDrawObject in this.Document.m_listObjects)
                {
                    // An object that only touches or partly overlaps the image counts as inside.
                    // Only objects with no overlap at all are outside.
                    if (!imageRect.IntersectsWith(itiDrawObject.Region))
                    {
                        // RectangleF.IntersectsWith uses strict comparisons, so an object whose
                        // left edge lies exactly at the image's right edge, with no shared area,
                        // counts as outside and sets hasOutside.
                        hasOutside = true;
                        break;
                    }
                }
                this.menuObjectDeleteOutdoor.Enabled = hasOutside;
            }
            // The default-property item depends only on bIsHoldView, not on the background.
            if (this.bIsHoldView)
                this.menuSettingDefaultProperty.Enabled = false;
            else
                this.menuSettingDefaultProperty.Enabled = true;
            // Without a background or in hold view, field info is disabled and unchecked on both
            // the menu and the ribbon button.
            if (noBackground || this.bIsHoldView)
            {
                this.menuObjectFieldInfo.Enabled = false;
                this.menuObjectFieldInfo.Checked = false;
                this.toolStripObjectFieldInfo.Enabled = false;
                this.toolStripObjectFieldInfo.ribbonButton.Checked = false;
            }
            else
            {
                this.menuObjectFieldInfo.Enabled = true;
                this.toolStripObjectFieldInfo.Enabled = true;
                // Otherwise both checks copy the document's m_bShowField.
                this.menuObjectFieldInfo.Checked = this.Document.m_bShowField;
                this.toolStripObjectFieldInfo.ribbonButton.Checked = this.Document.m_bShowField;
            }
            if (noBackground)
                this.menuObjectLock.Enabled = false;
            else if (this.View.ObjectCount < 1 || ItiApp.IsPreviewObjectPanel)
                this.menuObjectLock.Enabled = false;
            else
            {
                this.menuObjectLock.Enabled = true;
                bool anyLocked = false;
                // Checked when any selected object is locked. For [unlocked rect, locked shape],
                // the shape ends the scan with anyLocked true.
                foreach (ItiDrawObject itiDrawObject in this.View.SelctedObjectAll)
                {
                    if (itiDrawObject.SetLockRegion)
                    {
                        anyLocked = true;
                        break;
                    }
                }
                // This step has no effect here, since this branch is only reached when the preview
                // panel is not showing.
                anyLocked &= !ItiApp.IsPreviewObjectPanel;
                this.menuObjectLock.Checked = anyLocked;
            }
            if (noBackground || this.Document.m_listObjects.Count < 1)
            {
                this.menuObjectLockAll.Enabled = this.menuObjectLockAll.Checked = false;
            }
            else
            {
                this.menuObjectLockAll.Enabled = true;
                // Lock-all is checked only when every object, with each group expanded into its
                // members, has a locked region. The break inside a group only ends the member
                // loop.
                bool allLocked = true;
                // A group with no members leaves allLocked unchanged. For [locked rect,
                // group{locked a, unlocked b}], member b clears the flag.
                foreach (ItiDrawObject itiDrawObject in this.Document.m_listObjects)
                {
                    if (itiDrawObject is ItiGroup)
                    {
                        foreach (ItiDrawObject member in (itiDrawObject as ItiGroup).m_listGroupObject)
                        {
                            if (!member.SetLockRegion)
                            {
                                allLocked = false;
                                break;
                            }
                        }
                    }
                    else if (!itiDrawObject.SetLockRegion)
                    {
                        allLocked = false;
                        break;
                    }
                }
                // With the preview panel showing, lock-all is still enabled but never checked.
                allLocked &= !ItiApp.IsPreviewObjectPanel;
                this.menuObjectLockAll.Checked = allLocked;
            }
            if (noBackground || this.bIsHoldView || this.Document.IsSelectObjectModeForFormulaEdit)
            {
                this.menuObjectNewMatrix.Enabled = false;
                this.toolStripObjectNewMatrix.Enabled = false;
            }
            else
            {
                this.menuObjectNewMatrix.Enabled = true;
                this.toolStripObjectNewMatrix.Enabled = true;
                // The menu check and toolbar position 1 follow whether the view's creation mode is
                // the rect-set mode.
                if (this.View.m_itiCreateOption == ItiEnumCreateOption.createRectSet)
                {
                    this.menuObjectNewMatrix.Checked = true;
                    // The numbers are positions in the creation toolbar: 0 text, 1 matrix, 2
                    // check, 3 shape, 4 image, 5 table link, 6 label table. Only the matrix item
                    // is selected with true as the second argument.
                    this.mozToolbar.SelectItem(1, true);
                }
                else
                {
                    this.menuObjectNewMatrix.Checked = false;
                    this.mozToolbar.DeselectItem(1);
                }
            }
            if (noBackground || this.bIsHoldView || this.Document.IsSelectObjectModeForFormulaEdit)
            {
                this.menuObjectNewImage.Enabled = false;
                this.toolStripObjectNewImage.Enabled = false;
                // In the disabled branch only toolbar position 4 is deselected; the menu item's
                // check is not changed here.
                this.mozToolbar.DeselectItem(4);
            }
            else
            {
                this.menuObjectNewImage.Enabled = true;
                this.toolStripObjectNewImage.Enabled = true;
                if (this.View.m_itiCreateOption == ItiEnumCreateOption.createImage)
                {
                    this.menuObjectNewImage.Checked = true;
                    this.mozToolbar.SelectItem(4, false);
                }
                else
                {
                    this.menuObjectNewImage.Checked = false;
                    this.mozToolbar.DeselectItem(4);
                }
            }
            // The recognition tools are only switched off here. Enabling them happens in the shape
            // block further down.
            if (noBackground || this.bIsHoldView || this.Document.IsSelectObjectModeForFormulaEdit)
            {
                this.menuObjectNewRecogRegion.Enabled = false;
                this.toolRibbonEditRecog.Enabled = false;
                this.toolRibbonEditRecog.Checked = false;
            }
            if (noBackground || this.bIsHoldView || this.Document.IsSelectObjectModeForFormulaEdit)
            {
                this.menuObjectNewCheck.Enabled = false;
                this.toolStripObjectNewCheck.Enabled = false;
                this.mozToolbar.DeselectItem(2);
                // Position 3 is handled in this block, since the shape block below changes menus
                // and the shape panel but never touches mozToolbar.
                this.mozToolbar.DeselectItem(3);
            }
            else
            {
                this.menuObjectNewCheck.Enabled = true;
                this.toolStripObjectNewCheck.Enabled = true;
                // Creating a shape is enabled here, and may be changed again in the shape block
                // below.
                this.toolStripObjectNewShape.Enabled = true;
                if (this.View.m_itiCreateOption == ItiEnumCreateOption.createChecker)
                {
                    this.menuObjectNewCheck.Checked = true;
                    this.mozToolbar.SelectItem(2, false);
                }
                else if (this.View.m_itiCreateOption == ItiEnumCreateOption.createShap)
                    this.mozToolbar.SelectItem(3, false);
                else
                {
                    this.menuObjectNewCheck.Checked = false;
                    this.mozToolbar.DeselectItem(2);
                    this.mozToolbar.DeselectItem(3);
                }
            }
            // Only one table per document: once a table link or label table exists, both table
            // creation tools are disabled. Any active table creation mode is dropped back to
            // select, so the toolbar never shows a mode that can't be used.
            bool hasTable = false;
            foreach (ItiDrawObject itiDrawObject in this.Document.m_listObjects)
            {
                if (itiDrawObject is ItiTableLink || itiDrawObject is ItiLabelTable)
                {
                    hasTable = true;
                    break;
                }
                if (itiDrawObject is ItiGroup)
                {
                    foreach (ItiDrawObject member in (itiDrawObject as ItiGroup).m_listGroupObject)
                    {
                        if (member is ItiTableLink || member is ItiLabelTable)
                        {
                            hasTable = true;
                            break;
                        }
                    }
                    // Unlike the other document scans, this one also stops the outer loop once a
                    // table is found inside a group.
                    if (hasTable)
                        break;
                }
            }
            // An empty spread control, with no sheets, also disables table-link creation.
            if (noBackground || hasTable || this.bIsHoldView || this.SpreadMain.Sheets.Count < 1 || this.Document.IsSelectObjectModeForFormulaEdit)
            {
                this.menuObjectNewTableLinker.Enabled = false;
                this.toolStripObjectNewTableLinker.Enabled = false;
                this.mozToolbar.DeselectItem(5);
            }
            else
            {
                this.menuObjectNewTableLinker.Enabled = true;
                this.toolStripObjectNewTableLinker.Enabled = true;
            }
            // The mode is reset after the enabled test and before the check test below, so in the
            // same call the item shows as unchecked and position 5 is deselected.
            if (hasTable && this.View.m_itiCreateOption == ItiEnumCreateOption.createTableLinker)
                this.View.m_itiCreateOption = ItiEnumCreateOption.select;
            if (this.View.m_itiCreateOption == ItiEnumCreateOption.createTableLinker)
            {
                this.menuObjectNewTableLinker.Checked = true;
                this.mozToolbar.SelectItem(5, false);
            }
            else
            {
                this.menuObjectNewTableLinker.Checked = false;
                this.mozToolbar.DeselectItem(5);
            }
            if (noBackground || hasTable || this.bIsHoldView || this.SpreadMain.Sheets.Count < 1 || this.Document.IsSelectObjectModeForFormulaEdit)
            {
                this.menuObjectNewLabelTableLnk.Enabled = false;
                this.toolStripObjectNewLabelTableLnk.Enabled = false;
                this.mozToolbar.DeselectItem(6);
            }
            else
            {
                this.menuObjectNewLabelTableLnk.Enabled = true;
                this.toolStripObjectNewLabelTableLnk.Enabled = true;
            }
            // Same reset as for table links; either kind of existing table cancels the label-table
            // creation mode.
            if (hasTable && this.View.m_itiCreateOption == ItiEnumCreateOption.createLabelTable)
                this.View.m_itiCreateOption = ItiEnumCreateOption.select;
            if (this.View.m_itiCreateOption == ItiEnumCreateOption.createLabelTable)
            {
                this.menuObjectNewLabelTableLnk.Checked = true;
                this.mozToolbar.SelectItem(6, false);
            }
            else
            {
                this.menuObjectNewLabelTableLnk.Checked = false;
                this.mozToolbar.DeselectItem(6);
            }
            // Text creation is not blocked by formula-edit mode, unlike the other creation tools.
            if (noBackground || this.bIsHoldView)
            {
                this.menuObjectNewText.Enabled = false;
                this.toolStripObjectNewText.Enabled = false;
                this.mozToolbar.DeselectItem(0);
            }
            else
            {
                this.menuObjectNewText.Enabled = true;
                this.toolStripObjectNewText.Enabled = true;
                if (this.View.m_itiCreateOption == ItiEnumCreateOption.createText)
                {
                    this.menuObjectNewText.Checked = true;
                    this.mozToolbar.SelectItem(0, false);
                }
                else
                {
                    this.menuObjectNewText.Checked = false;
                    this.mozToolbar.DeselectItem(0);
                }
            }
            if (noBackground || this.bIsHoldView || this.Document.IsSelectObjectModeForFormulaEdit)
            {
                // As with the recognition region, this only disables; the shape block below can
                // enable these items again.
                this.menuObjectRecognizeTable.Enabled = false;
                this.toolRibbonEditAutoTable.Enabled = false;
                this.toolRibbonEditAutoTable.Checked = false;
            }
            // The three branches below overwrite several items set by the creation blocks above,
            // so they must run after them.
            if (noBackground || this.Document.IsSelectObjectModeForFormulaEdit || this.bIsHoldView)
            {
                this.menuObjectNewShape.Enabled = false;
                this.menuObjectNewShape.Checked = false;
                this.toolStripObjectNewShape.Enabled = false;
            }
            else if (this.ForcedEdit_LabelTable != null && this.ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING)
            {
                // While a label table is in forced editing, the creation menu items are off, but
                // the check, image and shape toolbar buttons are on and the matrix toolbar button
                // is off.
                this.menuObjectNewShape.Enabled =
                    this.menuObjectNewCheck.Enabled =
                    this.menuObjectNewImage.Enabled =
                    this.menuObjectNewRecogRegion.Enabled =
                    this.menuObjectNewMatrix.Enabled =
                    this.menuObjectRecognizeTable.Enabled = false;
                this.toolStripObjectNewMatrix.Enabled = false;
                this.toolRibbonEditRecog.Enabled = this.toolRibbonEditAutoTable.Enabled = false;
                this.toolStripObjectNewCheck.Enabled = true;
                this.toolStripObjectNewImage.Enabled = true;
                this.toolStripObjectNewShape.Enabled = true;
                this.m_prpShape.tool_shape_line.Enabled = true;
                this.m_prpShape.tool_shape_rect.Enabled = true;
                this.m_prpShape.tool_shape_ellipse.Enabled = true;
                this.m_prpShape.tool_shape_round.Enabled = true;
                this.m_prpShape.tool_shape_cross.Enabled = true;
                this.m_prpShape.tool_shape_check.Enabled = true;
                this.m_prpShape.tool_shape_diamond.Enabled = true;
                this.m_prpShape.tool_shape_star.Enabled = true;
                this.m_prpShape.tool_shape_heart.Enabled = true;
                // All menu and panel shape checks are cleared first so that at most one stays
                // checked after the switch.
                this.menuObjectShapeNewLine.Checked =
                    this.menuObjectShapeRect.Checked =
                    this.menuObjectShapeRoundRect.Checked =
                    this.menuObjectShapeRound.Checked =
                    this.menuObjectShapeStar.Checked =
                    this.menuObjectShapeDiamond.Checked =
                    this.menuObjectShapeCheck1.Checked =
                    this.menuObjectShapeCheck2.Checked =
                    this.menuObjectShapeHeart.Checked = false;
                this.m_prpShape.tool_shape_line.Checked =
                    this.m_prpShape.tool_shape_round.Checked =
                    this.m_prpShape.tool_shape_ellipse.Checked =
                    this.m_prpShape.tool_shape_rect.Checked =
                    this.m_prpShape.tool_shape_star.Checked =
                    this.m_prpShape.tool_shape_heart.Checked =
                    this.m_prpShape.tool_shape_diamond.Checked =
                    this.m_prpShape.tool_shape_check.Checked =
                    this.m_prpShape.tool_shape_cross.Checked = false;
                // Exactly one shape item, in the menu and on the shape panel, is checked to match
                // the shape being created. Kinds not listed in the switch leave all of them
                // unchecked.
                switch (this.View.CreatingShape)
                {
                    case ItiKindShape.line:
                        this.m_prpShape.tool_shape_line.Checked = this.menuObjectShapeNewLine.Checked = true;
                        break;
                    case ItiKindShape.roundedrectangle:
                        this.m_prpShape.tool_shape_round.Checked = this.menuObjectShapeRoundRect.Checked = true;
                        break;
                    case ItiKindShape.ellipse:
                        this.m_prpShape.tool_shape_ellipse.Checked = this.menuObjectShapeRound.Checked = true;
                        break;
                    case ItiKindShape.rectangle:
                        this.m_prpShape.tool_shape_rect.Checked = this.menuObjectShapeRect.Checked = true;
                        break;
                    case ItiKindShape.star:
                        this.m_prpShape.tool_shape_star.Checked = this.menuObjectShapeStar.Checked = true;
                        break;
                    case ItiKindShape.heart:
                        this.m_prpShape.tool_shape_heart.Checked = this.menuObjectShapeHeart.Checked = true;
                        break;
                    case ItiKindShape.diamond:
                        this.m_prpShape.tool_shape_diamond.Checked = this.menuObjectShapeDiamond.Checked = true;
                        break;
                    case ItiKindShape.check1:
                        this.m_prpShape.tool_shape_check.Checked = this.menuObjectShapeCheck1.Checked = true;
                        break;
                    case ItiKindShape.check2:
                        this.m_prpShape.tool_shape_cross.Checked = this.menuObjectShapeCheck2.Checked = true;
                        break;
                }
            }
            else
            {
                // This normal branch enables all creation menu items, including the recognition
                // items that the earlier blocks only ever disable.
                this.menuObjectNewShape.Enabled =
                    this.menuObjectNewCheck.Enabled =
                    this.menuObjectNewImage.Enabled =
                    this.menuObjectNewRecogRegion.Enabled =
                    this.menuObjectNewMatrix.Enabled =
                    this.menuObjectRecognizeTable.Enabled = true;
                this.toolStripObjectNewCheck.Enabled =
                    this.toolStripObjectNewImage.Enabled =
                    this.toolStripObjectNewMatrix.Enabled = true;
                this.toolRibbonEditRecog.Enabled = this.toolRibbonEditAutoTable.Enabled = true;
                this.toolStripObjectNewShape.Enabled = true;
                this.m_prpShape.tool_shape_line.Enabled = true;
                this.m_prpShape.tool_shape_rect.Enabled = true;
                this.m_prpShape.tool_shape_ellipse.Enabled = true;
                this.m_prpShape.tool_shape_round.Enabled = true;
                this.m_prpShape.tool_shape_cross.Enabled = true;
                this.m_prpShape.tool_shape_check.Enabled = true;
                this.m_prpShape.tool_shape_diamond.Enabled = true;
                this.m_prpShape.tool_shape_star.Enabled = true;
                this.m_prpShape.tool_shape_heart.Enabled = true;
                this.menuObjectShapeNewLine.Checked =
                    this.menuObjectShapeRect.Checked =
                    this.menuObjectShapeRoundRect.Checked =
                    this.menuObjectShapeRound.Checked =
                    this.menuObjectShapeStar.Checked =
                    this.menuObjectShapeDiamond.Checked =
                    this.menuObjectShapeCheck1.Checked =
                    this.menuObjectShapeCheck2.Checked =
                    this.menuObjectShapeHeart.Checked = false;
                // The clearing and the switch below repeat the editing branch, with the same
                // shape-to-item pairs.
                this.m_prpShape.tool_shape_line.Checked =
                    this.m_prpShape.tool_shape_round.Checked =
                    this.m_prpShape.tool_shape_ellipse.Checked =
                    this.m_prpShape.tool_shape_rect.Checked =
                    this.m_prpShape.tool_shape_star.Checked =
                    this.m_prpShape.tool_shape_heart.Checked =
                    this.m_prpShape.tool_shape_diamond.Checked =
                    this.m_prpShape.tool_shape_check.Checked =
                    this.m_prpShape.tool_shape_cross.Checked = false;
                switch (this.View.CreatingShape)
                {
                    case ItiKindShape.line:
                        this.m_prpShape.tool_shape_line.Checked = this.menuObjectShapeNewLine.Checked = true;
                        break;
                    case ItiKindShape.roundedrectangle:
                        this.m_prpShape.tool_shape_round.Checked = this.menuObjectShapeRoundRect.Checked = true;
                        break;
                    case ItiKindShape.ellipse:
                        this.m_prpShape.tool_shape_ellipse.Checked = this.menuObjectShapeRound.Checked = true;
                        break;
                    case ItiKindShape.rectangle:
                        this.m_prpShape.tool_shape_rect.Checked = this.menuObjectShapeRect.Checked = true;
                        break;
                    case ItiKindShape.star:
                        this.m_prpShape.tool_shape_star.Checked = this.menuObjectShapeStar.Checked = true;
                        break;
                    case ItiKindShape.heart:
                        this.m_prpShape.tool_shape_heart.Checked = this.menuObjectShapeHeart.Checked = true;
                        break;
                    case ItiKindShape.diamond:
                        this.m_prpShape.tool_shape_diamond.Checked = this.menuObjectShapeDiamond.Checked = true;
                        break;
                    case ItiKindShape.check1:
                        this.m_prpShape.tool_shape_check.Checked = this.menuObjectShapeCheck1.Checked = true;
                        break;
                    case ItiKindShape.check2:
                        this.m_prpShape.tool_shape_cross.Checked = this.menuObjectShapeCheck2.Checked = true;
                        break;
                }
            }
            // Changing the stacking order needs exactly one selected object, no preview panel, and
            // no label table being edited.
            bool labelTableEditing = this.ForcedEdit_LabelTable != null && this.ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING;
            // All four stacking-order items share one condition, so two selected objects disable
            // them all.
            this.menuObjectOrderBack.Enabled = this.View.ObjectCount == 1 && !ItiApp.IsPreviewObjectPanel && !labelTableEditing;
            this.menuObjectOrderBottom.Enabled = this.View.ObjectCount == 1 && !ItiApp.IsPreviewObjectPanel && !labelTableEditing;
            this.menuObjectOrderFront.Enabled = this.View.ObjectCount == 1 && !ItiApp.IsPreviewObjectPanel && !labelTableEditing;
            this.menuObjectOrderTop.Enabled = this.View.ObjectCount == 1 && !ItiApp.IsPreviewObjectPanel && !labelTableEditing;
            // The object-property check follows the first panel of splitContainerView being shown.
            this.menuViewObjectProperty.Checked = !this.splitContainerView.Panel1Collapsed;
            // Rotate starts disabled on every call and is only enabled in the branch below.
            this.menuObjectRotateImage.Enabled = false;
            if (!noBackground && !ItiApp.IsPreviewObjectPanel)
            {
                bool rotatable = false;
                foreach (ItiDrawObject itiDrawObject in this.View.SelctedObjectAll)
                {
                    // Rotating is offered when the selection holds a shape, a check, or a text
                    // rect that is not a preview rect, and also holds at least one unlocked object
                    // and at least one object outside a group. These three can be satisfied by
                    // different objects.
                    // An image, which the rotate-image items turn, is offered too.
                    if (itiDrawObject is ItiShape || itiDrawObject is ItiRect && !(itiDrawObject as ItiRect).m_bIsPreviewRect || itiDrawObject is ItiCheck || itiDrawObject is ItiImage)
                    {
                        rotatable = true;
                        break;
                    }
                }
                bool hasUnlocked = false;
                foreach (ItiDrawObject itiDrawObject in this.View.SelctedObjectAll)
                {
                    if (!itiDrawObject.SetLockRegion)
                    {
                        hasUnlocked = true;
                        break;
                    }
                }
                bool hasUngrouped = false;
                foreach (ItiDrawObject itiDrawObject in this.View.SelctedObjectAll)
                {
                    if (!itiDrawObject.m_bIsGroupMember)
                    {
                        hasUngrouped = true;
                        break;
                    }
                }
                // For [locked shape outside any group, unlocked rect inside a group], the shape
                // makes rotatable and hasUngrouped true and the rect makes hasUnlocked true, so
                // rotate is enabled.
                this.menuObjectRotateImage.Enabled = rotatable && hasUnlocked && hasUngrouped;
            }
            if (noBackground)
            {
                this.menuObjectSelectObject.Enabled = false;
                this.menuObjectSelectObject.Checked = false;
                this.toolStripObjectSelectObject.Enabled = false;
                this.toolStripObjectSelectObject.ribbonButton.Checked = false;
            }
            else
            {
                this.menuObjectSelectObject.Enabled = true;
                this.toolStripObjectSelectObject.Enabled = true;
                // Select-object is checked only in select mode, on both the menu and the ribbon
                // button.
                if (this.View.m_itiCreateOption == ItiEnumCreateOption.select)
                {
                    this.menuObjectSelectObject.Checked = true;
                    this.toolStripObjectSelectObject.ribbonButton.Checked = true;
                }
                else
                {
                    this.menuObjectSelectObject.Checked = false;
                    this.toolStripObjectSelectObject.ribbonButton.Checked = false;
                }
            }
            if (noBackground)
                this.menuObjectTransparency.Enabled = false;
            else if (this.View.ObjectCount < 1 || ItiApp.IsPreviewObjectPanel)
                this.menuObjectTransparency.Enabled = false;
            else
            {
                bool hasFillable = false;
                bool isTransparent = false;
                // The loop stops at the first fillable object with no back color, not at the first
                // fillable one. For [filled rect, image with no back color], the rect is passed
                // over and the image makes the item checked.
                foreach (ItiDrawObject itiDrawObject in this.View.SelctedObjectAll)
                {
                    // Transparency applies only to fillable kinds; label tables count only when
                    // they have rects. Checked when the first fillable object found has no back
                    // color. The item keeps its previous state when nothing fillable is selected.
                    if (itiDrawObject is ItiRect || itiDrawObject is ItiCheck || itiDrawObject is ItiImage || itiDrawObject is ItiTableLink || itiDrawObject is ItiRectSet || itiDrawObject is ItiLabelTable && ((ItiLabelTable)itiDrawObject).m_listRects.Count > 0)
                    {
                        hasFillable = true;
                        if (itiDrawObject.IsNoBackColor)
                        {
                            isTransparent = true;
                            isTransparent &= !ItiApp.IsPreviewObjectPanel;
                            break;
                        }
                    }
                }
                if (hasFillable)
                {
                    this.menuObjectTransparency.Enabled = true;
                    this.menuObjectTransparency.Checked = isTransparent;
                }
            }
            if (noBackground)
                this.menuViewDeleteAllGuide.Enabled = false;
            else
                this.menuViewDeleteAllGuide.Enabled = this.Document.m_listHGuide.Count > 0 || this.Document.m_listVGuide.Count > 0;
            if (noBackground)
            {
                this.menuViewGrid.Enabled = this.menuViewGrid.Checked = false;
                this.ToolViewGrid.Enabled = this.ToolViewGrid.ribbonButton.Checked = false;
            }
            else
            {
                this.menuViewGrid.Enabled = true;
                this.ToolViewGrid.Enabled = true;
                this.menuViewGrid.Checked = this.Document.m_bIsGridOn;
                this.ToolViewGrid.ribbonButton.Checked = this.Document.m_bIsGridOn;
            }
            if (noBackground)
            {
                this.menuViewGrideSnap.Enabled = this.menuViewGrideSnap.Checked = false;
            }
            else
            {
                this.menuViewGrideSnap.Enabled = true;
                this.menuViewGrideSnap.Checked = this.Document.m_bIsSnapeToGrid;
            }
            if (noBackground)
                this.menuViewGrideSnapDirection.Enabled = false;
            else
            {
                this.menuViewGrideSnapDirection.Enabled = true;
                // Exactly one snap direction is checked when the document's value is one of these
                // four; any other value leaves all four unchecked.
                this.menuViewGrideSnapDirectionLeftBottom.Checked = this.Document.m_itiGridSnapDirect == ItiGridSnapDirection.LeftBottom;
                this.menuViewGrideSnapDirectionRightBottom.Checked = this.Document.m_itiGridSnapDirect == ItiGridSnapDirection.RightBottom;
                this.menuViewGrideSnapDirectionLeftTop.Checked = this.Document.m_itiGridSnapDirect == ItiGridSnapDirection.LeftTop;
                this.menuViewGrideSnapDirectionRightTop.Checked = this.Document.m_itiGridSnapDirect == ItiGridSnapDirection.RightTop;
            }
            // The guide check copies m_bIsGuideOn even without a background, while the item itself
            // is disabled.
            this.menuViewGuide.Enabled = !noBackground;
            this.menuViewGuide.Checked = this.Document.m_bIsGuideOn;
            // These depend on guides existing, but the guide-snap block just below sets snap's
            // Enabled again using only the background test.
            this.menuViewLockGuide.Enabled =
                this.menuViewGuideSnap.Enabled = !noBackground && (this.Document.m_listHGuide.Count > 0 || this.Document.m_listVGuide.Count > 0);
            // The lock-guide check follows m_bLockGuid whether or not the item is enabled.
            this.menuViewLockGuide.Checked = this.Document.m_bLockGuid;
            if (noBackground)
            {
                this.menuViewGuideSnap.Enabled = this.menuViewGuideSnap.Checked = false;
            }
            else
            {
                this.menuViewGuideSnap.Enabled = true;
                this.menuViewGuideSnap.Checked = this.Document.m_bIsSnapeToGuide;
            }
            if (noBackground)
                this.menuViewNewGuide.Enabled = false;
            else
                this.menuViewNewGuide.Enabled = true;
            if (noBackground)
            {
                this.menuViewRuler.Enabled = false;
                this.ToolViewRuler.Enabled = false;
            }
            else
            {
                this.menuViewRuler.Enabled = true;
                this.ToolViewRuler.Enabled = true;
                this.menuViewRuler.Checked = this.Document.m_bIsRulerOn;
                this.ToolViewRuler.ribbonButton.Checked = this.Document.m_bIsRulerOn;
            }
            // The table tools need exactly one sheet loaded in the spread control and a sheet
            // attached to the document table.
            if (this.SpreadMain.Sheets.Count != 1)
            {
                // With zero or several sheets every table command is off, including field view and
                // the print items.
                this.ToolTableZoom.Enabled = false;
                this.ToolTableTrackerBar.Enabled = false;
                this.ToolTableZoomIn.Enabled = false;
                this.ToolTableZoomOut.Enabled = false;
                this.ToolTableSave.Enabled = false;
                this.menuTableSave.Enabled = false;
                this.ToolTableAutoSize.Enabled = false;
                this.menuTableAutoSize.Enabled = false;
                this.ToolTableSize.Enabled = false;
                this.menuTableSize.Enabled = false;
                this.menuTableUseSeperator.Enabled = false;
                this.menuTableZoomOut.Enabled = false;
                this.menuTableZoomIn.Enabled = false;
                this.menuTableInit.Enabled = false;
                this.menuTableMovingDirection.Enabled = false;
                this.menuTablePrint.Enabled = false;
                this.menuTablePrintPreview.Enabled = false;
                this.menuTableSetUpPrint.Enabled = false;
                this.menuTableViewField.Enabled = false;
            }
            else
            {
                // hasSheet needs the document, its m_itiTable and that table's m_sheet; the sheet
                // count alone does not enable the table tools.
                bool hasSheet = this.Document != null && this.Document.m_itiTable != null && this.Document.m_itiTable.m_sheet != null;
                this.ToolTableZoom.Enabled = hasSheet;
                this.ToolTableTrackerBar.Enabled = hasSheet;
                this.ToolTableZoomOut.Enabled = hasSheet;
                this.ToolTableZoomIn.Enabled = hasSheet;
                this.menuTableSave.Enabled = hasSheet;
                this.ToolTableSave.Enabled = hasSheet;
                this.ToolTableAutoSize.Enabled = hasSheet;
                this.menuTableAutoSize.Enabled = hasSheet;
                this.ToolTableSize.Enabled = hasSheet;
                this.menuTableSize.Enabled = hasSheet;
                // The zoom list index runs from 0 to Length-1. Zoom out needs room toward the end
                // of the list, zoom in needs room toward index 0.
                this.menuTableZoomOut.Enabled = hasSheet && ItiTableView.m_nIdxZoomTable < ItiTableView.m_nlistZoomTable.Length - 1;
                this.menuTableZoomIn.Enabled = hasSheet && ItiTableView.m_nIdxZoomTable > 0;
                this.menuTableInit.Enabled = hasSheet;
                this.menuTableMovingDirection.Enabled = hasSheet;
                // These read m_itiTable only when the document has a table.
                this.menuTableMovingDirectionLeft.Checked = this.Document.m_itiTable?.m_enterAction == ItiTableEnterAction.left;
                this.menuTableMovingDirectionDown.Checked = this.Document.m_itiTable?.m_enterAction == ItiTableEnterAction.down;
                this.menuTableMovingDirectionRight.Checked = this.Document.m_itiTable?.m_enterAction == ItiTableEnterAction.right;
                this.menuTableMovingDirectionUp.Checked = this.Document.m_itiTable?.m_enterAction == ItiTableEnterAction.up;
                this.menuTablePrint.Enabled = hasSheet;
                this.menuTablePrintPreview.Enabled = hasSheet;
                this.menuTableSetUpPrint.Enabled = hasSheet;
                this.menuTableUseSeperator.Enabled = hasSheet;
                // The && ensures m_itiTable is only read when hasSheet has already shown it is not
                // null.
                this.menuTableUseSeperator.Checked = hasSheet && this.Document.m_itiTable.m_bSetSeperator;
                // Field view needs only a table, not its sheet, so it can be enabled while the
                // other table tools are off.
                if (this.SpreadMain.Sheets.Count != 1 || this.Document == null || this.Document.m_itiTable == null)
                    this.menuTableViewField.Enabled = false;
                else
                {
                    this.menuTableViewField.Enabled = true;
                    this.menuTableViewField.Checked = this.Document.m_itiTable.m_bSetHeader;
                }
            }
            // Object-view-only is checked when the second panel of ContainerAll is collapsed; both
            // is checked when neither panel is collapsed.
            this.menuWindowObjectView.Checked = this.ContainerAll.Panel2Collapsed;
            this.menuWindowBoth.Checked = !this.splitContainerView.Panel1Collapsed && !this.ContainerAll.Panel2Collapsed;
            // A minimum size of 18 for the view panel, with the table window chosen, is taken as
            // table-only layout, and the splitter is moved to 18.
            if (this.menuWindowTable.Checked && this.splitContainerView.Panel1MinSize == 18)
                this.ContainerAll.SplitterDistance = 18;
            // A splitter at or below the first panel's minimum size means the table view takes the
            // whole window.
            if (this.ContainerAll.SplitterDistance <= this.ContainerAll.Panel1MinSize && !this.menuWindowObjectView.Checked)
            {
                this.menuWindowTable.Checked = true;
                this.menuWindowBoth.Checked = false;
            }
            else
                this.menuWindowTable.Checked = false;
            // Delete is also available when guides are selected, even when no objects are.
            if (!this.menuEditDelete.Enabled)
                this.menuEditDelete.Enabled = this.View.m_listSelectedHGuide.Count != 0 || this.View.m_listSelectedVGuide.Count != 0;
            // The toolbar and status-bar checks show the values stored in ItiRegistry.AutoValue,
            // not whether those bars are visible now.
            this.menuViewMainToolbar.Checked = ItiRegistry.AutoValue.IsMainTBar;
            this.menuViewEditToolbar.Checked = ItiRegistry.AutoValue.IsEditTBar;
            this.menuViewObjectToolbar.Checked = ItiRegistry.AutoValue.IsObjectTBar;
            this.menuViewCreateShapeToolbar.Checked = ItiRegistry.AutoValue.IsCreateShapeTBar;
            this.menuViewArrangeToolbar.Checked = ItiRegistry.AutoValue.IsArrangeTBar;
            this.menuViewControlToolbar.Checked = ItiRegistry.AutoValue.IsControlTBar;
            this.menuViewStatusBar.Checked = ItiRegistry.AutoValue.IsStatusBar;
            // The dialogs refresh only when open and visible, after the find and replace items
            // have been set for this call.
            if (this.finddlg != null && this.finddlg.Visible)
                this.finddlg.UpdateControls();
            if (this.replacedlg != null && this.replacedlg.Visible)
                this.replacedlg.UpdateControls();
            // The status bar is refreshed on every call that passes the guards.
            this.UpdateStatusBar();
            // Without a background, object creation is not possible, so the view returns to select
            // mode with the default cursor.
            if (noBackground)
            {
                // Every creation item was already deselected above when there is no background, so
                // this reset matches what the toolbar shows.
                this.View.m_itiCreateOption = ItiEnumCreateOption.select;
                this.Workspace.Cursor = Cursors.Default;
            }
            // Custom and print-all printing are only offered when more than one document is open.
            if (this._iti6document.DocumentCount > 1)
            {
                this.menuFilePrintCustom.Enabled = true;
                this.menuFilePrintAll.Enabled = true;
            }
            else
            {
                this.menuFilePrintCustom.Enabled = false;
                this.menuFilePrintAll.Enabled = false;
            }
            // Always-on-top is checked from the stored ShowAtTop value.
            this.menuWindowAtTop.Checked = ItiRegistry.AutoValue.ShowAtTop;
            }
            finally
            {
                // Runs on normal exit and on any exception, so the next call is not stopped by the
                // re-entry guard.
                this._UpdateToolStripIsRunning = false;
            }
        }
    }
}
