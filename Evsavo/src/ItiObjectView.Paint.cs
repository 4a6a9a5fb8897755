/*
 * Renders the view's document onto a Graphics, either for the screen or for printing and PDF
 * output. Paint builds one transform: points or pixels, plus zoom and scroll on screen, or
 * margins, offset and print or stretch scale on paper. Under that transform it draws the
 * background, page frame, grid and document objects. It then restores the transform and draws
 * screen-only selection outlines, guide lines, a label-table edit overlay and an optional on-top
 * grid. Before any object draws, it stores resolution, stretch and offset values in static ItiApp
 * fields. DrawPageArea reads the printer's printable area once and caches it in rtfRealPrintArea,
 * guarded by bIsGot_print_area_info.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using Evsavo.Objects;

namespace Evsavo
{
	internal partial class ItiObjectView : IDisposable
	{
		/// <summary>
		/// bprint selects the paper path. ptMargin is read as hundredths of an inch and
		/// ptCoordinate as points, because the code divides them by 100 and 72.
		/// </summary>
		public void Paint(object sender, Graphics graphics, bool bprint, bool bPDF, PointF ptMargin, PointF ptCoordinate)
		{
			// Without a background image nothing is drawn at all, not even the objects, since
			// every size below is derived from that bitmap.
			if (Document.BackgroundImage == null)
			{
				return;
			}
			float fUniformScale = 1f;
			GraphicsContainer gs = graphics.BeginContainer();
			graphics.ResetTransform();
			// The static DisplaySystemPixelUnit switch picks the unit for the whole method: points
			// (1/72 inch) when false, image pixels when true.
			if (!ItiDocument.DisplaySystemPixelUnit)
			{
				graphics.PageUnit = GraphicsUnit.Point;
			}
			else
			{
				graphics.PageUnit = GraphicsUnit.Pixel;
			}
			if (bprint && ItiDocument.DisplaySystemPixelUnit)
			{
				// On a pixel-unit printout, one image pixel is scaled to the printer's density;
				// for example, a 600 dpi printer and a 300 dpi image give a factor of 2.
				graphics.ScaleTransform(graphics.DpiX / Document.BackgroundImage.HorizontalResolution, graphics.DpiY / Document.BackgroundImage.VerticalResolution, MatrixOrder.Append);
			}
			if (!bprint)
			{
				// The scroll offset is divided by the zoom before the zoom is appended. A point p
				// then lands at (p + W/z)·z = p·z + W, so the scroll stays in device pixels
				// whatever the zoom.
				graphics.TranslateTransform(ItiApp.MainFrame.WorkspaceLocation.X / ItiApp.MainFrame.Document.m_fZoom, ItiApp.MainFrame.WorkspaceLocation.Y / ItiApp.MainFrame.Document.m_fZoom);
				graphics.ScaleTransform(ItiApp.MainFrame.Document.m_fZoom, ItiApp.MainFrame.Document.m_fZoom, MatrixOrder.Append);
			}
			else
			{
				if (!ItiDocument.DisplaySystemPixelUnit)
				{
					// Converts the margin from hundredths of an inch to points and moves against
					// it; a margin of 25 shifts the drawing by -18 points.
					graphics.TranslateTransform(-72f * ptMargin.X / 100f, -72f * ptMargin.Y / 100f, MatrixOrder.Append);
					graphics.TranslateTransform(ptCoordinate.X, ptCoordinate.Y, MatrixOrder.Append);
				}
				else
				{
					graphics.TranslateTransform(-graphics.DpiX * ptMargin.X / 100f, -graphics.DpiY * ptMargin.Y / 100f, MatrixOrder.Append);
					// In pixel units both offsets become printer pixels: the margin goes through
					// dpi/100 and the coordinate, given in points, through dpi/72.
					graphics.TranslateTransform(graphics.DpiX * ptCoordinate.X / 72f, graphics.DpiY * ptCoordinate.Y / 72f, MatrixOrder.Append);
				}
				if (!Document.m_bStretchToPage)
				{
					// Without stretch-to-page the print scale divides the drawing; a scale of 2
					// prints at half size.
					graphics.ScaleTransform(1f / Document.m_szfPrintScale.Width, 1f / Document.m_szfPrintScale.Height, MatrixOrder.Append);
				}
				else
				{
					SizeF szPaper;
					// PaperSize is in hundredths of an inch, and landscape swaps its width and
					// height. Letter portrait, 850×1100, becomes 612×792 points.
					if (Document.m_bPrintPortrait)
					{
						if (!ItiDocument.DisplaySystemPixelUnit)
						{
							szPaper = new SizeF((float)Document.m_PaperSize.Width * 72f / 100f, (float)Document.m_PaperSize.Height * 72f / 100f);
						}
						else
						{
							szPaper = new SizeF((float)Document.m_PaperSize.Width * Document.BackgroundImage.HorizontalResolution / 100f, (float)Document.m_PaperSize.Height * Document.BackgroundImage.VerticalResolution / 100f);
						}
					}
					else if (!ItiDocument.DisplaySystemPixelUnit)
					{
						szPaper = new SizeF((float)Document.m_PaperSize.Height * 72f / 100f, (float)Document.m_PaperSize.Width * 72f / 100f);
					}
					else
					{
						szPaper = new SizeF((float)Document.m_PaperSize.Height * Document.BackgroundImage.HorizontalResolution / 100f, (float)Document.m_PaperSize.Width * Document.BackgroundImage.VerticalResolution / 100f);
					}
					Bitmap backgroundImage = Document.BackgroundImage;
					SizeF szImage;
					if (!ItiDocument.DisplaySystemPixelUnit)
					{
						// The image size in points is pixels / dpi × 72; a 2550×3300 image at 300
						// dpi gives 612×792.
						szImage = new SizeF(72f * backgroundImage.Width / backgroundImage.HorizontalResolution, 72f * backgroundImage.Height / backgroundImage.VerticalResolution);
					}
					else
					{
						szImage = backgroundImage.Size;
					}
					if (Document.SetLockRate)
					{
						// Locked rate compares aspect ratios and scales by the tighter side. For
						// example, a 612×792 page and a 432×288 image give 1.29 > 0.67, so the
						// scale is 612/432 ≈ 1.42 and the height 288 becomes about 408, which
						// fits.
						if (szPaper.Height / szPaper.Width > szImage.Height / szImage.Width)
						{
							fUniformScale = szPaper.Width / szImage.Width;
							graphics.ScaleTransform(fUniformScale, fUniformScale, MatrixOrder.Append);
						}
						else
						{
							fUniformScale = szPaper.Height / szImage.Height;
							graphics.ScaleTransform(fUniformScale, fUniformScale, MatrixOrder.Append);
						}
					}
					else
					{
						// Unlocked, each axis is stretched on its own, so the image fills the page
						// and its proportions can change.
						graphics.ScaleTransform(szPaper.Width / szImage.Width, szPaper.Height / szImage.Height, MatrixOrder.Append);
					}
				}
			}
			// The background is always drawn on screen, but on paper only when m_bPrintBackImage
			// is set.
			if (!bprint || Document.m_bPrintBackImage)
			{
				DrawBackImage(sender, graphics, bprint, bPDF);
			}
			// The page frame is screen-only and is also suppressed while MainFrame.bTempFlag is
			// set.
			if (!bprint && !ItiApp.MainFrame.bTempFlag)
			{
				DrawPageArea(graphics);
			}
			Size szGridExtent = default(Size);
			SizeF szGridStep = default(SizeF);
			// Grid extent and step are computed in screen pixels. If MainFrame or Document is
			// null, both stay zero, and the grid loops below then run no iterations.
			if (!ItiDocument.DisplaySystemPixelUnit)
			{
				if (!ItiApp.IsProcessCommandLine)
				{
					if (ItiApp.MainFrame != null && Document != null)
					{
						if (Document.BackgroundImage != null)
						{
							// In point mode the size goes through zoom × screen dpi / image dpi.
							// At zoom 1, 96 dpi, and 2551 px at 300 dpi, the width becomes
							// 96×2552/300 ≈ 816.6, rounded to 817.
							szGridExtent = new Size(Convert.ToInt32(ItiApp.MainFrame.Document.m_fZoom * ItiApp.ScreenResolution.X * ((float)Document.BackgroundImage.Width + 1f) / Document.BackgroundImage.HorizontalResolution), Convert.ToInt32(ItiApp.MainFrame.Document.m_fZoom * ItiApp.ScreenResolution.Y * ((float)Document.BackgroundImage.Height + 1f) / Document.BackgroundImage.VerticalResolution));
							szGridStep = new Size(Convert.ToInt32(ItiApp.MainFrame.Document.m_fZoom * ItiApp.ScreenResolution.X * (ItiApp.MainFrame._iti6document.m_ptGridSize.Width + 1f) / Document.BackgroundImage.HorizontalResolution), Convert.ToInt32(ItiApp.MainFrame.Document.m_fZoom * ItiApp.ScreenResolution.Y * (ItiApp.MainFrame._iti6document.m_ptGridSize.Height + 1f) / Document.BackgroundImage.VerticalResolution));
						}
					}
				}
				else
				{
					// The command-line path takes the zoom and grid size from ItiApp.itiDoc and
					// its TabDocument rather than from MainFrame.
					szGridExtent = new Size(System.Convert.ToInt32(ItiApp.itiDoc.TabDocument.m_fZoom * ItiApp.ScreenResolution.X * ((float)Document.BackgroundImage.Width + 1f) / Document.BackgroundImage.HorizontalResolution), Convert.ToInt32(ItiApp.itiDoc.TabDocument.m_fZoom * ItiApp.ScreenResolution.Y * ((float)Document.BackgroundImage.Height + 1f) / Document.BackgroundImage.VerticalResolution));
					szGridStep = new Size(System.Convert.ToInt32(ItiApp.itiDoc.TabDocument.m_fZoom * ItiApp.ScreenResolution.X * (ItiApp.itiDoc.m_ptGridSize.Width + 1f) / Document.BackgroundImage.HorizontalResolution), System.Convert.ToInt32(ItiApp.itiDoc.TabDocument.m_fZoom * ItiApp.ScreenResolution.Y * (ItiApp.itiDoc.m_ptGridSize.Height + 1f) / Document.BackgroundImage.VerticalResolution));
				}
			}
			else if (!ItiApp.IsProcessCommandLine)
			{
				if (ItiApp.MainFrame != null && Document != null)
				{
					if (Document.BackgroundImage != null)
					{
						// In pixel mode the extent and step are just the image size and grid size
						// multiplied by the zoom.
						szGridExtent = new Size(Convert.ToInt32((float)Document.BackgroundImage.Width * ItiApp.MainFrame.Document.m_fZoom), Convert.ToInt32((float)Document.BackgroundImage.Height * ItiApp.MainFrame.Document.m_fZoom));
						szGridStep = new SizeF(ItiApp.MainFrame.Document.m_fZoom * ItiApp.MainFrame._iti6document.m_ptGridSize.Width, ItiApp.MainFrame.Document.m_fZoom * ItiApp.MainFrame._iti6document.m_ptGridSize.Height);
					}
				}
			}
			else
			{
				szGridExtent = new Size(System.Convert.ToInt32((float)Document.BackgroundImage.Width * ItiApp.itiDoc.TabDocument.m_fZoom), System.Convert.ToInt32((float)Document.BackgroundImage.Height * ItiApp.itiDoc.TabDocument.m_fZoom));
				szGridStep = new SizeF(ItiApp.itiDoc.TabDocument.m_fZoom * ItiApp.itiDoc.m_ptGridSize.Width, ItiApp.itiDoc.TabDocument.m_fZoom * ItiApp.itiDoc.m_ptGridSize.Height);
			}
			// A zero step would never advance the dot loops, so each zero axis is replaced by 1.
			szGridStep = new SizeF((szGridStep.Width == 0f) ? 1f : szGridStep.Width, (szGridStep.Height == 0f) ? 1f : szGridStep.Height);
			if (!bprint && Document.m_bIsGridOn && !ItiApp.MainFrame._iti6document.m_bIsGridOnTopOfObject)
			{
				GraphicsContainer gs2 = graphics.BeginContainer();
				graphics.ResetTransform();
				graphics.ScaleTransform(1f / ItiApp.MainFrame.Document.m_fZoom, 1f / ItiApp.MainFrame.Document.m_fZoom);
				graphics.TranslateTransform(Document.BackgroundImage.Width / 2f + ItiApp.MainFrame.WorkspaceLocation.X, Document.BackgroundImage.Height / 2f);
				IntPtr hdc = graphics.GetHdc();
				// Packs the grid color with red in the low byte, green in the next and blue in the
				// third, which is the Win32 COLORREF layout passed to SetPixel.
				int nGridColorRef = 65536 * (int)ItiApp.MainFrame._iti6document.m_colorGrid.B + 256 * (int)ItiApp.MainFrame._iti6document.m_colorGrid.G + (int)ItiApp.MainFrame._iti6document.m_colorGrid.R;
				for (float fDotX = 0f; fDotX < szGridExtent.Width; fDotX += szGridStep.Width)
				{
					for (float fDotY = 0f; fDotY < szGridExtent.Height; fDotY += szGridStep.Height)
					{
						// Dot positions are computed directly in device pixels: half the zoomed
						// image size, plus the grid offset, plus the workspace scroll.
						GDI.SetPixel(hdc, System.Convert.ToInt32((float)Document.BackgroundImage.Width * Document.m_fZoom / 2f + fDotX + ItiApp.MainFrame.WorkspaceLocation.X), System.Convert.ToInt32((float)Document.BackgroundImage.Height * Document.m_fZoom / 2f + fDotY + ItiApp.MainFrame.WorkspaceLocation.Y), nGridColorRef);
					}
				}
				// The HDC must be released before the container ends and before any further GDI+
				// drawing on this Graphics.
				graphics.ReleaseHdc(hdc);
				graphics.EndContainer(gs2);
			}
			// These ItiApp statics are written before the object loop, so they hold the values of
			// the latest Paint call while the objects draw.
			ItiApp.fSolutionX = Document.BackgroundImage.HorizontalResolution;
			ItiApp.fSolutionY = Document.BackgroundImage.VerticalResolution;
			// This repeats the paper and image sizing of the print branch so that fStrechX and
			// fStrechY get the same stretch factors, even on screen.
			if (Document.m_bStretchToPage)
			{
				Bitmap backgroundImage2 = Document.BackgroundImage;
				SizeF szStretchPaper;
				if (Document.m_bPrintPortrait)
				{
					if (!ItiDocument.DisplaySystemPixelUnit)
					{
						szStretchPaper = new SizeF((float)Document.m_PaperSize.Width * 72f / 100f, (float)Document.m_PaperSize.Height * 72f / 100f);
					}
					else
					{
						szStretchPaper = new SizeF((float)Document.m_PaperSize.Width * Document.BackgroundImage.HorizontalResolution / 100f, (float)Document.m_PaperSize.Height * Document.BackgroundImage.VerticalResolution / 100f);
					}
				}
				else if (!ItiDocument.DisplaySystemPixelUnit)
				{
					szStretchPaper = new SizeF((float)Document.m_PaperSize.Height * 72f / 100f, (float)Document.m_PaperSize.Width * 72f / 100f);
				}
				else
				{
					szStretchPaper = new SizeF((float)Document.m_PaperSize.Height * Document.BackgroundImage.HorizontalResolution / 100f, (float)Document.m_PaperSize.Width * Document.BackgroundImage.VerticalResolution / 100f);
				}
				SizeF szStretchImage;
				if (!ItiDocument.DisplaySystemPixelUnit)
				{
					szStretchImage = new SizeF(72f * backgroundImage2.Width / backgroundImage2.HorizontalResolution, 72f * backgroundImage2.Height / backgroundImage2.VerticalResolution);
				}
				else
				{
					szStretchImage = backgroundImage2.Size;
				}
				if (Document.SetLockRate)
				{
					if (szStretchPaper.Height / szStretchPaper.Width > szStretchImage.Height / szStretchImage.Width)
					{
						ItiApp.fStrechX = szStretchPaper.Width / szStretchImage.Width;
						ItiApp.fStrechY = ItiApp.fStrechX;
					}
					else
					{
						ItiApp.fStrechY = szStretchPaper.Height / szStretchImage.Height;
						ItiApp.fStrechX = ItiApp.fStrechY;
					}
				}
				else
				{
					ItiApp.fStrechX = szStretchPaper.Width / szStretchImage.Width;
					ItiApp.fStrechY = szStretchPaper.Height / szStretchImage.Height;
				}
			}
			else if (!Document.m_bPrintBackImage && !bPDF)
			{
				ItiApp.fStrechX = Document.m_szfPrintScale.Width;
				ItiApp.fStrechY = Document.m_szfPrintScale.Height;
			}
			else
			{
				ItiApp.fStrechX = 1f / Document.m_szfPrintScale.Width;
				ItiApp.fStrechY = 1f / Document.m_szfPrintScale.Height;
			}
			// Converts the coordinate (points) and the margin (hundredths of an inch) to inches
			// and then to image pixels; at 300 dpi, 36 pt and 25 give 300×(0.5−0.25) = 75.
			ItiApp.fCrdX = Document.BackgroundImage.HorizontalResolution * (ptCoordinate.X / 72f - ptMargin.X / 100f);
			ItiApp.fCrdY = Document.BackgroundImage.VerticalResolution * (ptCoordinate.Y / 72f - ptMargin.Y / 100f);
			// Objects are drawn in list order, so later entries paint over earlier ones; objects
			// with SetPreview set are skipped.
			using (List<ItiDrawObject>.Enumerator enumerator = Document.m_listObjects.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					ItiDrawObject itiDrawObject = enumerator.Current;
					if (!itiDrawObject.SetPreview)
					{
						itiDrawObject.Draw(sender, graphics, bprint, bPDF);
					}
				}
			}
			// While copied objects exist, the selected objects are drawn a second time on top of
			// the document, still under the outer transform.
			if (m_listCopiedObj.Count > 0)
			{
				using (List<ItiDrawObject>.Enumerator enumerator = _selected_objects.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						ItiDrawObject itiDrawObject2 = enumerator.Current;
						if (!itiDrawObject2.SetPreview)
						{
							itiDrawObject2.Draw(sender, graphics, bprint, bPDF);
						}
					}
				}
			}
			graphics.EndContainer(gs);
			// The printout ends here; everything after this point is on-screen editing aid.
			if (bprint)
			{
				return;
			}
			// With copied objects present, both the copies and the selection get outlines, with no
			// exception for label tables or groups.
			if (m_listCopiedObj.Count > 0)
			{
				using (List<ItiDrawObject>.Enumerator enumerator = m_listCopiedObj.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						ItiDrawObject itiDrawObject4 = enumerator.Current;
						if (!itiDrawObject4.SetPreview)
						{
							itiDrawObject4.DrawOutline(sender, graphics);
						}
					}
				}
				using (List<ItiDrawObject>.Enumerator enumerator = _selected_objects.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						ItiDrawObject itiDrawObject5 = enumerator.Current;
						if (!itiDrawObject5.SetPreview)
						{
							itiDrawObject5.DrawOutline(sender, graphics);
						}
					}
				}
			}
			else
			{
				using (List<ItiDrawObject>.Enumerator enumerator = _selected_objects.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						ItiDrawObject itiDrawObject6 = enumerator.Current;
						// A label table being edited gets no outline; a group member also outlines
						// its group parent.
						if (!itiDrawObject6.SetPreview && (!(itiDrawObject6 is ItiLabelTable) || (itiDrawObject6 as ItiLabelTable).State != ItiLabelTable.ItiLabelTableState.EDITING))
						{
							itiDrawObject6.DrawOutline(sender, graphics);
							if (itiDrawObject6.m_bIsGroupMember && itiDrawObject6.m_itiGroupParent != null)
							{
								itiDrawObject6.m_itiGroupParent.DrawOutline(sender, graphics);
							}
						}
					}
				}
			}
			if (Document.m_bIsGuideOn)
			{
				DrawGuideLine(sender, graphics);
			}
			// A forced-edit table with a row or column index of -1 has no cell to edit, so it
			// falls back to NORMAL state without an overlay.
			if (ItiApp.MainFrame.ForcedEdit_LabelTable != null && ItiApp.MainFrame.ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING)
			{
				ItiLabelTable forcedEdit_LabelTable = ItiApp.MainFrame.ForcedEdit_LabelTable;
				if (forcedEdit_LabelTable.ForcedRowIdx == -1 || forcedEdit_LabelTable.ForcedColIdx == -1)
				{
					forcedEdit_LabelTable.State = ItiLabelTable.ItiLabelTableState.NORMAL;
				}
				else
				{
					PictureBox pictureBox = sender as PictureBox;
					if (pictureBox == null)
					{
						// Without a PictureBox sender the method returns here, which also skips
						// the on-top grid below.
						return;
					}
					// Region is relative to the image centre, so half the image is added before
					// zooming and scrolling. Left -100 on a 1000 px image at zoom 2 with scroll 10
					// gives (-100+500)×2+10 = 810.
					RectangleF r = new RectangleF((forcedEdit_LabelTable.Region.Left + (float)(Document.BackgroundImage.Width / 2)) * ItiApp.MainFrame.Document.m_fZoom + ItiApp.MainFrame.WorkspaceLocation.X, (forcedEdit_LabelTable.Region.Top + (float)(Document.BackgroundImage.Height / 2)) * ItiApp.MainFrame.Document.m_fZoom + ItiApp.MainFrame.WorkspaceLocation.Y, forcedEdit_LabelTable.Region.Width * ItiApp.MainFrame.Document.m_fZoom, forcedEdit_LabelTable.Region.Height * ItiApp.MainFrame.Document.m_fZoom);
					SolidBrush brush = new SolidBrush(Color.FromArgb(100, (int)Color.DarkGray.R, (int)Color.DarkGray.G, (int)Color.DarkGray.B));
					// Four translucent grey bands, above, below, left and right of the region, dim
					// everything but the edited table.
					graphics.FillRectangle(brush, new RectangleF(0f, 0f, (float)pictureBox.ClientRectangle.Width, r.Top));
					graphics.FillRectangle(brush, new RectangleF(0f, r.Bottom, (float)pictureBox.ClientRectangle.Width, (float)pictureBox.ClientRectangle.Bottom - r.Bottom));
					graphics.FillRectangle(brush, new RectangleF(0f, r.Top, r.Left, r.Height));
					graphics.FillRectangle(brush, new RectangleF(r.Right, r.Top, (float)pictureBox.ClientRectangle.Width - r.Width, r.Height));
					SolidBrush brush2 = new SolidBrush(Color.FromArgb(20, (int)Color.Yellow.R, (int)Color.Yellow.G, (int)Color.Yellow.B));
					Pen pen = new Pen(Color.Red, 2f);
					// The region itself gets a faint yellow fill and a 2-pixel red border.
					graphics.FillRectangle(brush2, r);
					graphics.DrawRectangle(pen, r.Left, r.Top, r.Width, r.Height);
				}
			}
			if (!bprint && Document.m_bIsGridOn && ItiApp.MainFrame._iti6document.m_bIsGridOnTopOfObject)
			{
				GraphicsContainer gs3 = graphics.BeginContainer();
				graphics.ResetTransform();
				graphics.ScaleTransform(1f / ItiApp.MainFrame.Document.m_fZoom, 1f / ItiApp.MainFrame.Document.m_fZoom);
				graphics.TranslateTransform(Document.BackgroundImage.Width / 2f + ItiApp.MainFrame.WorkspaceLocation.X, Document.BackgroundImage.Height / 2f);
				IntPtr hdc2 = graphics.GetHdc();
				int nGridColorRef = 65536 * (int)ItiApp.MainFrame._iti6document.m_colorGrid.B + 256 * (int)ItiApp.MainFrame._iti6document.m_colorGrid.G + (int)ItiApp.MainFrame._iti6document.m_colorGrid.R;
				for (float fDotX = 0f; fDotX < szGridExtent.Width; fDotX += szGridStep.Width)
				{
					for (float fDotY = 0f; fDotY < szGridExtent.Height; fDotY += szGridStep.Height)
					{
						GDI.SetPixel(hdc2, System.Convert.ToInt32((float)Document.BackgroundImage.Width * Document.m_fZoom / 2f + fDotX + ItiApp.MainFrame.WorkspaceLocation.X), System.Convert.ToInt32((float)Document.BackgroundImage.Height * Document.m_fZoom / 2f + fDotY + ItiApp.MainFrame.WorkspaceLocation.Y), nGridColorRef);
					}
				}
				graphics.ReleaseHdc(hdc2);
				graphics.EndContainer(gs3);
			}
		}

		/// <summary>
		/// Draws the paper frame and the printer's printable area in workspace coordinates, scaled
		/// by the print scale and zoom.
		/// </summary>
		private void DrawPageArea(Graphics graphics)
		{
			if (Document.BackgroundImage == null)
			{
				return;
			}
			SizeF szPaper;
			if (Document.m_bPrintPortrait)
			{
				if (!ItiDocument.DisplaySystemPixelUnit)
				{
					szPaper = new SizeF((float)Document.m_PaperSize.Width * 72f / 100f, (float)Document.m_PaperSize.Height * 72f / 100f);
				}
				else
				{
					szPaper = new SizeF((float)Document.m_PaperSize.Width * Document.BackgroundImage.HorizontalResolution / 100f, (float)Document.m_PaperSize.Height * Document.BackgroundImage.VerticalResolution / 100f);
				}
			}
			else if (!ItiDocument.DisplaySystemPixelUnit)
			{
				szPaper = new SizeF((float)Document.m_PaperSize.Height * 72f / 100f, (float)Document.m_PaperSize.Width * 72f / 100f);
			}
			else
			{
				szPaper = new SizeF((float)Document.m_PaperSize.Height * Document.BackgroundImage.HorizontalResolution / 100f, (float)Document.m_PaperSize.Width * Document.BackgroundImage.VerticalResolution / 100f);
			}
			// The printable area is queried only once. When no printer is installed, the flag
			// stays false and the area is zero, so the query is retried on the next call.
			if (!bIsGot_print_area_info)
			{
				if (PrinterSettings.InstalledPrinters.Count < 1)
				{
					rtfRealPrintArea = default(RectangleF);
					return;
				}
				bool bPrinterInstalled = false;
				// The document's printer name must exactly match one of the installed printer
				// names.
				foreach (string strPrinter in PrinterSettings.InstalledPrinters)
				{
					if (ItiApp.MainFrame.Document.m_strPrinterName == strPrinter)
					{
						bPrinterInstalled = true;
						break;
					}
				}
				PrintDocument printDocument = ItiApp.MainFrame.printDocument;
				if (!bPrinterInstalled)
				{
					// An unknown printer falls back to a new PrintDocument on the default printer,
					// whose paper size overwrites the document's. szPaper is then recomputed from
					// that size.
					printDocument = new PrintDocument();
					try
					{
						Document.m_PaperSize = printDocument.DefaultPageSettings.PaperSize;
					}
					catch (Exception ex)
					{
						// If reading the default paper size fails, the error is logged and the
						// previous m_PaperSize is kept.
						ItiApp.WriteBJYLogFile(ex.ToString());
					}
					printDocument.DefaultPageSettings.Landscape = !Document.m_bPrintPortrait;
					if (Document.m_bPrintPortrait)
					{
						if (!ItiDocument.DisplaySystemPixelUnit)
						{
							szPaper = new SizeF((float)Document.m_PaperSize.Width * 72f / 100f, (float)Document.m_PaperSize.Height * 72f / 100f);
						}
						else
						{
							szPaper = new SizeF((float)Document.m_PaperSize.Width * Document.BackgroundImage.HorizontalResolution / 100f, (float)Document.m_PaperSize.Height * Document.BackgroundImage.VerticalResolution / 100f);
						}
					}
					else if (!ItiDocument.DisplaySystemPixelUnit)
					{
						szPaper = new SizeF((float)Document.m_PaperSize.Height * 72f / 100f, (float)Document.m_PaperSize.Width * 72f / 100f);
					}
					else
					{
						szPaper = new SizeF((float)Document.m_PaperSize.Height * Document.BackgroundImage.HorizontalResolution / 100f, (float)Document.m_PaperSize.Width * Document.BackgroundImage.VerticalResolution / 100f);
					}
				}
				else
				{
					// This sets the printer name on the main frame's shared PrintDocument, not on
					// a copy.
					printDocument.PrinterSettings.PrinterName = ItiApp.MainFrame.Document.m_strPrinterName;
				}
				RectangleF rtPrintable = default(RectangleF);
				try
				{
					if (!Document.m_bPrintPortrait)
					{
						rtPrintable = printDocument.DefaultPageSettings.PrintableArea;
						// For landscape, the printable area's width and height are swapped while
						// its left and top stay unchanged.
						rtPrintable = new RectangleF(rtPrintable.Left, rtPrintable.Top, rtPrintable.Height, rtPrintable.Width);
					}
					else
					{
						rtPrintable = printDocument.DefaultPageSettings.PrintableArea;
					}
				}
				catch (Exception ex2)
				{
					// On failure the printable area stays empty and only a log entry records it.
					ItiApp.WriteBJYLogFile(ex2.ToString());
				}
				float fAreaScale;
				if (!ItiDocument.DisplaySystemPixelUnit)
				{
					// PrintableArea is in hundredths of an inch, so 0.72 converts it to points and
					// dpi/100 converts it to image pixels.
					fAreaScale = 0.72f;
				}
				else
				{
					fAreaScale = Document.BackgroundImage.HorizontalResolution / 100f;
				}
				rtfRealPrintArea = new RectangleF(rtPrintable.Left * fAreaScale, rtPrintable.Top * fAreaScale, rtPrintable.Width * fAreaScale, rtPrintable.Height * fAreaScale);
				// Once this flag is set, later paper or printer changes do not refresh
				// rtfRealPrintArea.
				bIsGot_print_area_info = true;
			}
			SizeF szFrame = new SizeF(szPaper);
			GraphicsContainer gs = graphics.BeginContainer();
			graphics.ResetTransform();
			// Prepended, as Mono keeps Paint's zoom and scroll in the container's transform;
			// appended there, the frame is shifted by the scroll at any zoom but 100%.
			graphics.ScaleTransform(1f / Document.m_fZoom, 1f / Document.m_fZoom);
			Bitmap backgroundImage = Document.BackgroundImage;
			SizeF szHalfImage;
			if (!ItiDocument.DisplaySystemPixelUnit)
			{
				// The image size goes from pixels to inches, then to points halved, giving the
				// offset of the image's top-left corner in workspace space.
				szHalfImage = new SizeF((float)backgroundImage.Width / backgroundImage.HorizontalResolution, (float)backgroundImage.Height / backgroundImage.VerticalResolution);
				szHalfImage = new SizeF(szHalfImage.Width * 72f / 2f, szHalfImage.Height * 72f / 2f);
			}
			else
			{
				szHalfImage = new SizeF((float)backgroundImage.Width / 2f, (float)backgroundImage.Height / 2f);
			}
			// The frame is the paper scaled by the print scale; a scale of 0.5 shows a frame half
			// the paper's size.
			szFrame = new SizeF(szFrame.Width * Document.m_szfPrintScale.Width, szFrame.Height * Document.m_szfPrintScale.Height);
			// Both rectangles are drawn only when the ShowPaperScale registry setting is on.
			if (ItiRegistry.Default.ShowPaperScale)
			{
				// Equals zoom × print scale, because szFrame was just multiplied by
				// m_szfPrintScale.
				float fAreaScaleX = Document.m_fZoom * szFrame.Width / szPaper.Width;
				float fAreaScaleY = Document.m_fZoom * szFrame.Height / szPaper.Height;
				Pen pen = new Pen(Color.Red);
				pen.DashStyle = DashStyle.Dash;
				szFrame = new SizeF(Document.m_fZoom * szFrame.Width, Document.m_fZoom * szFrame.Height);
				// The solid red rectangle is the scaled paper, and the dashed one is the printable
				// area inside it.
				graphics.DrawRectangle(Pens.Red, szHalfImage.Width * Document.m_fZoom, szHalfImage.Height * Document.m_fZoom, szFrame.Width, szFrame.Height);
				graphics.DrawRectangle(pen, szHalfImage.Width * Document.m_fZoom + rtfRealPrintArea.Left * fAreaScaleX, szHalfImage.Height * Document.m_fZoom + rtfRealPrintArea.Top * fAreaScaleY, rtfRealPrintArea.Width * fAreaScaleX, rtfRealPrintArea.Height * fAreaScaleY);
			}
			graphics.EndContainer(gs);
		}

		/// <summary>
		/// Guide positions are offsets from the image centre in points or pixels. Each guide is
		/// drawn across the full image extent in screen pixels.
		/// </summary>
		private void DrawGuideLine(object sender, Graphics graphics)
		{
			Size szImage;
			if (!ItiDocument.DisplaySystemPixelUnit)
			{
				// Integer halving truncates, so a 101-unit width gives an offset of 50.
				szImage = new Size(Convert.ToInt32(72f * (float)Document.BackgroundImage.Width / Document.BackgroundImage.HorizontalResolution), Convert.ToInt32(72f * (float)Document.BackgroundImage.Height / Document.BackgroundImage.VerticalResolution));
			}
			else
			{
				szImage = Document.BackgroundImage.Size;
			}
			Pen red = Pens.Red;
			Pen blue = Pens.Blue;
			SizeF szScale;
			if (!ItiDocument.DisplaySystemPixelUnit)
			{
				// In point mode, points are converted to screen pixels and then zoomed; at 96 dpi
				// and zoom 1 the factor is about 1.33.
				szScale = new SizeF(ItiApp.ScreenResolution.X / 72f * ItiApp.MainFrame.Document.m_fZoom, ItiApp.ScreenResolution.Y / 72f * ItiApp.MainFrame.Document.m_fZoom);
			}
			else
			{
				szScale = new SizeF(ItiApp.MainFrame.Document.m_fZoom, ItiApp.MainFrame.Document.m_fZoom);
			}
			foreach (float fVGuide in Document.m_listVGuide)
			{
				bool bSelected = false;
				// Selection is tested by exact float equality against m_listSelectedVGuide, so a
				// guide counts as selected only when its value matches a stored entry exactly.
				using (List<float>.Enumerator enumerator2 = m_listSelectedVGuide.GetEnumerator())
				{
					while (enumerator2.MoveNext())
					{
						if (enumerator2.Current == fVGuide)
						{
							bSelected = true;
							break;
						}
					}
				}
				if (bSelected)
				{
					// A vertical guide runs from the top of the image (half its height) to the
					// bottom (one and a half times its height), at the guide's x offset.
					graphics.DrawLine(red, (fVGuide + (float)(szImage.Width / 2)) * szScale.Width + ItiApp.MainFrame.WorkspaceLocation.X, (float)(szImage.Height / 2) * szScale.Height + ItiApp.MainFrame.WorkspaceLocation.Y, (fVGuide + (float)(szImage.Width / 2)) * szScale.Width + ItiApp.MainFrame.WorkspaceLocation.X, (float)(szImage.Height + szImage.Height / 2) * szScale.Height + ItiApp.MainFrame.WorkspaceLocation.Y);
				}
				else
				{
					graphics.DrawLine(blue, (fVGuide + (float)(szImage.Width / 2)) * szScale.Width + ItiApp.MainFrame.WorkspaceLocation.X, (float)(szImage.Height / 2) * szScale.Height + ItiApp.MainFrame.WorkspaceLocation.Y, (fVGuide + (float)(szImage.Width / 2)) * szScale.Width + ItiApp.MainFrame.WorkspaceLocation.X, (float)(szImage.Height + szImage.Height / 2) * szScale.Height + ItiApp.MainFrame.WorkspaceLocation.Y);
				}
			}
			foreach (float fHGuide in Document.m_listHGuide)
			{
				bool bSelected = false;
				// Horizontal guides use the same exact-value match, against m_listSelectedHGuide.
				using (List<float>.Enumerator enumerator2 = m_listSelectedHGuide.GetEnumerator())
				{
					while (enumerator2.MoveNext())
					{
						if (enumerator2.Current == fHGuide)
						{
							bSelected = true;
							break;
						}
					}
				}
				if (bSelected)
				{
					// A horizontal guide spans from half the image width to one and a half times
					// it, at the guide's y offset; selected guides are red and the rest blue.
					graphics.DrawLine(red, (float)(szImage.Width / 2) * szScale.Width + ItiApp.MainFrame.WorkspaceLocation.X, (fHGuide + (float)(szImage.Height / 2)) * szScale.Height + ItiApp.MainFrame.WorkspaceLocation.Y, (float)(szImage.Width + szImage.Width / 2) * szScale.Width + ItiApp.MainFrame.WorkspaceLocation.X, (fHGuide + (float)(szImage.Height / 2)) * szScale.Height + ItiApp.MainFrame.WorkspaceLocation.Y);
				}
				else
				{
					graphics.DrawLine(blue, (float)(szImage.Width / 2) * szScale.Width + ItiApp.MainFrame.WorkspaceLocation.X, (fHGuide + (float)(szImage.Height / 2)) * szScale.Height + ItiApp.MainFrame.WorkspaceLocation.Y, (float)(szImage.Width + szImage.Width / 2) * szScale.Width + ItiApp.MainFrame.WorkspaceLocation.X, (fHGuide + (float)(szImage.Height / 2)) * szScale.Height + ItiApp.MainFrame.WorkspaceLocation.Y);
				}
			}
		}
	}
}
