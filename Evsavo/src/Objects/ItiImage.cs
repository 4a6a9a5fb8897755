using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace Evsavo.Objects
{
    /// <summary>
    /// A picture stretched over its region, drawn with its transparency (m_nTransparent 0 to
    /// 100). It keeps its own copy of the bitmap, which turns with the quarter turns.
    /// </summary>
    [Serializable]
    public partial class ItiImage : ItiDrawObject
    {
        private Bitmap m_bmpImage;
        /// <summary>The file the picture was read from.</summary>
        public string m_strFileName = "";
        public bool IsInLabelTable;
        /// <summary>The picture's white shows what is under it.</summary>
        private bool m_bNoBackColor;

        public ItiImage(ItiDocument itiDoc)
            : base(itiDoc)
        {
        }

        /// <summary>The picture; setting it keeps a copy.</summary>
        public Bitmap Image
        {
            get { return m_bmpImage; }
            set
            {
                Bitmap old = m_bmpImage;
                m_bmpImage = value == null ? null : new Bitmap(value);
                if (value != null && m_bmpImage != null)
                    m_bmpImage.SetResolution(value.HorizontalResolution, value.VerticalResolution);
                if (old != null && old != value)
                    old.Dispose();
            }
        }

        /// <summary>Reads the picture from a file (the file is not kept open).</summary>
        public void LoadImage(string strFileName)
        {
            using (FileStream fs = new FileStream(strFileName, FileMode.Open, FileAccess.Read))
            using (Bitmap bmp = new Bitmap(fs))
            {
                Image = bmp;
            }
            m_strFileName = strFileName;
        }

        /// <summary>
        /// The picture's natural size in document units (its pixels at its resolution).
        /// </summary>
        public SizeF GetNaturalSize()
        {
            if (m_bmpImage == null)
                return SizeF.Empty;
            if (ItiDocument.DisplaySystemPixelUnit)
                return new SizeF(m_bmpImage.Width * ImageDpiX / Math.Max(1f, m_bmpImage.HorizontalResolution),
                    m_bmpImage.Height * ImageDpiX / Math.Max(1f, m_bmpImage.VerticalResolution));
            return new SizeF(m_bmpImage.Width * 72f / Math.Max(1f, m_bmpImage.HorizontalResolution),
                m_bmpImage.Height * 72f / Math.Max(1f, m_bmpImage.VerticalResolution));
        }

        /// <summary>
        /// Turns or flips the picture; a quarter turn also turns the region about its centre.
        /// </summary>
        public void RotateImage(RotateFlipType type)
        {
            if (m_bmpImage != null)
                m_bmpImage.RotateFlip(type);
            if (type == RotateFlipType.Rotate90FlipNone || type == RotateFlipType.Rotate270FlipNone
                || type == RotateFlipType.Rotate90FlipX || type == RotateFlipType.Rotate270FlipX)
            {
                SizeF sz = Size;
                Size = new SizeF(sz.Height, sz.Width);
            }
        }

        /// <summary>Whether the picture's white (its background) is left out.</summary>
        public override bool IsNoBackColor
        {
            get { return m_bNoBackColor; }
            set { m_bNoBackColor = value; }
        }

        public override Type GetPropertyType()
        {
            return typeof(Evsavo.PropSheet.ItiPrpImage);
        }

        public override object Clone()
        {
            ItiImage o = (ItiImage)base.Clone();
            o.m_bmpImage = null;
            o.Image = m_bmpImage;
            return o;
        }

        public override void Dispose()
        {
            if (m_bmpImage != null)
            {
                m_bmpImage.Dispose();
                m_bmpImage = null;
            }
        }

        public override void Draw(object sender, Graphics graphics, bool bprint, bool bPDF)
        {
            if (bprint && !IsPrinted)
                return;
            GraphicsContainer gc = BeginObjectDraw(graphics, bprint);
            try
            {
                RectangleF rt = NormalRegion;
                if (m_bmpImage == null)
                {
                    if (!bprint)
                    {
                        graphics.FillRectangle(Brushes.WhiteSmoke, rt);
                        using (Pen pen = new Pen(Color.Gray, 0f))
                        {
                            graphics.DrawRectangle(pen, rt.X, rt.Y, rt.Width, rt.Height);
                            graphics.DrawLine(pen, rt.Left, rt.Top, rt.Right, rt.Bottom);
                            graphics.DrawLine(pen, rt.Right, rt.Top, rt.Left, rt.Bottom);
                        }
                    }
                    return;
                }
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                // A destination rectangle, not three points: Mono's GDI+ draws to points without
                // the world transform.
                Rectangle src = new Rectangle(0, 0, m_bmpImage.Width, m_bmpImage.Height);
                if (m_nTransparent <= 0 && !m_bNoBackColor)
                {
                    graphics.DrawImage(m_bmpImage, rt, src, GraphicsUnit.Pixel);
                }
                else
                {
                    ColorMatrix cm = new ColorMatrix();
                    cm.Matrix33 = Math.Max(0f, 100 - m_nTransparent) / 100f;
                    using (ImageAttributes ia = new ImageAttributes())
                    {
                        ia.SetColorMatrix(cm);
                        if (m_bNoBackColor)
                            ia.SetColorKey(Color.FromArgb(240, 240, 240), Color.White);
                        graphics.DrawImage(m_bmpImage, Rectangle.Round(rt), src.X, src.Y, src.Width, src.Height, GraphicsUnit.Pixel, ia);
                    }
                }
            }
            catch (Exception ex)
            {
                ItiApp.WriteBJYLogFile(ex.ToString());
            }
            finally
            {
                graphics.EndContainer(gc);
            }
        }
    }
}
