/*
 * Turns a document's background bitmap into table cells. RecognizeCells maps the requested
 * document area to pixels, and FindCells thresholds those pixels into a dark mask. FindRules
 * gathers horizontal and vertical rules from the mask, Positions collapses them into grid lines,
 * and Covered decides which grid edges are ruled. A union-find over the grid cells joins cells
 * with no rule between them. Only rectangular groups with a ruled border on every side are
 * returned, inset two pixels from their rules and sorted by top, then left. Everything is static,
 * and no state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Evsavo.Objects
{
    /// <summary>
    /// Finds the ruled cells of a table in the background image: the long dark horizontal and
    /// vertical runs are the rules, their positions make a grid, grid cells whose shared rule is
    /// missing are one merged cell, and every closed rectangle of the grid is a cell. Image
    /// analysis only; no characters are read.
    /// </summary>
    internal static class ItiTableRecognizer
    {
        /// <summary>
        /// One rule is a band of adjacent scan lines Min..Max (rows for horizontal rules, columns
        /// for vertical ones). From..To is the union of the band's dark runs along the line. Pos is
        /// the band's centre, set only after the thickness filter.
        /// </summary>
        private class Rule
        {
            public float Pos;
            public int Min;
            public int Max;
            public int From;
            public int To;
        }

        /// <summary>
        /// The cells inside docArea (the whole background when it is empty), in document units,
        /// top to bottom and left to right.
        /// </summary>
        public static List<RectangleF> RecognizeCells(ItiDocument doc, RectangleF docArea)
        {
            List<RectangleF> result = new List<RectangleF>();
            if (doc == null || doc.BackgroundImage == null)
                return result;
            Bitmap bmp = doc.BackgroundImage;
            // A bitmap with no stored resolution falls back to 96 dpi, so points still convert;
            // for example, 72 pt becomes 96 px.
            float dpi = bmp.HorizontalResolution > 0 ? bmp.HorizontalResolution : 96f;
            // In the pixel display unit, document values are already pixels; otherwise they are
            // points converted through dpi.
            bool bPixel = ItiDocument.DisplaySystemPixelUnit;
            // Document coordinates are the image's pixels (or points) from its top-left.
            float offX = 0, offY = 0;
            // For example, at 144 dpi in point units, 36 pt maps to 72 px and back. The offsets
            // are always zero here, so both lambdas are pure unit conversions.
            Func<float, float, float> toPx = (d, off) => bPixel ? d + off : (d + off) * dpi / 72f;
            Func<float, float, float> toDoc = (p, off) => bPixel ? p - off : p * 72f / dpi - off;

            // Starts with the whole bitmap. An empty or zero-sized docArea keeps it; otherwise the
            // bitmap is clipped to docArea's rounded pixel rectangle, so anything outside the
            // image is dropped.
            Rectangle area = new Rectangle(0, 0, bmp.Width, bmp.Height);
            if (docArea.Width > 0 && docArea.Height > 0)
            {
                Rectangle r = Rectangle.Round(RectangleF.FromLTRB(toPx(docArea.Left, offX), toPx(docArea.Top, offY), toPx(docArea.Right, offX), toPx(docArea.Bottom, offY)));
                area.Intersect(r);
            }
            // An area that is too small yields no cells. This includes an area wholly outside the
            // image, where Intersect leaves an empty rectangle.
            if (area.Width < 4 || area.Height < 4)
                return result;

            // FindCells returns bitmap pixels with area's offset already added, so only the unit
            // conversion is left.
            foreach (Rectangle cell in FindCells(bmp, area, dpi))
            {
                result.Add(RectangleF.FromLTRB(toDoc(cell.Left, offX), toDoc(cell.Top, offY), toDoc(cell.Right, offX), toDoc(cell.Bottom, offY)));
            }
            return result;
        }

        /// <summary>The cells in pixels of the bitmap, inside area.</summary>
        public static List<Rectangle> FindCells(Bitmap bmp, Rectangle area, float dpi)
        {
            // Pixel coordinates in this method are relative to area until the final rectangle adds
            // area.Left and area.Top back.
            int w = area.Width, h = area.Height;
            bool[] dark = ReadDark(bmp, area);
            // A rule must be at least a quarter inch long and never shorter than 12 pixels: 12 at
            // 48 dpi or less, 24 at 96 dpi, 75 at 300 dpi.
            int nMinLen = Math.Max(12, (int)(dpi / 4f));
            List<Rule> hRules = FindRules(dark, w, h, true, nMinLen);
            List<Rule> vRules = FindRules(dark, w, h, false, nMinLen);
            // ys and xs are the sorted grid lines; at least two of each are needed to enclose a
            // cell.
            List<float> ys = Positions(hRules);
            List<float> xs = Positions(vRules);
            List<Rectangle> cells = new List<Rectangle>();
            if (ys.Count < 2 || xs.Count < 2)
                return cells;

            // There are rows by cols grid cells. top[i, j] says whether horizontal line i is ruled
            // over column j (rows + 1 lines). left[i, j] says whether vertical line j is ruled
            // beside row i (cols + 1 lines).
            int rows = ys.Count - 1, cols = xs.Count - 1;
            bool[,] top = new bool[rows + 1, cols];
            bool[,] left = new bool[rows, cols + 1];
            for (int i = 0; i <= rows; i++)
                for (int j = 0; j < cols; j++)
                    top[i, j] = Covered(hRules, ys[i], xs[j], xs[j + 1]);
            for (int i = 0; i < rows; i++)
                for (int j = 0; j <= cols; j++)
                    left[i, j] = Covered(vRules, xs[j], ys[i], ys[i + 1]);

            // Grid cells with no rule between them are one cell.
            int[] parent = new int[rows * cols];
            for (int k = 0; k < parent.Length; k++)
                parent[k] = k;
            // find is declared first so the lambda can call itself. It returns the root of k's set
            // and points every entry it visits straight at that root.
            Func<int, int> find = null;
            find = k => parent[k] == k ? k : (parent[k] = find(parent[k]));
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    // Cell k is i * cols + j. A missing rule on a cell's right edge joins it to
                    // its right neighbour, and a missing rule on its bottom edge joins it to the
                    // cell below. The outer edges of the grid are never joined across.
                    if (j + 1 < cols && !left[i, j + 1])
                        parent[find(i * cols + j)] = find(i * cols + j + 1);
                    if (i + 1 < rows && !top[i + 1, j])
                        parent[find(i * cols + j)] = find((i + 1) * cols + j);
                }
            }
            // Every cell goes into the group of its root, so each group is one connected area of
            // grid cells.
            Dictionary<int, List<int>> groups = new Dictionary<int, List<int>>();
            for (int k = 0; k < parent.Length; k++)
            {
                int root = find(k);
                List<int> list;
                if (!groups.TryGetValue(root, out list))
                    groups[root] = list = new List<int>();
                list.Add(k);
            }
            foreach (List<int> members in groups.Values)
            {
                // Finds the group's bounding box in grid indices.
                int i0 = int.MaxValue, i1 = -1, j0 = int.MaxValue, j1 = -1;
                foreach (int k in members)
                {
                    i0 = Math.Min(i0, k / cols); i1 = Math.Max(i1, k / cols);
                    j0 = Math.Min(j0, k % cols); j1 = Math.Max(j1, k % cols);
                }
                // Only a group that fills its bounding box exactly is a cell. A ragged area, such
                // as three cells in a 2 by 2 box, is dropped.
                if (members.Count != (i1 - i0 + 1) * (j1 - j0 + 1))
                    continue;
                // The group must also be ruled along its whole outer border. A region open on any
                // side, such as the margin around a table, is not a cell.
                bool bClosed = true;
                for (int j = j0; j <= j1 && bClosed; j++)
                    bClosed = top[i0, j] && top[i1 + 1, j];
                for (int i = i0; i <= i1 && bClosed; i++)
                    bClosed = left[i, j0] && left[i, j1 + 1];
                if (!bClosed)
                    continue;
                // The cell runs from two pixels inside its left and top rules to two pixels inside
                // its right and bottom rules, which keeps the rule lines out. For example, lines
                // at x 10 and 50 give x 12 to 48, a width of 36.
                int x1 = (int)Math.Round(xs[j0]) + 2, x2 = (int)Math.Round(xs[j1 + 1]) - 2;
                int y1 = (int)Math.Round(ys[i0]) + 2, y2 = (int)Math.Round(ys[i1 + 1]) - 2;
                // Cells narrower or lower than four pixels after the inset are dropped.
                if (x2 - x1 < 4 || y2 - y1 < 4)
                    continue;
                cells.Add(new Rectangle(area.Left + x1, area.Top + y1, x2 - x1, y2 - y1));
            }
            // Dictionary order is not reading order, so the cells are sorted by top, then by left.
            cells.Sort((a, b) => a.Top != b.Top ? a.Top.CompareTo(b.Top) : a.Left.CompareTo(b.Left));
            return cells;
        }

        /// <summary>
        /// Locking as 32bpp ARGB lets every pixel be read as one int, whatever the bitmap's own
        /// format. The lock covers only area, so dark is indexed y * w + x relative to area.
        /// </summary>
        private static bool[] ReadDark(Bitmap bmp, Rectangle area)
        {
            int w = area.Width, h = area.Height;
            bool[] dark = new bool[w * h];
            BitmapData data = bmp.LockBits(area, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                int[] row = new int[w];
                for (int y = 0; y < h; y++)
                {
                    // Each row starts Stride bytes after the previous one, which can include
                    // padding beyond w * 4 bytes, so rows are copied one at a time.
                    Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), row, 0, w);
                    for (int x = 0; x < w; x++)
                    {
                        int c = row[x];
                        int a = (c >> 24) & 0xff, r = (c >> 16) & 0xff, g = (c >> 8) & 0xff, b = c & 0xff;
                        // A pixel is dark when it is not fully transparent and its integer luma
                        // (0.299 R + 0.587 G + 0.114 B) is below 140 of 255. For example, grey 128
                        // is dark and grey 150 is not.
                        dark[y * w + x] = a > 0 && (r * 299 + g * 587 + b * 114) / 1000 < 140;
                    }
                }
            }
            finally
            {
                // Unlocking in finally leaves the bitmap unlocked even if a copy throws.
                bmp.UnlockBits(data);
            }
            return dark;
        }

        /// <summary>
        /// Dark runs of at least nMinLen (gaps of two pixels bridged) along rows (bHorizontal) or
        /// columns, merged with their neighbours across into rules.
        /// </summary>
        private static List<Rule> FindRules(bool[] dark, int w, int h, bool bHorizontal, int nMinLen)
        {
            // a runs over the scan lines (rows or columns), and b runs along each line.
            int nLines = bHorizontal ? h : w, nLen = bHorizontal ? w : h;
            List<Rule> rules = new List<Rule>();
            List<Rule> open = new List<Rule>();
            for (int a = 0; a < nLines; a++)
            {
                List<Rule> runs = new List<Rule>();
                // Starting lastDark at -10 keeps the first dark pixel from being taken as a
                // continuation of an earlier one.
                int start = -1, lastDark = -10;
                for (int b = 0; b <= nLen; b++)
                {
                    bool d = b < nLen && (bHorizontal ? dark[a * w + b] : dark[b * w + a]);
                    if (d)
                    {
                        // A dark pixel three or more light pixels after the last dark one ends the
                        // current run and starts a new one, so gaps of up to two are bridged. The
                        // ended run is kept only if it reaches nMinLen.
                        if (start < 0 || b - lastDark > 3)
                        {
                            if (start >= 0 && lastDark - start + 1 >= nMinLen)
                                runs.Add(new Rule { Min = a, Max = a, From = start, To = lastDark });
                            start = b;
                        }
                        lastDark = b;
                    }
                }
                // Flushes the run still open at the end of the line, under the same length rule.
                if (start >= 0 && lastDark - start + 1 >= nMinLen)
                    runs.Add(new Rule { Min = a, Max = a, From = start, To = lastDark });

                List<Rule> stillOpen = new List<Rule>();
                foreach (Rule run in runs)
                {
                    // A run continues an open rule if that rule's last line is at most two lines
                    // back (one missing line is bridged) and their spans overlap. The first such
                    // rule in open wins.
                    Rule match = open.Find(o => o.Max >= a - 2 && run.From <= o.To && run.To >= o.From);
                    if (match != null)
                    {
                        // The rule grows to this line and to the union of both spans.
                        match.Max = a;
                        match.From = Math.Min(match.From, run.From);
                        match.To = Math.Max(match.To, run.To);
                        // Several runs on one line can join the same rule, but it is listed only
                        // once.
                        if (!stillOpen.Contains(match))
                            stillOpen.Add(match);
                    }
                    else
                    {
                        // A run with no partner starts a new rule. The rule is recorded in rules
                        // at once and kept open.
                        rules.Add(run);
                        stillOpen.Add(run);
                    }
                }
                // Rules not extended on this line stay open while their last line is within two,
                // so a one-line break does not split them.
                foreach (Rule o in open)
                {
                    if (!stillOpen.Contains(o) && o.Max >= a - 2)
                        stillOpen.Add(o);
                }
                open = stillOpen;
            }
            // A rule is thin; a thick dark area (a filled box, a photo) is not one.
            rules.RemoveAll(r => r.Max - r.Min > Math.Max(8, nMinLen / 3));
            foreach (Rule r in rules)
                r.Pos = (r.Min + r.Max) / 2f;
            return rules;
        }

        /// <summary>The distinct rule positions, those within four pixels taken as one.</summary>
        private static List<float> Positions(List<Rule> rules)
        {
            List<float> pos = new List<float>();
            foreach (Rule r in rules)
                pos.Add(r.Pos);
            pos.Sort();
            List<float> result = new List<float>();
            foreach (float p in pos)
            {
                // Each position is compared with the last one kept, not with its neighbour. So 10,
                // 13, 16 gives 10 and 16.
                if (result.Count > 0 && p - result[result.Count - 1] <= 4f)
                    continue;
                result.Add(p);
            }
            return result;
        }

        /// <summary>Whether rules at pos cover at least 70% of the span from..to.</summary>
        private static bool Covered(List<Rule> rules, float pos, float from, float to)
        {
            // A zero or negative span counts as not covered.
            float len = to - from;
            if (len <= 0)
                return false;
            float covered = 0;
            foreach (Rule r in rules)
            {
                // Only rules within four pixels of the line count. This is the same tolerance
                // Positions used, so the rules merged there are found here.
                if (Math.Abs(r.Pos - pos) > 4f)
                    continue;
                // Each rule adds its overlap with from..to. For example, on the span 0..100, rules
                // over 0..40 and 50..90 add 40 + 40 = 80, which meets the 70 needed, so the edge
                // counts as ruled.
                covered += Math.Max(0, Math.Min(to, r.To) - Math.Max(from, r.From));
            }
            return covered >= len * 0.7f;
        }
    }
}
