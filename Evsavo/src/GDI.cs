using System;
using System.Drawing;

namespace Evsavo
{
    /// <summary>
    /// The few device-context drawing calls the view makes (the grid dots), done through
    /// System.Drawing: the handle a Graphics gives out with GetHdc is drawn on by a Graphics made
    /// from it, in device pixels without the caller's transform.
    /// </summary>
    internal static partial class GDI
    {
        /// <summary>
        /// Sets one device pixel to the colour, given as a COLORREF (0x00BBGGRR); returns the
        /// colour set, or -1 when the handle cannot be drawn on.
        /// </summary>
        public static int SetPixel(IntPtr hdc, int x, int y, int crColor)
        {
            if (hdc == IntPtr.Zero)
                return -1;
            Color color = Color.FromArgb(crColor & 0xFF, (crColor >> 8) & 0xFF, (crColor >> 16) & 0xFF);
            try
            {
                using (Graphics g = Graphics.FromHdc(hdc))
                using (SolidBrush brush = new SolidBrush(color))
                {
                    g.FillRectangle(brush, x, y, 1, 1);
                }
            }
            catch (Exception)
            {
                return -1;
            }
            return crColor & 0xFFFFFF;
        }
    }
}
