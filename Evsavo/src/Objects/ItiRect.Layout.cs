/*
 * Lays out and draws an ItiRect's text inside its region. DrawText takes the content box and clips
 * to the region, then uses either the fixed grid or free layout. Free layout gets its size from
 * GetDrawFontSize, which binary-searches half-point sizes through Fits; Fits breaks lines with the
 * same BreakLines the drawing methods use, so measuring and drawing agree. All widths come from
 * one static 1×1-bitmap Graphics and a static width cache shared by every instance. The fitted
 * size is kept per instance in m_strFitKey and m_fFitSize.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace Evsavo.Objects
{
    /// <summary>
    /// How a text object lays its text out in the box: lines broken at the box edge (unless
    /// NoWrap) with Japanese line-breaking rules when TypographyUseState, horizontal or vertical
    /// (columns right to left), line and letter spacing, alignment, the auto-fitted font size,
    /// and the fixed grid of IsFixCharNum (NumPerRows characters in each of NumOfRows rows).
    /// </summary>
    public partial class ItiRect
    {
        #region Measuring
        /// <summary>
        /// Characters that may not begin a line: when one overflows, BreakLines moves the character
        /// before it along, so the new line does not start with it.
        /// </summary>
        private const string NO_LINE_START = "、。，．,.・：；？！?!)）]］}｝〕〉》」』】〙〗〟’”ヽヾーぁぃぅぇぉっゃゅょゎァィゥェォッャュョヮヵヶ々〻‐゠–〜～";
        /// <summary>
        /// Characters that may not end a line: when the full line ends in one, it moves to the next
        /// line with the character that overflowed.
        /// </summary>
        private const string NO_LINE_END = "(（[［{｛〔〈《「『【〘〖〝‘“";
        /// <summary>Characters turned a quarter in vertical text.</summary>
        private const string VERTICAL_TURNED = "ー－-—―‐~〜～…‥（）()「」『』【】［］[]｛｝{}〈〉《》<>＜＞＝=";

        /// <summary>
        /// The bitmap exists only to give a Graphics to measure on; it and the Graphics are created
        /// once and shared.
        /// </summary>
        private static Bitmap s_bmpMeasure;
        private static Graphics s_gMeasure;
        private static StringFormat s_sfTypographic;
        /// <summary>
        /// Width cache keyed by font and character, shared by all instances.
        /// </summary>
        private static readonly Dictionary<string, float> s_dictCharWidth = new Dictionary<string, float>();

        private static StringFormat Typographic
        {
            get
            {
                if (s_sfTypographic == null)
                {
                    // Cloned so the shared GenericTypographic is left unchanged.
                    // MeasureTrailingSpaces gives a lone space its real width instead of zero, and
                    // NoWrap keeps a single character from being broken.
                    s_sfTypographic = (StringFormat)StringFormat.GenericTypographic.Clone();
                    s_sfTypographic.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
                }
                return s_sfTypographic;
            }
        }

        /// <summary>A graphics measuring in document units.</summary>
        private static Graphics MeasureGraphics
        {
            get
            {
                if (s_gMeasure == null)
                {
                    s_bmpMeasure = new Bitmap(1, 1);
                    s_gMeasure = Graphics.FromImage(s_bmpMeasure);
                    s_gMeasure.TextRenderingHint = TextRenderingHint.AntiAlias;
                }
                // The unit is set again on every access because the document setting may change
                // between calls; widths then come back in the same units CreateDrawFont sizes
                // fonts in.
                s_gMeasure.PageUnit = ItiDocument.DisplaySystemPixelUnit ? GraphicsUnit.Pixel : GraphicsUnit.Point;
                return s_gMeasure;
            }
        }

        private float UnitsPerPoint
        {
            // In pixel mode points become pixels at the image DPI, e.g. 12 pt at 96 dpi gives 12 ×
            // 96 / 72 = 16 px; in point mode no scaling.
            get { return ItiDocument.DisplaySystemPixelUnit ? ImageDpiX / 72f : 1f; }
        }

        /// <summary>A font of fPt points measured in document units.</summary>
        private Font CreateDrawFont(float fPt, FontStyle style, string strName)
        {
            GraphicsUnit unit = ItiDocument.DisplaySystemPixelUnit ? GraphicsUnit.Pixel : GraphicsUnit.Point;
            // Clamped to 0.1 because a Font needs a positive size; a size of 0 pt becomes 0.1.
            float em = Math.Max(0.1f, fPt * UnitsPerPoint);
            try
            {
                return new Font(string.IsNullOrEmpty(strName) ? FontFamily.GenericSansSerif.Name : strName, em, style, unit);
            }
            catch (ArgumentException)
            {
                // Reached when the named family cannot be created with that style; the generic
                // sans serif is used, and the style is dropped.
                return new Font(FontFamily.GenericSansSerif, em, FontStyle.Regular, unit);
            }
        }

        private static float CharWidth(Font font, char c)
        {
            // The key holds name, size, style and unit, so the same character in another font or
            // unit is measured and cached separately.
            string key = font.Name + "|" + font.Size.ToString() + "|" + ((int)font.Style).ToString() + "|" + ((int)font.Unit).ToString() + "|" + c;
            float w;
            if (s_dictCharWidth.TryGetValue(key, out w))
                return w;
            // The whole cache is cleared once it passes 50000 entries, bounding memory at the cost
            // of remeasuring.
            if (s_dictCharWidth.Count > 50000)
                s_dictCharWidth.Clear();
            // A tab counts as four spaces. A single character is measured with the typographic
            // format, so no default padding is added.
            w = c == '\t' ? 4 * CharWidth(font, ' ') : MeasureGraphics.MeasureString(c.ToString(), font, PointF.Empty, Typographic).Width;
            s_dictCharWidth[key] = w;
            return w;
        }

        private static float LineHeight(Font font)
        {
            // Line height in the measuring graphics' page unit, so it matches widths from
            // CharWidth.
            return font.GetHeight(MeasureGraphics);
        }
        #endregion

        #region Layout
        private class TextLine
        {
            /// <summary>
            /// Chars and Advances run in parallel: Advances[i] is the width of Chars[i].
            /// </summary>
            public List<char> Chars = new List<char>();
            public List<float> Advances = new List<float>();
            /// <summary>Extent along the line without the spacing after the last character.</summary>
            public float Extent;
        }

        /// <summary>The content box: the region less the margins.</summary>
        private RectangleF ContentBox(RectangleF rt)
        {
            // m_rtMargin's Width and Height hold the right and bottom margins. E.g. region
            // 0,0–100,50 with all margins 5 gives 5,5–95,45, a 90 × 40 box. Sizes are kept at
            // least 0.1 so fitting and alignment never see a zero or negative box.
            RectangleF box = RectangleF.FromLTRB(rt.Left + m_rtMargin.X, rt.Top + m_rtMargin.Y, rt.Right - m_rtMargin.Width, rt.Bottom - m_rtMargin.Height);
            if (box.Width < 0.1f) box.Width = 0.1f;
            if (box.Height < 0.1f) box.Height = 0.1f;
            return box;
        }

        /// <summary>
        /// Breaks the text into lines (columns when vertical) no longer than fLimit, keeping the
        /// line-breaking rules when TypographyUseState.
        /// </summary>
        private List<TextLine> BreakLines(string text, Font font, float fLimit, bool bVertical)
        {
            List<TextLine> lines = new List<TextLine>();
            float em = font.Size;
            // CRLF and lone CR become LF, so every break starts a new paragraph; an empty
            // paragraph still adds an empty line and keeps its height.
            string[] paragraphs = text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
            bool bWrap = !m_bNoWrap;
            // Japanese line-breaking rules apply only with wrapping on and auto size off.
            bool bRules = TypographyUseState && !m_bFontAutoSize && !m_bNoWrap;
            foreach (string para in paragraphs)
            {
                TextLine cur = new TextLine();
                float used = 0;
                foreach (char c in para)
                {
                    // In vertical text every character takes one em cell along the column,
                    // whatever its width.
                    float w = bVertical ? em : CharWidth(font, c);
                    // A character that would push the line past fLimit starts a new line. The
                    // first character on a line is always kept, so an over-wide character stands
                    // alone and the loop always advances. The 0.01 allows for float rounding.
                    if (bWrap && cur.Chars.Count > 0 && used + w > fLimit + 0.01f)
                    {
                        if (c == ' ' && !bVertical)
                        {
                            // A space at the break is dropped rather than starting the next line.
                            lines.Add(Finish(cur));
                            cur = new TextLine();
                            used = 0;
                            continue;
                        }
                        // carry counts the trailing characters moved from the full line to begin
                        // the next one.
                        int carry = 0;
                        // E.g. line "ab cd" and 'e' overflows: k walks back from index 4 to the
                        // space at 2, carry = 5 − 1 − 2 = 2, so "cd" moves and "ab " stays. With
                        // no space in the line, carry stays 0 and the word breaks at the edge.
                        if (!bVertical && IsWordChar(c))
                        {
                            // A Latin word moves to the next line as a whole when a space comes before it.
                            int k = cur.Chars.Count - 1;
                            while (k >= 0 && IsWordChar(cur.Chars[k]))
                                k--;
                            if (k >= 0 && cur.Chars[k] == ' ')
                                carry = cur.Chars.Count - 1 - k;
                        }
                        if (carry == 0 && bRules)
                        {
                            // Count > 1 keeps at least one character on the full line.
                            if (NO_LINE_START.IndexOf(c) >= 0 && cur.Chars.Count > 1)
                                carry = 1;
                            else if (NO_LINE_END.IndexOf(cur.Chars[cur.Chars.Count - 1]) >= 0 && cur.Chars.Count > 1)
                                carry = 1;
                        }
                        TextLine next = new TextLine();
                        for (int k = cur.Chars.Count - carry; k < cur.Chars.Count; k++)
                        {
                            next.Chars.Add(cur.Chars[k]);
                            next.Advances.Add(cur.Advances[k]);
                        }
                        cur.Chars.RemoveRange(cur.Chars.Count - carry, carry);
                        cur.Advances.RemoveRange(cur.Advances.Count - carry, carry);
                        lines.Add(Finish(cur));
                        cur = next;
                        used = 0;
                        // used restarts from the carried characters' widths plus spacing, so the
                        // overflowing character is tested against them.
                        foreach (float a in cur.Advances)
                            used += a + CharDistance;
                    }
                    cur.Chars.Add(c);
                    cur.Advances.Add(w);
                    // used adds CharDistance after every character, so used + w equals the extent
                    // the line would have with the next character added.
                    used += w + CharDistance;
                }
                lines.Add(Finish(cur));
            }
            return lines;
        }

        private static bool IsWordChar(char c)
        {
            // Only ASCII letters, digits, apostrophe, hyphen, period and comma make up a word;
            // other characters may break anywhere.
            return c < 128 && (char.IsLetterOrDigit(c) || c == '\'' || c == '-' || c == '.' || c == ',');
        }

        private TextLine Finish(TextLine line)
        {
            // Extent is the advances plus one CharDistance between each pair, e.g. advances 10,
            // 10, 10 with CharDistance 2 give 34.
            float f = 0;
            foreach (float a in line.Advances)
                f += a;
            if (line.Advances.Count > 1)
                f += CharDistance * (line.Advances.Count - 1);
            line.Extent = f;
            return line;
        }

        /// <summary>Whether the text in fPt points fits the box.</summary>
        private bool Fits(string text, float fPt, RectangleF box)
        {
            using (Font font = CreateDrawFont(fPt, fontStyle, fontName))
            {
                // Thickness of a line across the flow: an em for a vertical column, the line
                // height for a horizontal line.
                float thick = Vertical ? font.Size : LineHeight(font);
                List<TextLine> lines = BreakLines(text, font, Vertical ? box.Height : box.Width, Vertical);
                // E.g. 3 lines of 20 with LineSpace 4 need 3 × 20 + 2 × 4 = 68.
                float total = lines.Count * thick + Math.Max(0, lines.Count - 1) * LineSpace;
                float across = Vertical ? box.Width : box.Height;
                if (total > across + 0.01f)
                    return false;
                float along = Vertical ? box.Height : box.Width;
                // This check fails a size where a single character, or a NoWrap line, is longer
                // than the box, since BreakLines still places such a line.
                foreach (TextLine line in lines)
                {
                    if (line.Extent > along + 0.01f)
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// The size the text is drawn in: fontSize, or with FontAutoSize the largest size (in half
        /// points, between the limits) at which the text fits the box.
        /// </summary>
        public float GetDrawFontSize()
        {
            // Without auto size, with the fixed grid or with no text, the set fontSize is used.
            if (!m_bFontAutoSize || IsFixCharNum || string.IsNullOrEmpty(m_strText))
                return fontSize;
            // A positive m_fSharedFontSize takes precedence over fitting.
            if (m_fSharedFontSize > 0)
                return m_fSharedFontSize;
            RectangleF box = ContentBox(NormalRegion);
            // The key joins every input that changes the fitted size, so the cached size is reused
            // only while all of them stay the same.
            string key = m_strText + "\u0001" + box.Width + "|" + box.Height + "|" + fontName + "|" + (int)fontStyle + "|" + Vertical + "|" + m_bNoWrap
                + "|" + LineSpace + "|" + CharDistance + "|" + DefaultFontSizeAutoLimit + "|" + DefaultFontSizeMin + "|" + DefaultFontSizeMax + "|" + UnitsPerPoint;
            if (key == m_strFitKey)
                return m_fFitSize;
            // Limits default to 1 and 300 points unless the limit is on with positive values.
            float fMin = DefaultFontSizeAutoLimit && DefaultFontSizeMin > 0 ? DefaultFontSizeMin : 1f;
            float fMax = DefaultFontSizeAutoLimit && DefaultFontSizeMax > 0 ? DefaultFontSizeMax : 300f;
            if (fMax < fMin)
                fMax = fMin;
            // The search runs over half points, e.g. 1 to 300 pt gives lo 2 and hi 600. It treats
            // fitting as monotone: a size that fits is assumed to have every smaller size fit too.
            int lo = (int)Math.Ceiling(fMin * 2), hi = (int)Math.Floor(fMax * 2);
            // Starting at lo means that when no size fits, the minimum is returned anyway.
            int best = lo;
            while (lo <= hi)
            {
                // E.g. lo 2, hi 600: mid 301 tests 150.5 pt; if it does not fit, hi becomes 300
                // and the next test is 75.5 pt.
                int mid = (lo + hi) / 2;
                if (Fits(m_strText, mid / 2f, box))
                {
                    best = mid;
                    lo = mid + 1;
                }
                else
                {
                    hi = mid - 1;
                }
            }
            // Half points back to points, e.g. best 25 gives 12.5 pt.
            m_fFitSize = best / 2f;
            m_strFitKey = key;
            return m_fFitSize;
        }
        #endregion

        #region Drawing
        private void DrawText(Graphics graphics, RectangleF rt)
        {
            RectangleF box = ContentBox(rt);
            // The saved state is restored at the end so the clip and rendering hint do not stay
            // set on the caller's graphics.
            GraphicsState state = graphics.Save();
            // Clipped to the whole region, not the content box, so glyphs may reach into the
            // margins but never beyond the region.
            graphics.SetClip(rt, CombineMode.Intersect);
            graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
            using (SolidBrush brush = new SolidBrush(fontColor))
            {
                // The grid needs both counts positive; otherwise free layout is used even with
                // IsFixCharNum.
                if (IsFixCharNum && NumPerRows > 0 && NumOfRows > 0)
                {
                    DrawFixedText(graphics, box, brush);
                }
                else
                {
                    using (Font font = CreateDrawFont(GetDrawFontSize(), fontStyle, fontName))
                    {
                        if (Vertical)
                            DrawVerticalText(graphics, box, font, brush);
                        else
                            DrawHorizontalText(graphics, box, font, brush);
                    }
                }
            }
            graphics.Restore(state);
        }

        /// <summary>Start and gap of n items of size fItem in fSpace, as the alignment says.</summary>
        private static void Align(ItiTextAlignment align, float fStart, float fSpace, int n, float fItem, float fGap, out float fFirst, out float fStep)
        {
            // E.g. 3 items of 20 with gap 4 span 68.
            float total = n * fItem + Math.Max(0, n - 1) * fGap;
            fStep = fItem + fGap;
            switch (align)
            {
                // In a space of 100 from 0, centre puts the first at 16, right at 32. Justify
                // keeps the first at 0 with step 20 + (100 − 60) / 2 = 40, so the last ends at
                // 100. A single justified item is centred.
                case ItiTextAlignment.centre:
                    fFirst = fStart + (fSpace - total) / 2f;
                    break;
                case ItiTextAlignment.right:
                    fFirst = fStart + fSpace - total;
                    break;
                case ItiTextAlignment.justify:
                    if (n > 1)
                    {
                        fFirst = fStart;
                        fStep = fItem + (fSpace - n * fItem) / (n - 1);
                    }
                    else
                    {
                        fFirst = fStart + (fSpace - total) / 2f;
                    }
                    break;
                // Left and any other value start at fStart.
                default:
                    fFirst = fStart;
                    break;
            }
        }

        private void DrawHorizontalText(Graphics graphics, RectangleF box, Font font, Brush brush)
        {
            float lineH = LineHeight(font);
            List<TextLine> lines = BreakLines(m_strText, font, box.Width, false);
            float y, yStep;
            // Lines are placed down the box by AlignTextVertical, where right puts them at the
            // bottom.
            Align(AlignTextVertical, box.Top, box.Height, lines.Count, lineH, LineSpace, out y, out yStep);
            foreach (TextLine line in lines)
            {
                float x = box.Left;
                float extra = 0;
                switch (AlignTextHorizon)
                {
                    case ItiTextAlignment.centre: x = box.Left + (box.Width - line.Extent) / 2f; break;
                    case ItiTextAlignment.right: x = box.Right - line.Extent; break;
                    case ItiTextAlignment.justify:
                        if (line.Chars.Count > 1)
                            extra = (box.Width - line.Extent) / (line.Chars.Count - 1);
                        else
                            x = box.Left + (box.Width - line.Extent) / 2f;
                        break;
                }
                for (int i = 0; i < line.Chars.Count; i++)
                {
                    char c = line.Chars[i];
                    // Blanks are not drawn but still advance the pen.
                    if (c != ' ' && c != '\t' && c != '\u3000')
                        graphics.DrawString(c.ToString(), font, brush, x, y, Typographic);
                    x += line.Advances[i] + CharDistance + extra;
                }
                y += yStep;
            }
        }

        private void DrawVerticalText(Graphics graphics, RectangleF box, Font font, Brush brush)
        {
            float em = font.Size;
            float lineH = LineHeight(font);
            List<TextLine> cols = BreakLines(m_strText, font, box.Height, true);
            // Columns run right to left: the first column is at the right unless aligned otherwise.
            float total = cols.Count * em + Math.Max(0, cols.Count - 1) * LineSpace;
            float xRight, xStep = em + LineSpace;
            switch (AlignTextHorizon)
            {
                // Left alignment sets the first column's right edge at box.Left + total, so the
                // last column ends at the left edge.
                case ItiTextAlignment.left: xRight = box.Left + total; break;
                // Centre places the right edge at the middle plus half the total, so the block is
                // centred.
                case ItiTextAlignment.centre: xRight = box.Left + (box.Width + total) / 2f; break;
                case ItiTextAlignment.justify:
                    xRight = box.Right;
                    if (cols.Count > 1)
                        xStep = em + (box.Width - cols.Count * em) / (cols.Count - 1);
                    else
                        xRight = box.Left + (box.Width + total) / 2f;
                    break;
                default: xRight = box.Right; break;
            }
            foreach (TextLine col in cols)
            {
                // Each column fills the em-wide strip left of xRight.
                float x = xRight - em;
                float y, extra = 0;
                switch (AlignTextVertical)
                {
                    case ItiTextAlignment.centre: y = box.Top + (box.Height - col.Extent) / 2f; break;
                    // For vertical text right alignment ends each column at the box bottom.
                    case ItiTextAlignment.right: y = box.Bottom - col.Extent; break;
                    case ItiTextAlignment.justify:
                        y = box.Top;
                        if (col.Chars.Count > 1)
                            extra = (box.Height - col.Extent) / (col.Chars.Count - 1);
                        break;
                    default: y = box.Top; break;
                }
                foreach (char c in col.Chars)
                {
                    DrawVerticalChar(graphics, font, brush, c, new RectangleF(x, y, em, em), lineH);
                    // Each step is em + CharDistance, matching the em per character BreakLines
                    // counts.
                    y += em + CharDistance + extra;
                }
                xRight -= xStep;
            }
        }

        /// <summary>One character of vertical text in its cell: upright, turned, or moved to the upper right.</summary>
        private static void DrawVerticalChar(Graphics graphics, Font font, Brush brush, char c, RectangleF cell, float lineH)
        {
            // Blanks draw nothing; their cell is still used.
            if (c == ' ' || c == '\u3000' || c == '\t')
                return;
            float w = CharWidth(font, c);
            if (VERTICAL_TURNED.IndexOf(c) >= 0)
            {
                // The glyph's outline is turned a quarter and centred in the cell (no nested
                // transform, so the clip of the text box stays as it is).
                using (GraphicsPath path = new GraphicsPath())
                using (Matrix mtx = new Matrix())
                {
                    path.AddString(c.ToString(), font.FontFamily, (int)font.Style, font.Size, PointF.Empty, Typographic);
                    RectangleF rtGlyph = path.GetBounds();
                    // The glyph's centre is moved to the origin, turned 90 degrees, then moved to
                    // the cell centre; Append applies the steps in that order.
                    mtx.Translate(-(rtGlyph.Left + rtGlyph.Width / 2f), -(rtGlyph.Top + rtGlyph.Height / 2f));
                    mtx.Rotate(90f, MatrixOrder.Append);
                    mtx.Translate(cell.Left + cell.Width / 2f, cell.Top + cell.Height / 2f, MatrixOrder.Append);
                    path.Transform(mtx);
                    graphics.FillPath(brush, path);
                }
                return;
            }
            float dx = 0, dy = 0;
            // Ideographic comma, full stop and the fullwidth comma and period move right and up by
            // 55% of the cell, e.g. a 20-unit cell gives dx 11, dy −11.
            if (c == '、' || c == '。' || c == '，' || c == '．')
            {
                dx = cell.Width * 0.55f;
                dy = -cell.Height * 0.55f;
            }
            // Upright glyphs are centred by measured width across and by line height along the
            // cell.
            graphics.DrawString(c.ToString(), font, brush, cell.Left + (cell.Width - w) / 2f + dx, cell.Top + (cell.Height - lineH) / 2f + dy, Typographic);
        }

        /// <summary>
        /// The fixed grid: NumPerRows cells along each of NumOfRows lines (columns when vertical),
        /// one character centred in each; a line break goes to the next line and what does not
        /// fit is left out. With FontAutoSize the font fills the cell.
        /// </summary>
        private void DrawFixedText(Graphics graphics, RectangleF box, Brush brush)
        {
            // E.g. box 200 × 60 with 10 per row and 3 rows gives cells 20 along and 20 across.
            float cellAlong = (Vertical ? box.Height : box.Width) / NumPerRows;
            float cellAcross = (Vertical ? box.Width : box.Height) / NumOfRows;
            // With auto size the font is 90% of the smaller cell side turned into points, e.g. 20
            // units at 96 dpi in pixel mode: 18 / (96 / 72) = 13.5 pt.
            float fPt = m_bFontAutoSize ? Math.Min(cellAlong, cellAcross) * 0.9f / UnitsPerPoint : fontSize;
            using (Font font = CreateDrawFont(fPt, fontStyle, fontName))
            {
                float lineH = LineHeight(font);
                string[] paragraphs = m_strText.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
                int row = 0;
                foreach (string para in paragraphs)
                {
                    int pos = 0;
                    // A do-while so an empty paragraph still uses a row.
                    do
                    {
                        // Once all rows are used, drawing stops and the rest of the text is not
                        // drawn.
                        if (row >= NumOfRows)
                            return;
                        // Up to NumPerRows characters per row, e.g. a 25-character paragraph at 10
                        // per row fills rows of 10, 10 and 5.
                        string part = para.Length - pos > NumPerRows ? para.Substring(pos, NumPerRows) : para.Substring(pos);
                        // A short horizontal row aligned right starts late, e.g. 5 characters in
                        // 10 cells start at cell 5; vertical text always starts at cell 0.
                        int nFirstCell = AlignTextHorizon == ItiTextAlignment.right && !Vertical ? NumPerRows - part.Length : 0;
                        for (int k = 0; k < part.Length; k++)
                        {
                            int cellIndex = nFirstCell + k;
                            // When vertical, rows are columns counted from the right: row 0 is the
                            // rightmost strip.
                            RectangleF cell = Vertical
                                ? new RectangleF(box.Right - (row + 1) * cellAcross, box.Top + cellIndex * cellAlong, cellAcross, cellAlong)
                                : new RectangleF(box.Left + cellIndex * cellAlong, box.Top + row * cellAcross, cellAlong, cellAcross);
                            char c = part[k];
                            if (Vertical)
                            {
                                DrawVerticalChar(graphics, font, brush, c, cell, lineH);
                            }
                            else if (c != ' ' && c != '\u3000')
                            {
                                float w = CharWidth(font, c);
                                graphics.DrawString(c.ToString(), font, brush, cell.Left + (cell.Width - w) / 2f, cell.Top + (cell.Height - lineH) / 2f, Typographic);
                            }
                        }
                        pos += part.Length;
                        row++;
                    } while (pos < para.Length);
                }
            }
        }
        #endregion
    }
}
