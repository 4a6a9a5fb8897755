using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Evsavo.Objects
{
    /// <summary>
    /// A recognition region: the part of the background in which the ruled cells of a table are
    /// looked for (RecognizeCells). It is shown on the screen only.
    /// </summary>
    [Serializable]
    public partial class ItiRecogRegion : ItiDrawObject
    {
        public ItiRecogRegion(ItiDocument itiDoc)
            : base(itiDoc)
        {
            IsPrinted = false;
        }

        public override void Draw(object sender, Graphics graphics, bool bprint, bool bPDF)
        {
            if (bprint)
                return;
            GraphicsContainer gc = BeginObjectDraw(graphics, bprint);
            try
            {
                RectangleF rt = NormalRegion;
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(40, 0, 128, 255)))
                    graphics.FillRectangle(brush, rt);
                using (Pen pen = new Pen(Color.FromArgb(0, 96, 255), 0f))
                {
                    pen.DashStyle = DashStyle.DashDot;
                    graphics.DrawRectangle(pen, rt.X, rt.Y, rt.Width, rt.Height);
                }
            }
            finally
            {
                graphics.EndContainer(gc);
            }
        }

        /// <summary>The ruled cells of the background inside this region, in document units.</summary>
        public List<RectangleF> RecognizeCells()
        {
            return ItiTableRecognizer.RecognizeCells(m_pDocument, NormalRegion);
        }
    }
}
