/*
 * Double-click handling and hit-testing for the drawing view. A double-click that lands where it
 * started either selects the object under the first click and opens text formatting for a text
 * rectangle, or creates a new object of the pending creation kind on empty space. When a label
 * table is being edited, a new text rectangle is clipped to the current cell and registered in
 * that table's cell lists. The hit-tests build each object's rotated path in document units around
 * the origin: a point test maps the point into that frame, and the rubber-band test moves the path
 * onto the object's center. GetObjectOnPoint walks candidate lists from last to first, and the
 * first hit wins.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Evsavo.Objects;
using System.Data.Common;
using Evsavo.Properties;
using System.Xml.Linq;

namespace Evsavo
{
    partial class ItiObjectView : IDisposable
    {
        /// <summary>
        /// Clips the first selected object to the label table's forced cell, or drops it if it lies
        /// outside. Requires a non-empty selection and a non-null ForcedEdit_LabelTable. Returns
        /// false after removing the object from the document and clearing the selection and
        /// property panel. Returns true once the object is registered in one of the table's NewCell
        /// lists.
        /// </summary>
        bool ProcessRectObjInCellEditing()
        {
            var labelTable = ItiApp.MainFrame.ForcedEdit_LabelTable;
            float hMargin = labelTable.m_hMargin;
            float vMargin = labelTable.m_vMargin;
            float cellWidth, cellHeight;
            // Cell size is the table size less the margins between cells, shared evenly. For
            // example, a width of 100, an hMargin of 4 and 3 columns give (100 - 4*2)/3 ≈ 30.67.
            cellWidth = (labelTable.Size.Width - hMargin * (labelTable.m_nNumColumns - 1)) / labelTable.m_nNumColumns;
            cellHeight = (labelTable.Size.Height - vMargin * (labelTable.m_nNumRows - 1)) / labelTable.m_nNumRows;
            // The cell origin steps by cell size plus margin per index. With the numbers above and
            // ForcedColIdx 2, Left moves by (30.67 + 4) * 2 ≈ 69.33.
            RectangleF rtCurCell = new RectangleF(labelTable.Region.Left + (cellWidth + hMargin) * labelTable.ForcedColIdx, labelTable.Region.Top + (cellHeight + vMargin) * labelTable.ForcedRowIdx, cellWidth, cellHeight);
            // With no overlap there is nothing to clip to, so the new object is discarded rather
            // than left outside every cell.
            if (!rtCurCell.IntersectsWith(_selected_objects[0].Region))
            {
                Document.m_listObjects.Remove(_selected_objects[0]);
                ClearSelectObjectList(ItiApp.MainFrame.Workspace, true);
                ItiApp.MainFrame.ClearProperty();
                ItiApp.MainFrame.Workspace.Invalidate();
                return false;
            }

            // rtCurCell becomes the overlap of cell and object, so the object is shrunk to fit the
            // cell; Region is assigned only when the overlap differs.
            rtCurCell.Intersect(_selected_objects[0].Region);
            if (rtCurCell != _selected_objects[0].Region)
            {
                _selected_objects[0].Region = rtCurCell;
            }
            // The kind is tested in this order and only the first match is registered.
            // GetObjectOnPoint later searches the same four lists while the table is being edited.
            if (_selected_objects[0] is ItiRect)
            {
                ((ItiRect)(_selected_objects[0])).IsInLabelTable = true;
                ItiApp.MainFrame.ForcedEdit_LabelTable.NewCellRects.Add(_selected_objects[0] as ItiRect);
            }
            else if (_selected_objects[0] is ItiCheck)
            {
                ((ItiCheck)(_selected_objects[0])).IsInLabelTable = true;
                ItiApp.MainFrame.ForcedEdit_LabelTable.NewCellChecks.Add(_selected_objects[0] as ItiCheck);
            }
            else if (_selected_objects[0] is ItiImage)
            {
                ((ItiImage)(_selected_objects[0])).IsInLabelTable = true;
                ItiApp.MainFrame.ForcedEdit_LabelTable.NewCellImages.Add(_selected_objects[0] as ItiImage);
            }
            else if (_selected_objects[0] is ItiShape)
            {
                ((ItiShape)(_selected_objects[0])).IsInLabelTable = true;
                ItiApp.MainFrame.ForcedEdit_LabelTable.NewCellShapes.Add(_selected_objects[0] as ItiShape);
            }
            return true;
        }

        /// <summary>
        /// Handles a double-click on the workspace. It first rejects a zero zoom, formula-object
        /// selection mode, a pointer that moved, or a selection-started double-click on a non-text
        /// object. Then it either edits the text of the clicked rectangle or creates a new object
        /// where the button went down. The hit point is ptFirstClick, not the event location.
        /// </summary>
        public void On_MouseDblClick(object sender, MouseEventArgs e)
        {
            // The zoom is a divisor in the handle-margin math below, so a zero or negative zoom
            // stops all handling.
            if (ItiApp.MainFrame.Document.m_fZoom <= 0)
            {
                return;
            }

            if (Document.IsSelectObjectModeForFormulaEdit)
                return;

            // The event location is converted into the same document units as ptDoubleClick, in
            // points or logical pixels depending on DisplaySystemPixelUnit.
            PointF ptLBtnUp;
            if (!ItiDocument.DisplaySystemPixelUnit)
            {
                ptLBtnUp = ConvertToUnitPoint(e.Location);
            }
            else
            {
                ptLBtnUp = ConvertToLogicPixel(e.Location);
            }

            // Document coordinates have their origin at the center of the background image, so
            // half its size is subtracted before comparing.
            ptLBtnUp.X -= Document.BackgroundImage.Width / 2;
            ptLBtnUp.Y -= Document.BackgroundImage.Height / 2;
            //double click down, mouse up, move mouse and double click up, ignore the double click.
            if (ptDoubleClick != ptLBtnUp)
            {
                // The pointer moved between the down and up of the double-click, so the gesture is
                // dropped and only a repaint is requested.
                ItiApp.MainFrame.Workspace.Invalidate();
                return;
            }

            //double click to edit text.
            if (bDoubleClickBySelect)
            {
                // When the double-click came from selecting, it goes on only for a text rectangle
                // as first selection. Any other object, or an empty selection, clears the flag and
                // ends here.
                if (ObjectCount > 0)
                {
                    if (!(_selected_objects[0] is ItiRect))
                    {
                        //group or rotated group is double clicked.
                        bDoubleClickBySelect = false;
                        return;
                    }
                }
                else
                {
                    //empty, ignore it.
                    bDoubleClickBySelect = false;
                    return;
                }
            }

            // In text-creation mode, a pending selected object is removed from the document and
            // the mode falls back to select. This is skipped while a label table is force-edited,
            // where the object belongs to a cell.
            if (m_itiCreateOption == ItiEnumCreateOption.createText)
            {
                if (ObjectCount > 0 && ItiApp.MainFrame.ForcedEdit_LabelTable == null)
                {
                    m_itiCreateOption = ItiEnumCreateOption.select;
                    Document.m_listObjects.Remove(_selected_objects[0]);
                    ClearSelectObjectList(sender, true);
                    ItiApp.MainFrame.ClearProperty();
                }
            }

            // The current selection takes priority over hit-testing. rtClick is a 1x1 probe at the
            // first click, used later for the text-rectangle margin test.
            ItiDrawObject objClick = null;
            RectangleF rtClick = new RectangleF(ptFirstClick, new SizeF(1, 1));
            Cursor shcCursor = null;
            if (ObjectCount > 0)
            {
                objClick = _selected_objects[0];
            }

            bool bWarp = false;
            // With nothing selected, the object whose body holds the point is looked for first,
            // with no descent into groups or tables. Failing that, any object whose resize handle
            // is under the point is taken, scanning from the last object in the list.
            if (objClick == null)
            {
                objClick = GetObjectOnPoint(ptFirstClick, sender, false, false, true);
                if (objClick == null)
                {
                    //did not find the object that contains the point, try again to find the handle.
                    for (int i = Document.m_listObjects.Count - 1; i >= 0; i--)
                    {
                        if (Document.m_listObjects[i].IsMouseOnHandle(ptFirstClick, ref shcCursor) != ItiEnumResize.not_found)
                        {
                            objClick = Document.m_listObjects[i];
                            break;
                        }
                    }
                }
            }

            // Empty space with no modifier key held means create. With a modifier held, the
            // else-if below simply returns.
            if (objClick == null && Control.ModifierKeys == Keys.None)
            {
                RectangleF rtObj = new RectangleF();
                // A new object copies the size of the last object when the document holds more
                // than one, otherwise the size saved in the registry.
                if (Document.m_listObjects.Count > 1)
                {
                    rtObj.Size = Document.m_listObjects[Document.m_listObjects.Count - 1].Region.Size;
                }
                else
                {
                    rtObj.Size = ItiRegistry.AutoValue.LastObjectSize;
                }

                // The creation kind pending before the double-click decides what to make; plain
                // selection creates nothing.
                if (enumprecreate == ItiEnumCreateOption.select)
                {
                    return;
                }
                else
                {
                    ItiDrawObject itiobj = null;
                    // The new object is placed at the button-down point, and only text creation
                    // sets bWarp so the format box opens afterwards.
                    rtObj.Location = m_ptLBtnDown;
                    switch (enumprecreate)
                    {
                        case ItiEnumCreateOption.createText:
                            itiobj = new ItiRect(Document);
                            bWarp = true;
                            break;
                        case ItiEnumCreateOption.createImage:
                            itiobj = new ItiImage(Document);
                            break;
                        case ItiEnumCreateOption.createChecker:
                            itiobj = new ItiCheck(Document);
                            break;
                        case ItiEnumCreateOption.createShap:
                            itiobj = new ItiShape(Document);
                            ItiShape shape = itiobj as ItiShape;
                            shape.m_shape = (ItiKindShape)ItiRegistry.AutoValue.ItiShapeNType;
                            shape.m_nNumberOfBorn = ItiRegistry.AutoValue.ItiShapeNumOfBorn;
                            shape.m_nRoundedSize = ItiRegistry.AutoValue.ItiShapeRoundedSize;
                            shape.Curl = ItiRegistry.AutoValue.ItiShapeAngle;
                            shape.m_bEdged = ItiRegistry.AutoValue.ItiShapeIsEdged;
                            shape.m_colorPen = ItiRegistry.AutoValue.ItiShapePenColor;
                            shape.m_fPenWidth = ItiRegistry.AutoValue.ItiShapeFPenWidth;
                            shape.m_bDashLine = ItiRegistry.AutoValue.ItiShapeIsDashLine;
                            shape.m_fDash1 = ItiRegistry.AutoValue.ItiShapeFDash1;
                            shape.m_fDash2 = ItiRegistry.AutoValue.ItiShapeFDash2;
                            shape.m_bFilled = ItiRegistry.AutoValue.ItiShapeIsFilled;
                            shape.m_colorBrush = ItiRegistry.AutoValue.ItiShapeBrushColor;
                            shape.m_nFillPattern = ItiRegistry.AutoValue.ItiShapeNFillPattern;
                            shape.m_nLineStyleBegin = ItiRegistry.AutoValue.ItiShapeLineStyleBegin;
                            shape.m_nLineStyleEnd = ItiRegistry.AutoValue.ItiShapeLineStyleEnd;
                            shape.m_fSizeBeginPt = ItiRegistry.AutoValue.ItiShapeSizeBeginPt;
                            shape.m_fSizeEndPt = ItiRegistry.AutoValue.ItiShapeSizeEndPt;
                            break;
                        default:
                            return;
                    }

                    // Sizes under 9 in either direction cancel creation. A line is the one
                    // exception: it survives when only one of its two extents is short, so a flat
                    // horizontal or vertical line of width 40 and height 0 is kept, while a 5 by 5
                    // line is not.
                    if (Math.Abs(rtObj.Width) < 9 || Math.Abs(rtObj.Height) < 9)
                    {
                        // Every cancel path returns the tool to select mode and refreshes the
                        // toolbar so the UI matches.
                        if (enumprecreate == ItiEnumCreateOption.createShap)
                        {
                            ItiShape shape = itiobj as ItiShape;
                            //如果是没多大意义的線
                            if (shape.m_shape != ItiKindShape.line ||
                                ((shape.m_shape == ItiKindShape.line) &&
                                (Math.Abs(rtObj.Width) < 9 && Math.Abs(rtObj.Height) < 9)))
                            { //smallest pencil is -8.
                                m_itiCreateOption = ItiEnumCreateOption.select;
                                ItiApp.MainFrame.UpdateToolStrip();
                                return;
                            }
                        }
                        else
                        {//在RTF字段上畫出來的圖型，高或宽為一點時，牆壁字標誌梯星狀為沒有作用。
                            m_itiCreateOption = ItiEnumCreateOption.select;
                            ItiApp.MainFrame.UpdateToolStrip();
                            return;
                        }
                    }

                    // The limit counts objects through GetObjectsCount, including the one being
                    // added. With 2000 already present, 2001 > 2000 is refused; with 1999, the new
                    // one is allowed.
                    if (ItiDocument.GetObjectsCount(Document.m_listObjects) + 1 > 2000)
                    {
                        MessageBox.Show(Resources.ErrorOverloadObject, Application.ProductName);
                        return;
                    }

                    // The new object becomes the only selection and is appended to the document
                    // list, which puts it last, where later hit scans look first.
                    itiobj.Region = rtObj;
                    itiobj.SetSelection = true;
                    ClearSelectObjectList(sender, true);
                    ItiApp.MainFrame.ClearProperty();
                    _selected_objects.Add(itiobj);
                    Document.m_listObjects.Add(itiobj);

                    // A text rectangle created while a label table is in EDITING state loses its
                    // fixed character count and is clipped into the current cell.
                    if ((_selected_objects[0] is ItiRect) && (ItiApp.MainFrame.ForcedEdit_LabelTable != null) && (ItiApp.MainFrame.ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING))
                    {
                        ((ItiRect)_selected_objects[0]).IsFixCharNum = false;
                        if (!ProcessRectObjInCellEditing())
                        {
                            // The object was discarded because it lay outside the cell, so the
                            // stored button-down point is reset to (-1, -1).
                            m_ptLBtnDown = new Point(-1, -1);
                            return;
                        }
                    }

                    // The creation mode is restored to the pending kind so another object of the
                    // same kind can follow. The document is then marked modified and the toolbar,
                    // view and property panel are refreshed.
                    m_itiCreateOption = enumprecreate;
                    ItiApp.MainFrame._iti6document.IsModified = true;
                    ItiApp.MainFrame.UpdateToolStrip();
                    ItiApp.MainFrame.Workspace.Invalidate();
                    ItiApp.MainFrame.ShowProperty();
                    if (bWarp)
                    {
                        ItiApp.MainFrame.ShowItiFormatBox(_selected_objects[0] as ItiRect);
                    }
                }
                return;
            }
            else if (objClick == null)
            {
                return;
            }

            // An unselected hit object becomes the sole selection and its properties are shown.
            if (objClick.SetSelection == false)
            {
                ClearSelectObjectList(sender, true);
                objClick.SetSelection = true;
                _selected_objects.Add(objClick);
                ItiApp.MainFrame.ShowProperty();
                ItiApp.MainFrame.Workspace.Invalidate();
            }

            // A text rectangle is selected again on its own, then checked for where the click fell
            // relative to its border.
            if (objClick is ItiRect)
            {
                ItiRect objRect = objClick as ItiRect;

                ClearSelectObjectList(sender, true);
                objRect.SetSelection = true;
                _selected_objects.Add(objRect);
                // The margin is 6 screen units converted to document units. At zoom 2 it is 3, so
                // the region is inflated by 3 on each side.
                float rad = 6 / ItiApp.MainFrame.Document.m_fZoom;
                RectangleF rt;
                {
                    rt = objRect.Region;
                    rt.Inflate(rad, rad);
                    // A click in the ring between the region and its inflated copy is taken as a
                    // border or handle click and does not start text input. A click inside the
                    // region, or one outside the ring altogether, falls through to text editing.
                    if (rt.IntersectsWith(rtClick))
                    {
                        if (objRect.Region.IntersectsWith(rtClick) == false)
                        {
                            return;
                        }
                    }
                }

                // This flag puts the rectangle into text-input state, and the format box is then
                // opened for it.
                objRect.m_bInputTextStatus = true;
                ItiApp.MainFrame.ShowItiFormatBox(objRect);
            }
        }

        /// <summary>
        /// Rubber-band test: true when the object overlaps rtLastSelect. An unfilled, non-line
        /// shape that wholly encloses the rectangle does not count. The object's area is its
        /// rotated path placed at its center when it can rotate, otherwise its region with each
        /// side at least 1.
        /// </summary>
        bool ContainObjectWithinRegion(ItiDrawObject itiObj)
        {
            Region regionObj = null;
            Region tempRegionObj = null;
            GraphicsPath grpObj = null;
            Matrix mtxObj;
            // As a result, a false positive "hit" is generated when the object you are testing for collision with a rectangle overlaps 
            //by more than a pixel or two any other object that is included in the rectangle, even if the rectangle covers only part of the object.
            //using a thinner rectangle (subtruct 1), can skip the false hit.
            //above matter is the result of fixing the length of equal side of right triangle with 10.
            if (itiObj.CanRotate)
            {
                // GetItiRotatePath returns a path rotated around the origin, and the translation
                // by Center places it in document coordinates.
                GetItiRotatePath(itiObj, ref grpObj);
                //transform the path of x.
                mtxObj = new Matrix();
                mtxObj.Translate(itiObj.Center.X, itiObj.Center.Y, MatrixOrder.Append);
                grpObj.Transform(mtxObj);
                regionObj = new Region(grpObj);
                tempRegionObj = new Region(grpObj);
            }
            else
            {
                // Sides under 1 are raised to 1 so a zero-width or zero-height object still has
                // area for the region arithmetic.
                RectangleF rtX = new RectangleF(itiObj.Region.Location, new SizeF(itiObj.Region.Size.Width < 1 ? 1 : itiObj.Region.Size.Width,
                    itiObj.Region.Size.Height < 1 ? 1 : itiObj.Region.Size.Height));
                regionObj = new Region(rtX);
                tempRegionObj = new Region(rtX);
            }

            // A hollow shape is hit only through its outline. A selection rectangle sitting inside
            // its empty interior must not select it.
            if (itiObj is ItiShape)
            {
                bool bIn = true, bOut = false;
                ItiShape objShape = itiObj as ItiShape;
                if (objShape.m_shape != ItiKindShape.line && objShape.m_bFilled == false)
                {
                    //for the final effect, check whether objects are inside the rectangle test rectangle, or intersecting it. 
                    //This has the result of hitting all objects you touch or cover with the rectangle test, 
                    //and it returns true even for an object you test with a rectangle of no size 
                    //if it is on an edge or vertex of the object's boundary.
                    objShape.GetItiShapePen(false);
                    // The four corners of the selection rectangle are probed; the top-left one is
                    // shifted left by half the pen width.
                    PointF[] pts = new PointF[] { 
                        new PointF(rtLastSelect.Left - objShape.m_fPenWidth / 2, rtLastSelect.Top ),
                        new PointF(rtLastSelect.Left, rtLastSelect.Bottom),
                        new PointF(rtLastSelect.Right, rtLastSelect.Bottom),
                        new PointF(rtLastSelect.Right, rtLastSelect.Top),
                    };
                    foreach (var pt in pts)
                    {
                        if (grpObj.IsOutlineVisible(pt, objShape.GetItiShapePen(false)))
                        {
                            bOut = true;
                            break;
                        }
                        else
                        {
                            // bIn stays true only while every corner tested so far is inside the
                            // path's interior.
                            bIn = bIn && grpObj.IsVisible(pt);
                        }
                    }
                    // A corner on the drawn outline selects the shape. If all four corners are
                    // inside the hollow interior, the rectangle sits within the shape and it is
                    // not selected. Mixed results fall through to the region test.
                    if (bOut)
                    {
                        return true;
                    }
                    if (bIn)
                    {
                        //inside the rectangle, can not be selected
                        return false;
                    };
                }
            }
            // The union and the symmetric difference of the object and the rectangle are equal
            // only when the two do not overlap.
            tempRegionObj.Union(rtLastSelect);
            regionObj.Xor(rtLastSelect);
            // For object (0,0,10,10) and rectangle (5,5,10,10), the XOR lacks the 5x5 overlap that
            // the union has, so they differ and the result is true. For disjoint shapes they match
            // and the result is false.
            if (!regionObj.Equals(tempRegionObj, ItiApp.MainFrame.Workspace.CreateGraphics()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the object's outline as a path centered on the origin and rotated by Curl;
        /// callers add the translation to Center. Shapes take their own geometry. Other objects get
        /// a rectangle whose sides are at least 1, and a selected text rectangle gets a margin.
        /// </summary>
        void GetItiRotatePath(ItiDrawObject itiObj, ref GraphicsPath grpPath)
        {
            bool bChangeBack = false;
            if (itiObj is ItiShape)
            {
                ItiShape shape = itiObj as ItiShape;
                SizeF sz;
                if (shape.m_shape != ItiKindShape.line)
                {
                    // A shape drawn leftwards or upwards has a negative size; the path takes the
                    // size's length.
                    sz = new SizeF(Math.Abs(shape.Size.Width) < 1 ? 1 : Math.Abs(shape.Size.Width),
                        Math.Abs(shape.Size.Height) < 1 ? 1 : Math.Abs(shape.Size.Height));
                }
                else
                {
                    // The path is the line itself, corner to corner of its region as ItiShape
                    // draws it.
                    sz = shape.Size;
                }

                // For a line the path keeps the signed size, so its direction from corner to
                // corner is preserved.
                grpPath = ItiShape.GetItiShapeGraphicsPath(shape.m_shape, sz, shape.m_nRoundedSize, shape.m_nNumberOfBorn);
                bChangeBack = (shape.m_shape == ItiKindShape.line);
                // For a rubber-band test with a non-empty rectangle, a line or check becomes a
                // thin band so region tests have area: each stroke widened to twice the pen width.
                // Mono's GDI+ has no GraphicsPath.Widen and makes an empty Region of an open
                // path, so each stroke is made a closed four-cornered band here.
                if ((bChangeBack || shape.m_shape == ItiKindShape.check1 || shape.m_shape == ItiKindShape.check2) && rtLastSelect.Width != 0 && rtLastSelect.Height != 0)
                {
                    // The band half-width is the pen width, never below 0.5. A pen of 3 gives
                    // max(1, 6)/2 = 3; a pen of 0.2 gives max(1, 0.4)/2 = 0.5.
                    float fHalf = Math.Max(1f, shape.m_fPenWidth * 2) / 2;
                    PointF[] pts = grpPath.PathPoints;
                    byte[] types = grpPath.PathTypes;
                    // Winding fill makes overlapping bands at the joints add up instead of
                    // cancelling, as they would under alternate fill.
                    grpPath = new GraphicsPath(FillMode.Winding);
                    for (int i = 1; i < pts.Length; i++)
                    {
                        // A point that starts a new subpath has no segment back to the previous
                        // point, so it is skipped.
                        if (types[i] == (byte)PathPointType.Start) continue;
                        float dx = pts[i].X - pts[i - 1].X, dy = pts[i].Y - pts[i - 1].Y, len = (float)Math.Sqrt(dx * dx + dy * dy);
                        // (ux, uy) is the segment direction scaled to fHalf. A zero-length segment
                        // uses (fHalf, 0), so it still yields a small square.
                        float ux = len == 0 ? fHalf : dx / len * fHalf, uy = len == 0 ? 0 : dy / len * fHalf;
                        // Each band reaches fHalf past both ends and fHalf to each side. Segment
                        // (0,0)-(10,0) with fHalf 3 gives corners (-3,3), (13,3), (13,-3),
                        // (-3,-3).
                        grpPath.AddPolygon(new PointF[] {
                            new PointF(pts[i - 1].X - ux - uy, pts[i - 1].Y - uy + ux), new PointF(pts[i].X + ux - uy, pts[i].Y + uy + ux),
                            new PointF(pts[i].X + ux + uy, pts[i].Y + uy - ux), new PointF(pts[i - 1].X - ux + uy, pts[i - 1].Y - uy - ux) });
                    }
                    bChangeBack = false;
                }
            }
            else
            {
                // Non-shape objects use their size as a plain rectangle path with no rounding.
                SizeF sz = itiObj.Size;
                // A selected text rectangle grows by 12/zoom in each dimension, so at zoom 1.5
                // each side gets 8 longer, and its dashed frame stays hittable.
                if (itiObj is ItiRect && itiObj.SetSelection == true)
                {
                    //if there are many chars, the size will be shown biggger of dash area.
                    sz = new SizeF(itiObj.Size.Width + 12 / ItiApp.MainFrame.Document.m_fZoom, itiObj.Size.Height + 12 / ItiApp.MainFrame.Document.m_fZoom);
                }

                // Sides below 1 are raised to 1 so the rectangle path never collapses.
                sz = new SizeF(sz.Width < 1 ? 1 : sz.Width, sz.Height < 1 ? 1 : sz.Height);
                grpPath = ItiShape.GetItiShapeGraphicsPath(ItiKindShape.rectangle, sz, 0, 0);
            }
            //transform the path of x.
            Matrix mtxObj = new Matrix();
            //!!! do not use transrate and rotate; otherwise rotatexx failed!
            mtxObj.Rotate(itiObj.Curl);
            // Only the rotation is applied here. Translation is left to callers, which either
            // transform the path or map the point through a translated Graphics.
            grpPath.Transform(mtxObj);
        }

        /// <summary>
        /// Page to world points of the graphics, as Graphics.TransformPoints(World, Page) gives
        /// them (Mono's GDI+ has no TransformPoints, which leaves the points as they are).
        /// </summary>
        private static void PageToWorld(Graphics graphics, PointF[] pts)
        {
            // Graphics.Transform returns a copy, so inverting and disposing it leaves the graphics
            // unchanged. Callers reset the transform and add only a translation to Center, so
            // center (50,40) maps point (55,42) to (5,2).
            using (Matrix mtx = graphics.Transform)
            {
                mtx.Invert();
                mtx.TransformPoints(pts);
            }
        }

        /// <summary>
        /// Hit-tests one object at a point in document units, returning the object, a child of it,
        /// or null. Poly shapes use their normalized bounds. Other shapes use filled interior,
        /// stroke outline or a selected handle. Tables and groups can hand back a child, and the
        /// rest use rotated path, region or selected handle. Returns null when the sender is not a
        /// PictureBox or the zoom is not positive.
        /// </summary>
        ItiDrawObject ObjectContainPoint(ItiDrawObject itiObj, PointF pt, object sender, bool bFindChildOnGroup, bool bFindChildOnTable, bool bUpDown)
        {
            // The Graphics is created from the sender control and disposed on every return path
            // below.
            if (!(sender is PictureBox)) return null;
            Graphics grpSender = ((PictureBox)sender).CreateGraphics();
            if (!ItiDocument.DisplaySystemPixelUnit)
            {
                grpSender.PageUnit = GraphicsUnit.Point;
            }
            else
            {
                grpSender.PageUnit = GraphicsUnit.Pixel;
            }

            if (ItiApp.MainFrame.Document.m_fZoom <= 0)
            {
                grpSender.Dispose();
                return null;
            }
            // The zoom scale is set here, but every branch that tests through this Graphics resets
            // the transform first and applies only the center translation.
            grpSender.ScaleTransform(ItiApp.MainFrame.Document.m_fZoom, ItiApp.MainFrame.Document.m_fZoom);
            GraphicsPath grpObj = null;
            ItiShape shape = null;
            // pts holds the probe point for in-place mapping, and rtTest is a 1x1 probe at it for
            // region intersection tests.
            PointF[] pts = new PointF[] { pt };
            RectangleF rtTest = new RectangleF(pt.X, pt.Y, 1, 1);
            ItiDrawObject itiObjSel = null;


            if (itiObj is ItiShape)
            {
                shape = (ItiShape)itiObj;
                if (shape.m_shape == ItiKindShape.poly)
                {//we adapt strategy of direct region, cause it is fast.
                    // A poly shape's region can have a negative width or height, so it is
                    // normalized to a positive rectangle before intersecting.
                    RectangleF regionTest = shape.Region;
                    regionTest = new RectangleF(Math.Min(regionTest.Left, regionTest.Right), Math.Min(regionTest.Top, regionTest.Bottom), Math.Abs(regionTest.Width), Math.Abs(regionTest.Height));
                    if (regionTest.IntersectsWith(rtTest))
                    {
                        itiObjSel = itiObj;
                    }
                }
                else
                {
                    // The point is moved into the path's frame by undoing only the center
                    // translation; the path itself already carries the rotation.
                    grpSender.ResetTransform();
                    //!!! do not use transrate and rotate; otherwise rotatexx failed!
                    grpSender.TranslateTransform(shape.Center.X, shape.Center.Y, MatrixOrder.Append);
                    PageToWorld(grpSender, pts);
                    GetItiRotatePath(shape, ref grpObj);
                    // A filled shape, other than a line, is hit anywhere inside its path.
                    if (shape.m_shape != ItiKindShape.line && shape.m_bFilled == true)
                    {
                        if (grpObj.IsVisible(pts[0], grpSender))
                        {
                            itiObjSel = shape;
                        }
                    }
                    // Any shape is also hit when the point lies on its outline drawn with the
                    // shape's pen.
                    if (grpObj.IsOutlineVisible(pts[0], shape.GetItiShapePen(true)))
                    {
                        itiObjSel = shape;
                    }
                    if (itiObjSel == null)
                    {
                        //we change check3 to check2, but old data is still check3 which is actually check2, and also is different from new situation of check3
                        //so we use check3 mapping to check2.
                        if (shape.m_shape == ItiKindShape.check2)
                        {
                            // On a miss, a check2 shape is also tested against the check3 outline.
                            // Here the rotation goes into the Graphics rather than the path.
                            grpObj = ItiShape.GetItiShapeGraphicsPath(ItiKindShape.check3, shape.Size, shape.m_nRoundedSize, shape.m_nNumberOfBorn);
                            grpSender.ResetTransform();
                            grpSender.RotateTransform(shape.Curl, MatrixOrder.Append);
                            grpSender.TranslateTransform(shape.Center.X, shape.Center.Y, MatrixOrder.Append);
                            // pts[0] was already mapped for the first test, so it is reset to the
                            // raw point before being mapped again under the new transform.
                            pts[0] = pt;
                            PageToWorld(grpSender, pts);
                            if (grpObj.IsVisible(pts[0], grpSender))
                            {
                                itiObjSel = shape;
                                grpSender.Dispose();
                                return itiObjSel;
                            }
                        }

                        // Only a selected shape can be picked up by a resize handle.
                        if (shape.SetSelection)
                        {
                            Cursor shcCursor = null;
                            if (shape.IsMouseOnHandle(pt, ref shcCursor) != ItiEnumResize.not_found)
                            {
                                itiObjSel = shape;
                            }
                        }
                    }
                }
            }
            else
            {
                //if this is table that need be break up, it will be handled in next else-branch.
                if (bFindChildOnTable && itiObj is ItiTableLink)
                {
                    // When asked for table children, the first linked rectangle whose region
                    // touches the probe is returned in place of the table.
                    foreach (var o in ((ItiTableLink)(itiObj)).m_listLinkRect)
                    {
                        if (o.Region.IntersectsWith(rtTest))
                        {
                            itiObjSel = o;
                            grpSender.Dispose();
                            return itiObjSel;
                        }
                    }
                }

                if (bFindChildOnGroup && itiObj is ItiGroup)
                {
                    ItiGroup grp = itiObj as ItiGroup;
                    // Children are scanned from last to first. Rotatable children and nested
                    // groups are tested recursively, and a miss moves on to the next child.
                    for (int i = grp.m_listGroupObject.Count - 1; i >= 0; i--)
                    {
                        ItiDrawObject itiobj = grp.m_listGroupObject[i];

                        if (itiobj.CanRotate || itiobj is ItiGroup)
                        {
                            itiObjSel = ObjectContainPoint(itiobj, pt, sender, bFindChildOnGroup, bFindChildOnTable, bUpDown);
                            if (itiObjSel != null)
                            {
                                break;
                            }
                            else
                            {
                                continue;
                            }
                        }

                        // Label tables inside a group cannot be picked while formula-object
                        // selection mode is active.
                        if (itiobj is ItiLabelTable && Document.IsSelectObjectModeForFormulaEdit == true)
                            continue;

                        if (itiobj.Region.IntersectsWith(rtTest))
                        {
                            // A nested table link found this way is searched recursively for a
                            // child rectangle, and that result is returned even when it is null.
                            if (bFindChildOnTable && itiobj is ItiTableLink)
                            {
                                itiObjSel = ObjectContainPoint(itiobj, pt, sender, bFindChildOnGroup, bFindChildOnTable, bUpDown);
                                break;
                            }
                            itiObjSel = itiobj;
                            break;
                        }
                        else if (itiobj.SetSelection)
                        {
                            Cursor shcCursor = null;
                            if (itiobj.IsMouseOnHandle(pt, ref shcCursor) != ItiEnumResize.not_found)
                            {
                                itiObjSel = itiobj;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Objects that are neither searched groups nor tables are hit through their
                    // rotated path when they can rotate, otherwise through their region, then
                    // through a handle if selected.
                    RectangleF rt = itiObj.Region;
                    if (itiObj.CanRotate)
                    {
                        // Same mapping as for shapes: only the center translation is undone on the
                        // point.
                        grpSender.ResetTransform();
                        //!!! do not use transrate and rotate; otherwise rotatexx failed!
                        grpSender.TranslateTransform(itiObj.Center.X, itiObj.Center.Y, MatrixOrder.Append);
                        PageToWorld(grpSender, pts);
                        GetItiRotatePath(itiObj, ref grpObj);
                        if (grpObj.IsVisible(pts[0], grpSender))
                        {
                            itiObjSel = itiObj;
                        }
                    }
                    else if (rt.IntersectsWith(rtTest))
                    {
                        itiObjSel = itiObj;
                    }
                    else if (itiObj.SetSelection)
                    {
                        Cursor shcCursor = null;
                        if (itiObj.IsMouseOnHandle(pt, ref shcCursor) != ItiEnumResize.not_found)
                        {
                            itiObjSel = itiObj;
                        }
                    }
                }
            }
            // Every path that reaches here releases the Graphics before returning the result.
            grpSender.Dispose();
            return itiObjSel;
        }

        /// <summary>
        /// Returns the first object hit at pt, or null. While a label table is being edited, only
        /// that table's new cell objects are candidates: rectangles, checks, images, then shapes.
        /// Otherwise every document object is a candidate. Each list is scanned from its last
        /// entry.
        /// </summary>
        public ItiDrawObject GetObjectOnPoint(PointF pt, object sender, bool bFindChildOnGroup, bool bFindChildOnTable, bool bUpDown)
        {
            // In this mode the document's other objects cannot be hit at all.
            if (ItiApp.MainFrame.ForcedEdit_LabelTable != null && ItiApp.MainFrame.ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING)
            {
                for (int i = ItiApp.MainFrame.ForcedEdit_LabelTable.NewCellRects.Count - 1; i >= 0; i--)
                {
                    ItiDrawObject foundObj = ObjectContainPoint(ItiApp.MainFrame.ForcedEdit_LabelTable.NewCellRects[i], pt, sender, bFindChildOnGroup, bFindChildOnTable, bUpDown);
                    if (foundObj != null)
                    {
                        return foundObj;
                    }
                }

                for (int i = ItiApp.MainFrame.ForcedEdit_LabelTable.NewCellChecks.Count - 1; i >= 0; i--)
                {
                    ItiDrawObject foundObj = ObjectContainPoint(ItiApp.MainFrame.ForcedEdit_LabelTable.NewCellChecks[i], pt, sender, bFindChildOnGroup, bFindChildOnTable, bUpDown);
                    if (foundObj != null)
                    {
                        return foundObj;
                    }
                }

                for (int i = ItiApp.MainFrame.ForcedEdit_LabelTable.NewCellImages.Count - 1; i >= 0; i--)
                {
                    ItiDrawObject foundObj = ObjectContainPoint(ItiApp.MainFrame.ForcedEdit_LabelTable.NewCellImages[i], pt, sender, bFindChildOnGroup, bFindChildOnTable, bUpDown);
                    if (foundObj != null)
                    {
                        return foundObj;
                    }
                }

                for (int i = ItiApp.MainFrame.ForcedEdit_LabelTable.NewCellShapes.Count - 1; i >= 0; i--)
                {
                    ItiDrawObject foundObj = ObjectContainPoint(ItiApp.MainFrame.ForcedEdit_LabelTable.NewCellShapes[i], pt, sender, bFindChildOnGroup, bFindChildOnTable, bUpDown);
                    if (foundObj != null)
                    {
                        return foundObj;
                    }
                }
            }
            else
            {
                // Later entries in the document list are tried first, so the most recently added
                // object wins where objects overlap.
                for (int i = Document.m_listObjects.Count - 1; i >= 0; i--)
                {
                    ItiDrawObject foundObj = ObjectContainPoint(Document.m_listObjects[i], pt, sender, bFindChildOnGroup, bFindChildOnTable, bUpDown);
                    if (foundObj != null)
                    {
                        return foundObj;
                    }
                }
            }

            // No candidate contained the point.
            return null;
        }
    }
}
